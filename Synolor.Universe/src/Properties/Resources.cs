using Renbevia.DotNetDSI;

namespace Synolor.Universe.Properties
{
    /// <summary>
    /// The driver's message texts, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static readonly MultiSourceResourceManager s_ResourceManager =
            new MultiSourceResourceManager("Synolor.Universe.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A driver error; takes its reason as {0}.
        /// </summary>
        public static string SYNOLOR_ERROR
        {
            get { return s_ResourceManager.GetString("SYNOLOR_ERROR"); }
        }

        /// <summary>
        /// Takes the column tag as {0}.
        /// </summary>
        public static string METADATA_COLUMN_NOT_FOUND
        {
            get { return s_ResourceManager.GetString("METADATA_COLUMN_NOT_FOUND"); }
        }
    }
}
