using System;
using System.Collections.Generic;

namespace Renbevia.DotNetDSI
{
    /// <summary>
    /// Base of a driver's connection: its properties, the settings it connects with, and the
    /// checks that tell a host which settings are missing.
    /// </summary>
    public abstract class DSIConnection : IConnection
    {
        private static readonly ConnectionPropertyKey[] s_NameLengthKeys =
        {
            ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_IDENTIFIER_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_PROCEDURE_NAME_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN,
            ConnectionPropertyKey.DSI_CONN_MAX_USER_NAME_LEN
        };

        private readonly PropertyTable<ConnectionPropertyKey> m_Properties = new PropertyTable<ConnectionPropertyKey>(ConnectionPropertyKeyComparator.Default);

        /// <summary>
        /// The settings of the last Connect.
        /// </summary>
        protected Dictionary<string, object> m_ConnectionSettings;

        protected DSIConnection(DSIEnvironment environment)
        {
            Utilities.NullCheck("environment", environment);
            Environment = environment;
            SetDefaultProperties();
        }

        public IEnvironment Environment { get; private set; }

        public ILogger Log
        {
            get { return ((DSIEnvironment)Environment).Driver.Log; }
        }

        public abstract void Connect(Dictionary<string, object> connectionSettings);

        public abstract void Disconnect();

        public abstract IStatement CreateStatement();

        /// <summary>
        /// Returns the settings still missing from the request, each marked required or optional.
        /// </summary>
        public abstract Dictionary<string, ConnectionSetting> UpdateConnectionSettings(Dictionary<string, object> requestSettings);

        /// <summary>
        /// Asks the user for settings; true when the user gave what was needed.
        /// </summary>
        public virtual bool PromptDialog(Dictionary<string, ConnectionSetting> connResponseMap,
            Dictionary<string, object> connectionSettings, IntPtr parentWindow, PromptType promptType)
        {
            return false;
        }

        /// <summary>
        /// Puts every property back to its default, then lets the driver set its own again.
        /// </summary>
        public void Reset()
        {
            m_Properties.Clear();
            SetDefaultProperties();
            DoReset();
        }

        protected virtual void DoReset()
        {
        }

        public object GetProperty(ConnectionPropertyKey key)
        {
            return m_Properties.Get(key);
        }

        public void SetProperty(ConnectionPropertyKey key, object value)
        {
            m_Properties[key] = value;
        }

        /// <summary>
        /// Throws when the setting is absent.
        /// </summary>
        protected object GetRequiredSetting(string key, Dictionary<string, object> settings)
        {
            object value;
            if (!GetOptionalSetting(key, settings, out value))
            {
                throw ExceptionBuilder.CreateException("Required connection setting {0} is missing.", key);
            }
            return value;
        }

        protected bool GetOptionalSetting(string key, Dictionary<string, object> settings, out object value)
        {
            return settings.TryGetValue(key, out value) && value != null;
        }

        protected void VerifyRequiredSetting(string key, Dictionary<string, object> requestSettings,
            Dictionary<string, ConnectionSetting> responseSettings)
        {
            VerifySetting(key, ConnectionSettingStatus.Required, requestSettings, responseSettings);
        }

        protected void VerifyOptionalSetting(string key, Dictionary<string, object> requestSettings,
            Dictionary<string, ConnectionSetting> responseSettings)
        {
            VerifySetting(key, ConnectionSettingStatus.Optional, requestSettings, responseSettings);
        }

        private void VerifySetting(string key, ConnectionSettingStatus status, Dictionary<string, object> requestSettings,
            Dictionary<string, ConnectionSetting> responseSettings)
        {
            object value;
            if (!GetOptionalSetting(key, requestSettings, out value))
            {
                responseSettings[key] = new ConnectionSetting(status) { Label = key };
            }
        }

        /// <summary>
        /// Name lengths are boxed ushorts; 0 means no limit.
        /// </summary>
        private void SetDefaultProperties()
        {
            foreach (ConnectionPropertyKey key in s_NameLengthKeys)
            {
                SetProperty(key, (ushort)0);
            }
        }
    }
}
