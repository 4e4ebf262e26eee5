using System;
using System.Collections.Generic;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Marks the class a host loads as the driver.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DriverAttribute : Attribute
    {
    }

    /// <summary>
    /// How a host asks a connection to prompt for settings (ODBC's SQL_DRIVER_ values).
    /// </summary>
    public enum PromptType
    {
        NoPrompt,
        Complete,
        Prompt,
        CompleteRequired
    }

    /// <summary>
    /// Base of a driver: its properties and log; it creates the environment a host uses.
    /// </summary>
    public abstract class DSIDriver
    {
        private readonly PropertyTable<DriverPropertyKey> m_Properties = new PropertyTable<DriverPropertyKey>(DriverPropertyKeyComparator.Default);

        protected DSIDriver()
        {
            Log = new TraceLogger(GetType().Name);
            SetProperty(DriverPropertyKey.VendorName, VendorName);
        }

        public abstract string VendorName { get; }

        public ILogger Log { get; private set; }

        public abstract IEnvironment CreateEnvironment();

        public object GetProperty(DriverPropertyKey key)
        {
            return m_Properties.Get(key);
        }

        public void SetProperty(DriverPropertyKey key, object value)
        {
            m_Properties[key] = value;
        }
    }

    /// <summary>
    /// Base of a driver's environment. It reports the ODBC 3 API until the host sets otherwise.
    /// </summary>
    public abstract class DSIEnvironment : IEnvironment
    {
        private readonly PropertyTable<EnvironmentPropertyKey> m_Properties = new PropertyTable<EnvironmentPropertyKey>();

        protected DSIEnvironment(DSIDriver driver)
        {
            Utilities.NullCheck("driver", driver);
            Driver = driver;
            SetProperty(EnvironmentPropertyKey.DSI_ENV_DATA_ACCESS_API, 0);
            SetProperty(EnvironmentPropertyKey.DSI_ENV_ODBC_VERSION, 3);
        }

        public DSIDriver Driver { get; private set; }

        public abstract IConnection CreateConnection();

        public object GetProperty(EnvironmentPropertyKey key)
        {
            return m_Properties.Get(key);
        }

        public void SetProperty(EnvironmentPropertyKey key, object value)
        {
            m_Properties[key] = value;
        }
    }

    /// <summary>
    /// Base of a driver's statement; it creates the data engine.
    /// </summary>
    public abstract class DSIStatement : IStatement
    {
        protected DSIStatement(IConnection connection)
        {
            Utilities.NullCheck("connection", connection);
            Connection = connection;
        }

        public IConnection Connection { get; private set; }

        public abstract DataEngine.IDataEngine CreateDataEngine();
    }

    /// <summary>
    /// Sets the connection properties that describe what a data source supports.
    /// </summary>
    public static class PropertyUtilities
    {
        public static void SetReadOnly(DSIConnection connection, bool readOnly)
        {
            connection.SetProperty(ConnectionPropertyKey.ReadOnly, readOnly);
        }

        public static void SetSchemaSupport(DSIConnection connection, bool supported)
        {
            connection.SetProperty(ConnectionPropertyKey.SchemaSupport, supported);
        }
    }
}
