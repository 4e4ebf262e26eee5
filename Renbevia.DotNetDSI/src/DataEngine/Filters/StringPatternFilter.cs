/*
 * Turns a LIKE pattern into an anchored regular expression once, in the constructor, and then
 * tests each catalog value against it in Filter. The escape check comes before the wildcard
 * checks, so an escaped % or _ becomes a literal and does not set HasPatternFilter.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Renbevia.DotNetDSI.DataEngine.Filters
{
    /// <summary>
    /// Matches strings against a LIKE pattern: % stands for any run of characters, _ for any one
    /// character, and the escape character makes the character after it literal. A null pattern
    /// matches everything.
    /// </summary>
    internal class StringPatternFilter : IFilter
    {
        #region Private Members

        private readonly Regex m_Regex;

        #endregion

        #region Constructor

        internal StringPatternFilter(MetadataSourceColumnTag column, object value, string escapeChar)
        {
            Column = column;

            if (value != null)
            {
                string pattern = value.ToString();
                StringBuilder regex = new StringBuilder("^");
                for (int i = 0; i < pattern.Length; i++)
                {
                    // The escape applies only when something follows it. An escape at the very end
                    // of the pattern is matched as ordinary characters. For example, with escape
                    // "\" the pattern "A\_B" becomes ^A_B$, which matches only the literal text.
                    if (!string.IsNullOrEmpty(escapeChar)
                        && string.CompareOrdinal(pattern, i, escapeChar, 0, escapeChar.Length) == 0
                        && i + escapeChar.Length < pattern.Length)
                    {
                        // Skips past the escape so that pattern[i] is the one character it makes
                        // literal.
                        i += escapeChar.Length;
                        regex.Append(Regex.Escape(pattern[i].ToString()));
                    }
                    else if (pattern[i] == '%')
                    {
                        HasPatternFilter = true;
                        regex.Append(".*");
                    }
                    else if (pattern[i] == '_')
                    {
                        HasPatternFilter = true;
                        regex.Append('.');
                    }
                    else
                    {
                        regex.Append(Regex.Escape(pattern[i].ToString()));
                    }
                }
                // Singleline lets . and .* also match newlines inside a value.
                m_Regex = new Regex(regex.Append('$').ToString(), RegexOptions.Singleline);
            }
        }

        #endregion

        /// <summary>
        /// True when the value holds an unescaped % or _.
        /// </summary>
        public bool HasPatternFilter { get; private set; }

        #region IFilter Members

        public MetadataSourceColumnTag Column { get; private set; }

        public bool Filter(object data)
        {
            if (m_Regex == null)
            {
                // no filter
                return true;
            }

            string text = data as string;
            // Once a pattern is set, a null or non-string value never matches.
            return text != null && m_Regex.IsMatch(text);
        }

        #endregion
    }
}
