/*
 * Holds the connection-setting keys that the connection reads in Connect and checks in
 * UpdateConnectionSettings, plus a DBMS name and a default value.
 */
namespace Synolor.Universe
{
    internal static class Universe
    {
        public const string TABLENAMES_KEY = "TABLENAMES";
        public const string QUERIES_KEY = "QUERIES";
        public const string USER_KEY = "USERNAME";
        public const string PASS_KEY = "PASSWORD";
        public const string CMC_KEY = "CMC";
        public const string PORT_KEY = "PRT";
        public const string URL_KEY = "URL";
        public const string AUTH_KEY = "AUTH_TYPE";
        public const string LICENSE_KEY = "LICENSE";
        public const string RETRY_KEY = "RETRIES";
        public const string RSECS_KEY = "RSECS";
        /// <summary>
        /// Set as the connection's DbmsName property.
        /// </summary>
        public const string CATALOG = "SYNOLOR";
        public const string MAX_STRING_COLUMN_SIZE_KEY = "DEFAULTMAXCOLUMNSIZE";
        /// <summary>
        /// Used when the DEFAULTMAXCOLUMNSIZE setting is absent.
        /// </summary>
        public const int DEFAULT_MAX_STRING_COLUMN_SIZE = 255;
    }
}
