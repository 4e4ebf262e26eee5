using System.Linq;

namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    /// <summary>
    /// Matches strings that are one of a comma-separated list of values, each bare or in single
    /// quotes, such as "'TABLE','VIEW'". A null list matches everything.
    /// </summary>
    internal class StringListFilter : IFilter
    {
        #region Private Members

        private readonly string[] m_Values;

        #endregion

        #region Constructor

        internal StringListFilter(MetadataSourceColumnTag column, object value)
        {
            Column = column;

            if (value != null)
            {
                m_Values = value.ToString().Split(',')
                    .Select(item => item.Trim())
                    .Select(item => item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\''
                        ? item.Substring(1, item.Length - 2)
                        : item)
                    .ToArray();
            }
        }

        #endregion

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {
            if (m_Values == null)
            {
                // no filter
                return true;
            }

            return m_Values.Contains(data as string);
        }

        #endregion
    }
}
