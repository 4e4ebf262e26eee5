using System.Reflection;
using System.Resources;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Reads the strings an assembly embeds under a base name.
    /// </summary>
    public class MultiSourceResourceManager : ResourceManager
    {
        public MultiSourceResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }
    }
}
