using System.Diagnostics;

namespace Synolor.Universe
{
    /// <summary>
    /// The BI platform's address and the logon token that the configuration tools share.
    /// </summary>
    public static class Globals
    {
        public static string cmc;
        public static string port;
        public static string birpwsUrl;
        public static string token;
    }

    public static class Utils
    {
        /// <summary>
        /// Writes a plain log line through System.Diagnostics.Trace.
        /// </summary>
        public static void writeLog(string message)
        {
            Trace.WriteLine(message);
        }
    }

    /// <summary>
    /// A parameter (prompt) of a universe query.
    /// </summary>
    public class UniverseParameter
    {
    }
}
