/*
 * Looks up a folder's title through a REST web service. getFolderName builds the request URL from
 * shared Globals settings plus the id, sends an authenticated GET and passes the XML body to
 * parseResponse, which reads the first entry's title. A non-OK status, an exception or a missing
 * title all give an empty string.
 */
using System;
using System.Net;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;

namespace Synolor.Universe
{
    class FolderInfo
    {
        public static string getFolderName(string infostoreId)
        {
            // Create the web request  
            string getFolderInfoUrl = "http://#CMC#:#PORT#/#BIRPWS#/infostore/#INFOSTOREID#"
                .Replace("#CMC#", Globals.cmc)
                .Replace("#PORT#", Globals.port)
                .Replace("#BIRPWS#", Globals.birpwsUrl)
                .Replace("#INFOSTOREID#", infostoreId);
            HttpWebRequest request = WebRequest.Create(getFolderInfoUrl) as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "application/xml";
            request.Accept = "application/xml";
            // The logon token is sent wrapped in literal double quotes.
            request.Headers["X-SAP-LogonToken"] = "\"" + Globals.token + "\"";

            try
            {
                string resp;
                // Get response  
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return "";
                    }
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        resp = reader.ReadToEnd();
                        reader.Close();
                    }
                    return parseResponse(resp);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; callers get the same empty string as for a missing
                // title.
                Utils.writeLog("Error in getFolderName(): " + ex.Message);
                return "";
            }
        }

        private static string parseResponse(string resp)
        {
            string entryElement = "entry";
            // Removing the xmlns and xsi attributes lets the unprefixed XPath "entry" match
            // without a namespace manager.
            string xmlnsPattern = "xmlns(:\\w+)?=\"([^\"]+)\"|xsi(:\\w+)?=\"([^\"]+)\"";
            resp = Regex.Replace(resp, xmlnsPattern, "");
            var doc = new XmlDocument();
            doc.LoadXml(resp);
            // The path is evaluated from the document node, so this matches only a root element
            // named entry.
            XmlNodeList entries = doc.SelectNodes(entryElement);
            if (entries.Count > 0)
            {
                foreach(XmlElement element in entries[0].ChildNodes)
                {
                    if (element.Name == "title")
                    {
                        return element.InnerText;
                    }
                }
            }
            return "";
        }
    }
}
