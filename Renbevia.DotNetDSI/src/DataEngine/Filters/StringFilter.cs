/*
 * Matches column values by case-sensitive equality with a stored string, and passes all values
 * when built with null.
 */
namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    internal class StringFilter: IFilter
    {
        #region Private Members

        private readonly string m_Value;

        #endregion

        #region Constructor

        internal StringFilter(MetadataSourceColumnTag column, object value)
        {
            Column = column;

            if (value != null)
            {
                // Only trailing spaces are removed, so " ab " becomes " ab". A non-string value
                // makes the cast throw.
                m_Value = ((string) value).TrimEnd(' ');
            }
        }

        #endregion

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {
            if (m_Value == null)
            {
                // no filter
                return true;
            }

            // Non-string data becomes null here and fails.
            return m_Value.Equals(data as string);
        }

        #endregion
    }
}
