using System.Diagnostics;
using System.Linq;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Where a driver's log lines go.
    /// </summary>
    public interface ILogger
    {
        void Write(string level, string message);
    }

    /// <summary>
    /// Writes a driver's log as plain lines through System.Diagnostics.Trace.
    /// </summary>
    public class TraceLogger : ILogger
    {
        private readonly string m_Source;

        public TraceLogger(string source)
        {
            m_Source = source;
        }

        public void Write(string level, string message)
        {
            Trace.WriteLine(m_Source + " " + level + ": " + message);
        }
    }

    public static class LogUtilities
    {
        /// <summary>
        /// Logs the calling method's name with its arguments.
        /// </summary>
        public static void LogFunctionEntrance(ILogger log, params object[] args)
        {
            var method = new StackFrame(1).GetMethod();
            log.Write("TRACE", "Entering " + method.DeclaringType.Name + "." + method.Name + "("
                + string.Join(", ", (args ?? new object[0]).Select(arg => arg == null ? "null" : arg.ToString())) + ")");
        }

        public static void LogError(ILogger log, string message)
        {
            log.Write("ERROR", message);
        }

        public static void LogInfo(ILogger log, string message)
        {
            log.Write("INFO", message);
        }
    }
}
