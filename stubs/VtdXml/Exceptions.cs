// Stand-in for the com.ximpleware library (see VTDGen.cs): its exceptions.
using System;

namespace com.ximpleware
{
    /// <summary>
    /// The document is not well-formed, or breaks the namespace rules.
    /// </summary>
    public class ParseException : Exception
    {
        public ParseException(string message, Exception inner = null)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// A navigation asked for something the document does not hold.
    /// </summary>
    public class NavException : Exception
    {
        public NavException(string message, Exception inner = null)
            : base(message, inner)
        {
        }
    }
}
