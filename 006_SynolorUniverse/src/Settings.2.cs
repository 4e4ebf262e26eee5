using System.Collections.Generic;

namespace Synolor.Universe
{
    /// <summary>
    /// Holds information about a connection's settings.
    /// </summary>
    internal class Settings
    {
        /*
         * Set up properties.
         */
        #region "Instance Properties"

        public int MaxStringColumnSize
        {
            get;
            set;
        }

        public Dictionary<string, string> Tables
        {
            get;
            set;
        }

        public string AuthType
        {
            get;
            set;
        }

        public string License
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string DSN
        {
            get;
            set;
        }

        public string CMC
        {
            get;
            set;
        }

        public string Port
        {
            get;
            set;
        }

        public string URL
        {
            get;
            set;
        }

        public string MaxRetries
        {
            get;
            set;
        }

        public string RetrySeconds
        {
            get;
            set;
        }

        #endregion
    }
}
