namespace Synolor.Universe
{
    using Renbevia.DotNetDSI;
    using Renbevia.DotNetDSIExt;
    using System.Collections.Generic;
    using Renbevia.DotNetDSI.DataEngine;

    /// <summary>
    /// Universe data engine.
    /// </summary>
    internal class UniverseDataEngine : DSIExtSqlDataEngine
    {
        /// <summary>
        /// Driver settings.
        /// </summary>
        private Settings m_DriverSettings;
        /// <summary>
        /// Holds the most recently opened table; each OpenTable call replaces it.
        /// </summary>
        private UniverseTable table;

        /// <summary>
        /// Constructor for the DataEngine. 
        /// This constructor also validates the input.
        /// </summary>
        /// <param name="statement"> The parent statement. </param>
        /// <param name="driverSettings"> The settings of this driver. </param>
        public UniverseDataEngine(UniverseStatement statement, Settings driverSettings)
            : base(statement)
        {
            // This runs after the base constructor, so the entry is logged before driverSettings
            // is validated and may record a null.
            LogUtilities.LogFunctionEntrance(Statement.Connection.Log, statement, driverSettings);

            Utilities.NullCheck("driverSettings", driverSettings);

            // Kept for the metadata helper and every table this engine opens.
            m_DriverSettings = driverSettings;
        }

        /// <summary>
        /// Create a new metadata helper, used to gather table metadata.
        /// </summary>
        /// <returns>A new metadata helper.</returns>
        public override IMetadataHelper CreateMetadataHelper()
        {
            // A fresh helper on each call, sharing the connection log and these driver settings.
            return new UniverseMetadataHelper(Statement.Connection.Log, m_DriverSettings);
        }

        /// <summary>
        /// Creates a new metadata source for the given metadata column name.
        /// </summary>
        /// <param name="metadataID">Indicates which metadata source is being created.</param>
        /// <param name="restrictions">A dictionary that maps name arguments to their values.</param>
        /// <param name="escapeChar">The escape pattern character as specified in the CatalogDescription. This is typically a percent sign (%) character.</param>
        /// <param name="identifierQuoteChar">The currently selected identifier quoting character; can be ""\"". This is specified in the connection settings.</param>
        /// <param name="filterAsIdentifier">If true, indicates the metadata source should use filter values as an identifier.</param>
        /// <returns>The new IMetadataSource.</returns>
        public override IMetadataSource MakeNewMetadataSource(MetadataSourceID metadataID,
           IDictionary<MetadataSourceColumnTag, string> restrictions,
           string escapeChar, string identifierQuoteChar, bool filterAsIdentifier)
        {
            // Checked before the switch, so every metadata ID goes through the check, including
            // those answered with null.
            Utilities.NullCheck("restrictions", restrictions);

            switch (metadataID)
            {
                case MetadataSourceID.TypeInfo:
                    return new UniverseTypeInfoMetadataSource(restrictions);
                default:
                    // Only type information has a source here; every other ID yields null.
                    return null;
            }
        }

        /// <summary>
        /// Opens a table on a backing store.
        /// </summary>
        /// <param name="catalogName">The name of the catalog containing the table,
        /// or an empty string if unknown.</param>
        /// <param name="schemaName">The name of the schema containing the table,
        /// or an empty string if unknown.</param>
        /// <param name="tableName">The name of the table to open.</param>
        /// <param name="openType">The table type.</param>
        /// <returns> A DSIExtResultSet. </returns>
        public override DSIExtResultSet OpenTable(string catalogName, string schemaName, string tableName, DSIExtTableOpenType openType)
        {
            // Only the table name is checked; catalog and schema names may be empty.
            Utilities.NullCheck("tableName", tableName);

            // We pass the user definition to the constructor of the table.
            table = new UniverseTable(Log, m_DriverSettings, tableName, openType);
            return table;
        }
    }
}
