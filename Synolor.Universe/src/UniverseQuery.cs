/*
 * Holds the parts read from a query file: data source type and id, result objects, filter XML
 * strings and raw parameter XML; both lists start empty and parameters stays null until set.
 */
namespace Synolor.Universe
{
    using Renbevia.DotNetDSI;
    using System.Collections;

    internal class UniverseQuery
    {
        public string dataSourceType { get; set; }
        public string dataSourceId { get; set; }

        public ArrayList resultObjects { get; set; } 

        public ArrayList filters { get; set; }

        public string parameters { get; set; }

        public UniverseQuery()
        {
            resultObjects = new ArrayList();
            filters = new ArrayList();
        }
    }
}
