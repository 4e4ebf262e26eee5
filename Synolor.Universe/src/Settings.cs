/*
 * Carries one data source's driver options as a value type, so a table receives its own copy: the
 * table-to-query map, credentials, server endpoint and retry settings.
 */
using Renbevia.DotNetDSI;
using System.Collections.Generic;
using System.Xml.Schema;


namespace Synolor.Universe
{
    /// <summary>
    /// A struct that holds the predefined DSN driver settings.
    /// </summary>
    internal struct Settings
    {
        /// <summary>
        /// UniverseTable only builds a reader for a name that is a key here, and reads the value as
        /// that table's query.
        /// </summary>
        public Dictionary<string, string> Tables { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int MaxStringColumnSize { get; set; }
        public string DSN { get; set; }
        public string CMC { get; set; }
        public string Port { get; set; }
        public string URL { get; set; }
        public string AuthType { get; set; }
        public string License { get; set; }
        public string MaxRetries { get; set; }
        public string RetrySeconds { get; set; }
    }
}
