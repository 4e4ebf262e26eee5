/*
 * Logs on to the BI web service with the configured user name, password and authentication kind,
 * keeps the returned logon token, and later logs off with that token. The constructor copies host,
 * port and service path from Settings. Both calls build their address by filling the #CMC#, #PORT#
 * and #BIRPWS# placeholders, then POST XML and check the status. logon must run before logoff,
 * because logoff sends whatever token holds, null included. A logon failure is logged and rethrown
 * as a driver exception, while a logoff failure is only logged.
 */
namespace Synolor.Universe
{
    using Renbevia.DotNetDSI;
    using System;
    using System.Linq;
    using System.Text;
    using System.Net;
    using System.Security;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.IO;

    internal class UniverseAuth
    {
        /// <summary>
        /// logon replaces the placeholders in this field itself, so after the first logon it holds
        /// the resolved address and later replacements change nothing.
        /// </summary>
        private string url = "http://#CMC#:#PORT#/#BIRPWS#/logon/long";

        private HttpWebRequest webRequest;
        private StreamWriter streamWriter;

        private ILogger Log;
        /// <summary>
        /// Null until logon succeeds; it stays null if the credentials are missing or the response
        /// has no logonToken attribute.
        /// </summary>
        public string token { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public string cmc { get; set; }

        public string port { get; set; }

        public string birpws { get; set; }

        public string authType { get; set; }

        public UniverseAuth(ILogger log, Settings driverSettings)
        {
            Log = log;
            token = null;

            username = driverSettings.Username;
            password = driverSettings.Password;
            cmc = driverSettings.CMC;
            port = driverSettings.Port;
            birpws = driverSettings.URL;

            // Exact, case-sensitive match: "Windows AD" gives secWinAD, "LDAP" gives secLDAP, and
            // any other value, including null or "ldap", gives secEnterprise.
            if (driverSettings.AuthType == "Windows AD")
            {
                authType = "secWinAD";
            }
            else if (driverSettings.AuthType == "LDAP")
            {
                authType = "secLDAP";
            }
            else
            {
                authType = "secEnterprise";
            }
        }

        public void logon()
        {
            // validate that all variables that are passed to it
            if (cmc == null || username == null || password == null)
            {
                // Returns without sending a request or throwing, leaving token null.
                return;
            }

            String queryXml = getXml();


            url = url.Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws);
            webRequest = (HttpWebRequest)WebRequest.Create(url);


            webRequest.Method = "POST";

            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            try
            {
                using (streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    streamWriter.Write(queryXml);
                }

                string result = null;
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    // HttpWebRequest throws a WebException for error statuses, so this branch sees
                    // only other non-200 codes; the exception thrown here is caught below and
                    // wrapped again.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        LogUtilities.LogError(Log, "Exception in UniverseAuth() logon: Got a bad status code.");
                        throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, "Bad status code."));
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        result = sr.ReadToEnd();
                        sr.Close();
                    }

                    token = parseResponse(result);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including network errors and XML errors from parseResponse, is
                // logged and rethrown with its message placed in the driver's error resource
                // string.
                LogUtilities.LogError(Log, "Exception in UniverseAuth() logon: " + ex.Message);
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, ex.Message));
            }
        }

        private string getXml()
        {

            StringBuilder xmlRequest = new StringBuilder();
            xmlRequest.Append("<attrs xmlns=\"http://www.sap.com/rws/bip\">");
            xmlRequest.Append("<attr name=\"userName\" type=\"string\">");
            // User name and password are XML-escaped, so a password a<b is sent as a&lt;b;
            // authType needs no escaping because the constructor sets only one of three fixed
            // values.
            xmlRequest.Append(SecurityElement.Escape(username));
            xmlRequest.Append("</attr>");
            xmlRequest.Append("<attr name=\"password\" type=\"string\">");
            xmlRequest.Append(SecurityElement.Escape(password));
            xmlRequest.Append("</attr>");
            xmlRequest.Append("<attr name=\"auth\" type=\"string\" possibilities=\"secEnterprise,secLDAP,secWinAD\">");
            xmlRequest.Append(authType); //secEnterprise,secLDAP,secWinAD
            xmlRequest.Append("</attr>");
            xmlRequest.Append("</attrs>");

            return xmlRequest.ToString();
        }

        /**
        * Parses logon response to retrieve logonToken.
        */
        private string parseResponse(string resp)
        {
            string logonToken = null;
            string xpathQuery = "entry/content/attrs";
            String xmlnsPattern = "xmlns(:\\w+)?=\"([^\"]+)\"|xsi(:\\w+)?=\"([^\"]+)\"";

            // Removing every xmlns and xsi attribute lets the document load without namespaces, so
            // the unqualified XPath below can match.
            resp = Regex.Replace(resp, xmlnsPattern, "");

            XmlDocument xmlPayload = new XmlDocument();
            xmlPayload.LoadXml(resp);

            // The path is relative to the document node, so the root element must be entry; any
            // other root gives an empty list and a null token.
            XmlNodeList nodeList = xmlPayload.SelectNodes(xpathQuery);

            if (nodeList.Count <= 0)
            {
                return logonToken;
            }
            // Only the first attrs element is searched; the first child whose name attribute is
            // logonToken wins, and its text is HTML-decoded, turning &amp; into &.
            foreach (XmlElement node in nodeList[0].ChildNodes)
            {
                if (node.HasAttribute("name") && node.GetAttribute("name") == "logonToken")
                {
                    return WebUtility.HtmlDecode(node.InnerText);

                }
            }
            return logonToken;
        }

        /**
   * Logs off the Web Intelligence RESTful Web Service.
   **/
        public void logoff()
        {
            String logoffUrl = "http://#CMC#:#PORT#/#BIRPWS#/logoff";

            logoffUrl = logoffUrl.Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws);

            webRequest = (HttpWebRequest)WebRequest.Create(logoffUrl);


            webRequest.Method = "POST";
            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            // The token goes in double quotes; a null token yields a header of two quote marks.
            webRequest.Headers["X-SAP-LogonToken"] = "\"" + token + "\"";

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return;
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        sr.ReadToEnd(); // Even though we do not need the response, we read it to close gracefully the connection
                        sr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged but not rethrown, so logging off from a finally block cannot
                // replace an earlier exception.
                LogUtilities.LogError(Log, "Exception in Auth.logoff");
                LogUtilities.LogError(Log, e.Message);
            }
        }
    }
}
