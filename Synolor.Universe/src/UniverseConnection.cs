using Renbevia.DotNetDSI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Synolor.Universe.Properties;

namespace Synolor.Universe
{
    /// <summary>
    /// Represents a connection between a Universe data store and a client.
    /// </summary>
    internal class UniverseConnection : DSIConnection
    {
        #region "Instance Fields"

        /// <summary>
        /// Stores the settings with which the driver is connecting.
        /// </summary>
        private Settings m_DriverSettings;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// Instantiates a UniverseConnection object.
        /// </summary>
        public UniverseConnection(UniverseEnvironment environment)
                : base(environment)
        {
            SetConnectionProperties();
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Accepts a Dictionary of settings that applications can set to
        /// connect to Universe. This method
        /// takes those values and applies defaults where appropriate to create
        /// an object to read that contains settings that this driver uses to
        /// communicate with a data store.
        /// </summary>
        /// <param name="connectionSettings">
        /// A set of settings that tell the driver which server to connect to
        /// and any other parameters needed by the driver.
        /// </param>
        public override void Connect(Dictionary<string, object> connectionSettings)
        {
            Utilities.NullCheck("connectionSettings", connectionSettings);
            m_ConnectionSettings = connectionSettings;

            string[] tableNames, queries;
            string tableNamesSetting, queriesSetting;
            object maxColumnSize;
            int i;

            var tables = new Dictionary<string, string>();

            tableNamesSetting = GetRequiredSetting(Universe.TABLENAMES_KEY, m_ConnectionSettings).ToString();
            tableNames = tableNamesSetting.Split(',');

            queriesSetting = GetRequiredSetting(Universe.QUERIES_KEY, m_ConnectionSettings).ToString();
            queries = queriesSetting.Split(',');

            for (i = 0; i < tableNames.Length; i++)
            {
                tables.Add(tableNames[i], i < queries.Length ? queries[i] : "");
            }

            m_DriverSettings.Tables = tables;

            m_DriverSettings.Username = GetRequiredSetting("UID", m_ConnectionSettings).ToString();
            m_DriverSettings.Password = GetRequiredSetting("PWD", m_ConnectionSettings).ToString();

            m_DriverSettings.DSN = GetRequiredSetting("DSN", m_ConnectionSettings).ToString();
            m_DriverSettings.CMC = GetRequiredSetting(Universe.CMC_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.Port = GetRequiredSetting(Universe.PORT_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.URL = GetRequiredSetting(Universe.URL_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.AuthType = GetRequiredSetting(Universe.AUTH_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.License = GetRequiredSetting(Universe.LICENSE_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.MaxRetries = GetRequiredSetting(Universe.RETRY_KEY, m_ConnectionSettings).ToString();
            m_DriverSettings.RetrySeconds = GetRequiredSetting(Universe.RSECS_KEY, m_ConnectionSettings).ToString();

            String reason;

            if (!IsLicenseValid(
                m_DriverSettings.License, out reason))
            {
                throw ExceptionBuilder.CreateException(
                    string.Format(Resources.SYNOLOR_ERROR, reason));
            }

            if (GetOptionalSetting(Universe.MAX_STRING_COLUMN_SIZE_KEY,
                m_ConnectionSettings, out maxColumnSize))
            {
                m_DriverSettings.MaxStringColumnSize = int.Parse(maxColumnSize.ToString());
            }
            else
            {
                m_DriverSettings.MaxStringColumnSize =
                    Universe.DEFAULT_MAX_STRING_COLUMN_SIZE;
            }
        }

        /// <summary>
        /// Creates a IStatement object when the application requests a new
        /// statement to execute a query or some other action.
        /// </summary>
        /// <returns>
        /// IStatement object that represents a UniverseStatement.
        /// </returns>
        public override IStatement CreateStatement()
        {
            return new UniverseStatement(this, m_DriverSettings);
        }

        /// <summary>
        /// Disconnects from the Universe data store.
        /// </summary>
        public override void Disconnect()
        {
            // This driver does not use any external or unmanaged resources,
            // so no action is necessary.
        }

        /// <summary>
        /// Validates License of connection
        /// </summary>
        /// <param name="license"> License string which is 
        /// encrypted with date and one special</param>
        /// <param name="reason"> Contains reason if the license is not valid</param>
        /// <returns>true if license is valid</returns>
        private bool IsLicenseValid(string license, out String reason)
        {
            String year, month, day;
            bool result = true;
            reason = "";

            if (license.Length != 32)
            {
                reason = "ERR001: The license is invalid. " +
                    "Please contact your customer support representative.";
                return false;
            }

            month = Convert.ToString(license[22]) + Convert.ToString(license[15]);
            day = Convert.ToString(license[28]) + Convert.ToString(license[8]);
            year = "20" + Convert.ToString(license[4]) + Convert.ToString(license[13]);

            /*Today's Date*/
            DateTime today = DateTime.Today;
            DateTime expirationDate;

            try
            {
                expirationDate = new DateTime(
                    Convert.ToInt16(year), Convert.ToInt16(month), Convert.ToInt16(day));
            }
            catch (Exception)
            {
                reason = "ERR002: The license is invalid. " +
                "Please contact your customer support representative.";
                return false;
            }

            /*Expiration date must not be earlier than today's date.*/
            if (expirationDate.Date < today.Date)
            {
                reason = "ERR003: The license has expired. " +
                    "Please contact your customer support representative.";
                return false;
            }

            return result;
        }

        /// <summary>
        /// Open configuration dialog on subclasses to test connection
        /// </summary>
        /// <param name="connResponseMap">
        ///  A map of ConnectionSetting's keyed by a connectionSetting that was
        ///  previously passed to UpdateConnectionSettings. 
        /// </param>
        /// <param name="connectionSettings">
        /// Settings stored for the connection on a Connect call, 
        /// that can be updated in this method.
        /// </param>
        /// <param name="parentWindow">
        /// The window to be used as the parent for the connection dialog. 
        /// </param>
        /// <param name="promptType">
        /// Prompts the user when not enough information was provided to make a connection. 
        /// </param>
        /// <returns> PopupDialog contains test connection button </returns>
        public override bool PromptDialog(Dictionary<string, ConnectionSetting> connResponseMap, Dictionary<string, object> connectionSettings, IntPtr parentWindow, PromptType promptType)
        {
            using (PopupDialog dialog = new PopupDialog(connectionSettings))
            {
                NativeWindow windowWrapper = new NativeWindow();
                windowWrapper.AssignHandle(parentWindow);
                dialog.ShowDialog(windowWrapper);
                windowWrapper.ReleaseHandle();
                return dialog.isValid();
            }
        }

        /// <summary>
        /// Updates the connection settings to return a valid connection.
        /// </summary>
        /// <param name="requestSettings">
        /// A dictionary of connection properties.
        /// </param>
        /// <returns>
        /// Returns an updated version of an existing dictionary of settings.
        /// </returns>
        public override Dictionary<string, ConnectionSetting> UpdateConnectionSettings
                (Dictionary<string, object> requestSettings)
        {
            Utilities.NullCheck("requestSettings", requestSettings);

            var returnSettings =
                new Dictionary<string, ConnectionSetting>();

            VerifyRequiredSetting(Universe.TABLENAMES_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.QUERIES_KEY, requestSettings, returnSettings);

            VerifyRequiredSetting("UID", requestSettings, returnSettings);
            VerifyRequiredSetting("PWD", requestSettings, returnSettings);

            VerifyRequiredSetting("DSN", requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.CMC_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.PORT_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.URL_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.AUTH_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.LICENSE_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.RETRY_KEY, requestSettings, returnSettings);
            VerifyRequiredSetting(Universe.RSECS_KEY, requestSettings, returnSettings);

            VerifyOptionalSetting(Universe.MAX_STRING_COLUMN_SIZE_KEY, requestSettings, returnSettings);

            return returnSettings;
        }

        #endregion

        #region "Overriden Protected Methods"
        /// <summary>
        /// Resets the connection properties to the default values.
        /// </summary>
        protected override void DoReset()
        {
            SetConnectionProperties();
        }
        #endregion

        #region "Other Private Methods"

        /// <summary>
        /// Sets connection properties which are properties that do not depend
        /// on individual connections. Log related properties
        /// are also set in this method.
        /// </summary>
        private void SetConnectionProperties()
        {
            SetProperty(ConnectionPropertyKey.DbmsName, Universe.CATALOG);
            PropertyUtilities.SetSchemaSupport(this, false);

            // Set the isReadOnly property to indicate that
            // write-back is not supported.
            PropertyUtilities.SetReadOnly(this, true);
        }

        #endregion
    }
}
