using System.Collections.Generic;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// The property values of a driver, environment or connection; an unset property is null.
    /// </summary>
    internal class PropertyTable<TKey> : Dictionary<TKey, object>
    {
        public PropertyTable(IEqualityComparer<TKey> comparer = null)
            : base(comparer)
        {
        }

        public object Get(TKey key)
        {
            object value;
            TryGetValue(key, out value);
            return value;
        }
    }

    /// <summary>
    /// A named property key; keys compare by reference.
    /// </summary>
    public abstract class PropertyKey
    {
        private readonly string m_Name;

        protected PropertyKey(string name)
        {
            m_Name = name;
        }

        public override string ToString()
        {
            return m_Name;
        }
    }

    /// <summary>
    /// Keys of an environment's properties; each key is one shared instance.
    /// </summary>
    public sealed class EnvironmentPropertyKey : PropertyKey
    {
        /// <summary>
        /// The data access API as a boxed int: 0 ODBC, 1 JDBC, 2 ADO.NET, 3 OLE DB.
        /// </summary>
        public static readonly EnvironmentPropertyKey DSI_ENV_DATA_ACCESS_API = new EnvironmentPropertyKey("DSI_ENV_DATA_ACCESS_API");

        /// <summary>
        /// The ODBC version the application asked for, as a boxed int.
        /// </summary>
        public static readonly EnvironmentPropertyKey DSI_ENV_ODBC_VERSION = new EnvironmentPropertyKey("DSI_ENV_ODBC_VERSION");

        private EnvironmentPropertyKey(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Keys of a connection's properties; each key is one shared instance. The name lengths are
    /// boxed ushorts, 0 meaning no limit.
    /// </summary>
    public sealed class ConnectionPropertyKey : PropertyKey
    {
        public static readonly ConnectionPropertyKey DbmsName = new ConnectionPropertyKey("DbmsName");
        public static readonly ConnectionPropertyKey ReadOnly = new ConnectionPropertyKey("ReadOnly");
        public static readonly ConnectionPropertyKey SchemaSupport = new ConnectionPropertyKey("SchemaSupport");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_CATALOG_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_CATALOG_NAME_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_COLUMN_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_COLUMN_NAME_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_IDENTIFIER_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_IDENTIFIER_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_PROCEDURE_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_PROCEDURE_NAME_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_SCHEMA_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_SCHEMA_NAME_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_TABLE_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_TABLE_NAME_LEN");
        public static readonly ConnectionPropertyKey DSI_CONN_MAX_USER_NAME_LEN = new ConnectionPropertyKey("DSI_CONN_MAX_USER_NAME_LEN");

        private ConnectionPropertyKey(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Keys of a driver's properties; each key is one shared instance.
    /// </summary>
    public sealed class DriverPropertyKey : PropertyKey
    {
        public static readonly DriverPropertyKey DriverName = new DriverPropertyKey("DriverName");
        public static readonly DriverPropertyKey VendorName = new DriverPropertyKey("VendorName");

        private DriverPropertyKey(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// Whether a connection setting must be given, may be given, or is supplied by the driver.
    /// </summary>
    public enum ConnectionSettingStatus
    {
        Required,
        Optional,
        Processed
    }
}
