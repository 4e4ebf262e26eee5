/*
 * Matches a column value that is null or an empty string; there is no stored value to compare
 * against.
 */
namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    internal class IsNullOrEmptyFilter : IFilter
    {
        #region Constructor

        internal IsNullOrEmptyFilter(MetadataSourceColumnTag column)
        {
            Column = column;
        }

        #endregion

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {
            // Any other value, including a whitespace-only string, fails.
            return null == data || string.Empty.Equals(data);
        }

        #endregion
    }
}
