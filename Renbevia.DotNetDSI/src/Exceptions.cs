using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Kinds of driver errors.
    /// </summary>
    public enum ErrorCode
    {
        DIAG_GENERAL_ERROR,
        DIAG_OPER_CANCELED
    }

    /// <summary>
    /// An error a driver reports to the host, with its kind and SQL state.
    /// </summary>
    public class DSIException : Exception
    {
        public DSIException(ErrorCode errorCode, string message, string sqlState, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
            SqlState = sqlState;
        }

        public ErrorCode ErrorCode { get; private set; }

        public string SqlState { get; private set; }
    }

    /// <summary>
    /// Builds driver errors from message texts. A text may start with its SQL state and a colon,
    /// as "HY008:Operation canceled."; otherwise the state is HY000.
    /// </summary>
    public static class ExceptionBuilder
    {
        private static readonly Regex s_StatePrefix = new Regex("^([0-9A-Z]{5}):(.*)$", RegexOptions.Singleline);

        /// <summary>
        /// Formats the text with the arguments, if any, into a general error.
        /// </summary>
        public static DSIException CreateException(string message, params object[] args)
        {
            KeyValuePair<string, string> extracted = ExtractMessage(
                args.Length == 0 ? message : string.Format(message, args));
            return new DSIException(ErrorCode.DIAG_GENERAL_ERROR, extracted.Value, extracted.Key, null);
        }

        /// <summary>
        /// Splits a text into its SQL state (the key) and its message (the value).
        /// </summary>
        public static KeyValuePair<string, string> ExtractMessage(string text)
        {
            Match match = s_StatePrefix.Match(text ?? "");
            return match.Success
                ? new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value)
                : new KeyValuePair<string, string>("HY000", text);
        }
    }

    public static class Utilities
    {
        /// <summary>
        /// Throws ArgumentNullException naming the argument when it is null.
        /// </summary>
        public static void NullCheck(string name, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
