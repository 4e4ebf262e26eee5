namespace Synolor.Universe
{
    using Renbevia.DotNetDSI;
    using Renbevia.DotNetDSIExt;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    /// <summary>
    /// A metadata helper for the TABLES metadata query.
    /// </summary>
    internal class UniverseMetadataHelper : IMetadataHelper
    {
        /// <summary>
        /// Driver settings.
        /// </summary>
        private Settings m_DriverSettings;

        /// <summary>
        /// Log object
        /// </summary>
        private ILogger m_Log;

        /// <summary>
        /// The enumerator for the table list.
        /// </summary>
        private IEnumerator<String> m_TableEnumerator;

        /// <summary>
        /// Initializes a new instance of the UniverseMetadataHelper class. This constructor
        /// validates the input, sets the appropriate fields and gets the enumerator
        /// over the configured tables.
        /// </summary>
        /// <param name="log"> The module log object. </param>
        /// <param name="driverSettings"> The settings of the driver. </param>
        public UniverseMetadataHelper(ILogger log, Settings driverSettings)
        {
            Utilities.NullCheck("log", log);
            Utilities.NullCheck("driverSettings", driverSettings);

            m_Log = log;
            LogUtilities.LogFunctionEntrance(m_Log, log, driverSettings);

            m_DriverSettings = driverSettings;

            m_TableEnumerator = m_DriverSettings.Tables.Keys.GetEnumerator();
        }

        /// <summary>
        /// Gets the next table in the list.
        /// </summary>
        /// <param name="catalog"> the table's catalog name from a TABLES metadata query. </param>
        /// <param name="schema"> the table's schema name from a TABLES metadata query. </param>
        /// <param name="table"> the table name from a TABLES metadata query. </param>
        /// <returns> Returns true if a table was gotten, false otherwise. </returns>
        public bool GetNextTable(out string catalog, out string schema, out string table)
        {
            table = null;
            catalog = Universe.CATALOG;
            schema = null;

            // get next table
            if (m_TableEnumerator.MoveNext())
            {
                // here we set the table from the list we created in Constructor.
                table = m_TableEnumerator.Current;
                return true;
            }

            return false;
        }
    }
}
