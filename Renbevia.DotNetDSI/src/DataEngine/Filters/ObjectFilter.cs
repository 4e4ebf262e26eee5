/*
 * Matches a column value against one stored object, and passes every value when that object is
 * null.
 */
using System;

namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    internal class ObjectFilter : IFilter
    {
        #region Private Members

        private readonly object m_Value;

        #endregion

        #region Constructor

        internal ObjectFilter(MetadataSourceColumnTag column, object value)
        {
            Column = column;
            m_Value = value;
        }

        #endregion

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {            
            if (m_Value == null)
            {
                return true;
            }

            // The SCOPE column uses an at-least test: stored 2 passes data 3 and fails data 1, and
            // null data passes. Both values must be boxed shorts, or the unboxing casts throw.
            if (MetadataSourceColumnTag.SCOPE == Column)
            {
                return data == null ? true : (short)m_Value <= (short)data;

            }

            return m_Value.Equals(data);
        }

        #endregion
    }
}
