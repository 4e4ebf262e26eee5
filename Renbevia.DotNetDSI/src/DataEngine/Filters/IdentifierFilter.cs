using System;

namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    /// <summary>
    /// Matches identifiers without regard to case, after removing quotes or trailing spaces from
    /// the pattern. A null value disables filtering altogether.
    /// </summary>
    internal class IdentifierFilter : IFilter
    {
        #region Private Members

        private readonly string m_Value;

        #endregion

        #region Constructor

        internal IdentifierFilter(MetadataSourceColumnTag column, object value, string quoteChar)
        {
            Column = column;

            if (value != null)
            {
                m_Value = value.ToString();

                // check for quoted strings and remove the quotes
                // ex. __'my_trunning'
                bool quotedStringFound=false;
                // Only the first pair of quote characters is used, and any text outside it is
                // dropped. A single unmatched quote leaves the value as it is, apart from trimming
                // trailing spaces.
                int index = m_Value.IndexOf(quoteChar);
                if (-1 != index)
                {
                    int index2 = m_Value.IndexOf(quoteChar, index + 1);
                    if (-1 != index2)
                    {
                        // We found a range within quotes, now we should keep the spaces because we are
                        // inside the quotes.
                        quotedStringFound = true;
                        // For example, with a single quote as the quote character, "__'my_x'"
                        // becomes "my_x", and spaces inside the quotes are kept.
                        m_Value = m_Value.Substring(index + 1, index2 - index - 1);
                    }
                }

                // Make sure to trim the spaces at the end of the string if it is not quoted. 
                if (!quotedStringFound)
                {
                    m_Value = m_Value.TrimEnd(' ');
                }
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

            // Data that is not a string compares against null and so never matches.
            return (m_Value.Equals(data as string, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
