/*
 * Carries one result object's name, datatype, id and path from the query file into the generated
 * request.
 */
namespace Synolor.Universe
{
    internal class UniverseResultObject
    {
        public string datatype { get; set; }
        public string id { get; set; }
        public string path { get; set; }

        public string name { get; set; }

        public string type { get; set; }
    }
}
