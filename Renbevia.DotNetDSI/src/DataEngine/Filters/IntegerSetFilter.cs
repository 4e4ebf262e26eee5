using System;
using System.Linq;

namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    /// <summary>
    /// Matches data that is one of a fixed set of ints; an empty set matches everything.
    /// </summary>
    internal class IntegerSetFilter : IFilter
    {
        #region Private Members

        private readonly int[] m_values;
        private readonly string m_string = "";

        #endregion

        #region Constructor

        internal IntegerSetFilter(MetadataSourceColumnTag column, int[] values)
        {
            Column = column;
            // Taking a copy means later changes to the caller's array cannot alter the filter. A
            // null array throws here.
            m_values = (int[]) values.Clone();
            // For example, the values {1, 5} give the string "1,5".
            m_string = String.Join(",",values.Select(x => x.ToString()).ToArray());
        }

        #endregion

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {
            if (m_values.Length == 0)
            {
                // when the caller passes in an empty set,
                // we don't need to define a filter clause.
                // the caller will not make a comparison
                // with members of an empty set.
                return true;
            }

            if (data == null)
            {
                return false;
            }

            // The unboxing cast throws if the data is not a boxed int, for example a short.
            return Array.IndexOf(m_values, (int)data) >= 0;
        }

        public string GetStringFilter()
        {
            return m_string;
        }

        #endregion        
    }
}
