/*
 * Exposes the SDK's message texts as static string properties, each looking its key up in one
 * MultiSourceResourceManager that is built once for the Renbevia.DotNetDSI.Properties.Resources
 * base name in this assembly.
 */
namespace Renbevia.DotNetDSI.Properties
{
    /// <summary>
    /// The SDK's message texts, read from Resources.resx.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Built when the class is first used and shared by every getter, so all texts come from
        /// the same resource set.
        /// </summary>
        private static readonly MultiSourceResourceManager s_ResourceManager =
            new MultiSourceResourceManager("Renbevia.DotNetDSI.Properties.Resources", typeof(Resources).Assembly);

        public static MultiSourceResourceManager ResourceManager
        {
            get { return s_ResourceManager; }
        }

        public static string CONN_SETTINGS_EMPTY
        {
            // Each read calls GetString again for the current UI culture; a key absent from the
            // resources gives null, not an exception.
            get { return ResourceManager.GetString("CONN_SETTINGS_EMPTY"); }
        }

        public static string CONN_SETTINGS_PROCMULTIPLE
        {
            get { return ResourceManager.GetString("CONN_SETTINGS_PROCMULTIPLE"); }
        }

        public static string CONN_SETTINGS_ONENULL
        {
            get { return ResourceManager.GetString("CONN_SETTINGS_ONENULL"); }
        }

        public static string INVALID_METADATA_ID
        {
            get { return ResourceManager.GetString("INVALID_METADATA_ID"); }
        }

        public static string INVALID_SQL_DATETIME
        {
            get { return ResourceManager.GetString("INVALID_SQL_DATETIME"); }
        }

        /// <summary>
        /// Takes the type as {0}.
        /// </summary>
        public static string INVALID_SQL_TYPE
        {
            get { return ResourceManager.GetString("INVALID_SQL_TYPE"); }
        }

        public static string OPERATION_CANCELED
        {
            get { return ResourceManager.GetString("OPERATION_CANCELED"); }
        }

        /// <summary>
        /// Takes the type's name as {0}.
        /// </summary>
        public static string UNSUPPORTED_OBJECT_TYPE
        {
            get { return ResourceManager.GetString("UNSUPPORTED_OBJECT_TYPE"); }
        }
    }
}
