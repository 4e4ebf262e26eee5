/*
 * Turns a query definition file into table columns and a web service request, runs it, and loads
 * the returned rows into a UniverseTable. The constructor parses the file at once, registering
 * each result object as a column and remembering how its unique name maps to its simple name; no
 * network call happens yet. getData runs processQuery once: it logs on, posts the query to get a
 * query id, sends any parameters, polls the data service until it answers 200, fetches the Flows0
 * flow and turns each OData entry into a row, then logs off. Errors surface as driver exceptions.
 */
namespace Synolor.Universe
{
    using Renbevia.DotNetDSI;
    using Renbevia.DotNetDSIExt;
    using Renbevia.DotNetDSI.DataEngine;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// Reads Universe query files from disk and runs them against the web service.
    /// </summary>
    internal class UniverseReader
    {
        // SAP endpoints for generating query, running query
        private String generationUrl = "http://#CMC#:#PORT#/#BIRPWS#/sl/v1/queries";
        /// <summary>
        /// The #QID# placeholder is filled with the queryId returned by generateQuery.
        /// </summary>
        private String queryUrl = "http://#CMC#:#PORT#/#BIRPWS#/sl/v1/queries/#QID#/data.svc/Flows0"; // assume we are only getting 1 flow of data
        /// <summary>
        /// Polled by getFlows to learn whether the query's data service is ready.
        /// </summary>
        private String flowUrl = "http://#CMC#:#PORT#/#BIRPWS#/sl/v1/queries/#QID#/data.svc";

        private String fileLocation;
        private String cmc = null; // hostname
        private String port;
        private string birpws;

        /// <summary>
        /// Copied from UniverseAuth in processQuery and sent in the header of every later request.
        /// </summary>
        private string token;

        /// <summary>
        /// Set by parseQueryId during generateQuery; getFlows, putParameters and query build their
        /// addresses from it, so they must run after it.
        /// </summary>
        private string queryId;

        private Settings driverSettings;

        private UniverseQuery universeQuery = new UniverseQuery();

        /// <summary>
        /// Maps each unique name, upper-cased with spaces removed, to its simple column name;
        /// parseQueryResponse uses it to turn response element names back into column names.
        /// </summary>
        private Dictionary<String, String> universeObjectNameLookup = new Dictionary<string, string>();

        private UniverseTable universeTable;

        /// <summary>
        /// Set only after processQuery returns normally, so a failed load is attempted again on the
        /// next getData call.
        /// </summary>
        private bool loaded;

        private ILogger Log;

        // parse the XML query file into our query object. This will be used later to generate the xml
        // for the webservice.
        public UniverseReader(ILogger log, UniverseTable table, string fileLocation, Settings driverSettings)
        {
            Log = log;
            universeTable = table; 
            this.fileLocation = fileLocation;
            this.driverSettings = driverSettings;

            cmc = driverSettings.CMC;
            port = driverSettings.Port;
            birpws = driverSettings.URL;

            // Parsing runs eagerly so the table's columns exist before any data is requested. A
            // missing file, a missing element or a repeated unique name is logged with its stack
            // trace and rethrown with its message.
            try
            {
                // Read and parse simple query XML file.
                ReadQuery();
            }
            catch (Exception e)
            {
                LogUtilities.LogError(Log, "Query Error: " + e.StackTrace);
                throw ExceptionBuilder.CreateException("Error retrieving Universe Query: " + e.Message);
            }
        }

        internal void getData()
        {
            if (!loaded)
            {
                processQuery();
                loaded = true;
            }
        }

        private void ReadQuery()
        {
            XmlDocument xmlDocument = new XmlDocument();

            String queryFormatString = System.IO.File.ReadAllText(fileLocation);

            xmlDocument.LoadXml(queryFormatString);

            XmlElement element = xmlDocument.DocumentElement;

            // get datasourceType
            string dataSourceType = element.SelectSingleNode("dataSourceType").InnerText;

            // If the dataSourceType child is missing, SelectSingleNode returns null and the line
            // above throws a NullReferenceException; dataSourceId and resultObjects behave the
            // same way.
            universeQuery.dataSourceType = dataSourceType;

            // get datasourceId
            string dataSourceId = element.SelectSingleNode("dataSourceId").InnerText;

            universeQuery.dataSourceId = dataSourceId;

            // get resultObjects
            XmlNodeList resultObjectsNodeList = element.SelectSingleNode("resultObjects").SelectNodes("resultObject");

            // Running position starting at 0, so the nth resultObject in the file becomes column
            // n-1, in file order.
            var colorder = 0;
            foreach (XmlElement resultElement in resultObjectsNodeList)
            {
                UniverseResultObject ro = new UniverseResultObject();
                string columnName = resultElement.GetAttribute("simpleName");
                ro.name = columnName;
                // Table records use simpleName as written. The lookup key below turns "Order Date"
                // into ORDERDATE and must be unique, since Dictionary.Add throws on a repeated key
                // and stops parsing.
                universeTable.AddColumn(colorder, columnName);

                // use this later for mapping
                universeObjectNameLookup.Add(resultElement.GetAttribute("uniqueName").ToUpper().Replace(" ", ""), columnName);

                // A missing datatype attribute yields an empty string, which falls to the default
                // branch and makes a text column.
                String datatype = resultElement.GetAttribute("datatype");
                ro.datatype = datatype;

                String id = resultElement.GetAttribute("id");
                ro.id = id;

                String path = resultElement.GetAttribute("path");
                ro.path = path;

                universeQuery.resultObjects.Add(ro);

                DSIColumn currentColumn = null;

                // Case-insensitive type choice: datetime makes a nullable timestamp column with a
                // DateTime default, numeric a nullable double with 0.0, and anything else a
                // nullable varchar with an empty-string default. Only the DSIColumn name is
                // upper-cased.
                switch (datatype.ToLower())
                {
                    case "datetime":
                        universeTable.AddColumnDatatype(columnName, default(DateTime));
                        currentColumn = new DSIColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Type_Timestamp, true), columnName.ToUpper(), universeTable.TableName, null, Universe.CATALOG);
                        // Set the nullability of the column.
                        currentColumn.IsNullable = Nullability.Nullable;

                        universeTable.AddIColumn(currentColumn);

                        break;
                    case "numeric":
                        universeTable.AddColumnDatatype(columnName, 0.0);
                        currentColumn = new DSIColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Double, true), columnName.ToUpper(), universeTable.TableName, null, Universe.CATALOG);
                        // Set the nullability of the column.
                        currentColumn.IsNullable = Nullability.Nullable;

                        universeTable.AddIColumn(currentColumn);
                        break;
                    default:
                        // will be either alphanum or memo
                        universeTable.AddColumnDatatype(columnName, "");
                        currentColumn = new DSIColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.VarChar, true), columnName.ToUpper(), universeTable.TableName, null, Universe.CATALOG);
                        // Set the nullability of the column.
                        currentColumn.IsNullable = Nullability.Nullable;

                        universeTable.AddIColumn(currentColumn);

                        currentColumn.Size = Universe.DEFAULT_MAX_STRING_COLUMN_SIZE; // this is for everyone, default to max.
                        break;
                }

                colorder++;
            }

            // get filterPart
            XmlNode filterElement = element.SelectSingleNode("filterPart");

            // filterPart is optional; its inner XML is stored unparsed and later copied verbatim
            // into the request, so it must already be markup the service accepts.
            if (filterElement != null)
            {
                string filter = filterElement.InnerXml;
                universeQuery.filters.Add(filter);
            }

            XmlNode parameterElement = element.SelectSingleNode("parameterPart");

            if (parameterElement != null)
            {
                // This inner XML becomes the body of the PUT in putParameters; when parameterPart
                // is absent, parameters stays null and no PUT is sent.
                universeQuery.parameters = parameterElement.InnerXml;
            }
        }

        private void processQuery()
        {
            // Generate query xml
            generateXml();

            // Authenticate to Business Obj
            UniverseAuth auth = new UniverseAuth(Log, driverSettings);
            // Every later request carries the token. Logon sits before the try, so if it throws,
            // no logoff is attempted.
            auth.logon();

            token = auth.token;

            bool good;
            try
            {
                // next step is to generate the query to SAP webservice
                generateQuery();

                // Retry query section.
                int maxRetries, retrySeconds;

                // An empty MaxRetries means 3 and an empty RetrySeconds means 10; any other value
                // that does not parse as an integer, null included, falls back to 5 for either
                // one.
                string maxRetryString = driverSettings.MaxRetries;

                if (maxRetryString == string.Empty)
                {
                    maxRetryString = "3";
                }

                string retryString = driverSettings.RetrySeconds;

                if (retryString == string.Empty)
                {
                    retryString = "10";
                }

                if (!int.TryParse(maxRetryString, out maxRetries))
                {
                    maxRetries = 5;
                }

                if (!int.TryParse(retryString, out retrySeconds))
                {
                    retrySeconds = 5;
                }

                // For example, RetrySeconds "10" becomes a 10000 ms sleep between polls.
                retrySeconds = retrySeconds * 1000; // convert to ms.

                // Make the flow ready, retrying while it is not, then run the query.
                good = getFlows();
                // One first poll plus up to maxRetries more: with the defaults, at most 4 calls
                // and 30 seconds of waiting. A zero or negative maxRetries allows only the first
                // poll.
                for (int retry = 0; !good && retry < maxRetries; retry++)
                {
                    System.Threading.Thread.Sleep(retrySeconds);
                    good = getFlows();
                }
                // query runs only after a successful poll. It returns true or throws, so good is
                // false here only when the flow never became ready.
                good = good && query();
            }
            finally
            {
                // Logoff runs whether the try finished or threw, and never throws itself, so an
                // error from generateQuery or query still reaches the caller.
                LogUtilities.LogInfo(Log, "Logging off.");

                // Logoff.
                auth.logoff();
            }

            // Reached only when the try completed normally, which guarantees good was assigned.
            if (!good)
            {
                LogUtilities.LogError(Log, "Exception in UniverseReader() query: Bad status code.");
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, "Bad status code in query."));
            }
        }
        /// <summary>
        /// This is the generateXML method class
        /// 
        /// This generates the XML request for the SAP web service
        /// </summary>
        /// <returns></returns>
        public string generateXml()
        {
            // Builds the query specification: escaped data source attributes, a fixed 1800-second
            // retrieval limit, one resultObject per parsed column in file order carrying only path
            // and id, and the first stored filter if any. The filter is not escaped because it is
            // already XML.
            StringBuilder xmlRequest = new StringBuilder();

            xmlRequest.Append("<query dataSourceType=\"");
            xmlRequest.Append(SecurityElement.Escape(universeQuery.dataSourceType));
            xmlRequest.Append("\" dataSourceId=\"");
            xmlRequest.Append(SecurityElement.Escape(universeQuery.dataSourceId));
            xmlRequest.Append("\" xmlns=\"http://www.sap.com/rws/sl/universe\">");

            xmlRequest.Append("<querySpecification version=\"1.0\">");

            xmlRequest.Append("<queryOptions>");
            xmlRequest.Append("<queryOption name=\"maxRetrievalTimeInSeconds\" value=\"1800\" activated=\"true\"/>");
            xmlRequest.Append("</queryOptions>");

            xmlRequest.Append("<queryData>");

            xmlRequest.Append("<resultObjects>");

            foreach (UniverseResultObject resultObject in universeQuery.resultObjects)
            {
                xmlRequest.Append("<resultObject path=\"");
                xmlRequest.Append(SecurityElement.Escape(resultObject.path));
                xmlRequest.Append("\" id=\"");
                xmlRequest.Append(SecurityElement.Escape(resultObject.id));
                xmlRequest.Append("\"/>");
            }

            xmlRequest.Append("</resultObjects>");

            if (universeQuery.filters.Count > 0)
            {
                xmlRequest.Append("<filterPart>");
                xmlRequest.Append(universeQuery.filters[0].ToString());
                xmlRequest.Append("</filterPart>");
            }

            xmlRequest.Append("</queryData>");

            xmlRequest.Append("</querySpecification>");

            xmlRequest.Append("</query>");

            return xmlRequest.ToString();
        }

        /**
 * Generate the actual web service query and submit it to get an ID we can use to pass flow parameters 
 * and to run the query
 */
        public void generateQuery()
        {
            String queryXml = generateXml();

            // Resolves the placeholders in the field itself; putParameters later builds its
            // address from this field.
            generationUrl = generationUrl.Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws);

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(generationUrl);

            webRequest.Method = "POST";
            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            webRequest.Headers["X-SAP-LogonToken"] = "\"" + token + "\"";

            // 10 × 60 × 1000 = 600000 ms, a ten-minute limit on creating the query.
            webRequest.Timeout = 10 * 60 * 1000;

            try
            {
                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    streamWriter.Write(queryXml);
                }

                string result = null;
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        LogUtilities.LogError(Log, "Exception in UniverseReader() generateQuery: Bad status code.");
                        throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, "Bad status code."));
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        result = sr.ReadToEnd();
                        sr.Close();
                    }

                    // A response whose root is not success yields a null queryId and no error; a
                    // success element without an id child throws, and the catch below handles it.
                    queryId = parseQueryId(result);

                    // Parameters must be sent after the query id exists and before any data is
                    // fetched. Because the call is inside this try, its exception is caught and
                    // wrapped again below.
                    if (universeQuery.parameters != null)
                    {
                        putParameters();
                    }
                }
            }
            catch (Exception e)
            {
                // Network, XML and status failures are all logged and rethrown, leaving
                // processQuery's finally block to log off.
                LogUtilities.LogError(Log, "Exception in UniverseReader() generateQuery: " + e.Message);
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, e.Message));
            }
            
        }

        /**
         * Uses retrieved token to start flows and make them ready to get data from data.svc
         * doesnt actually do anything other than it is required for endpoint. 
         */
        public Boolean getFlows()
        {
            // The address is rebuilt from the template on every poll, filling in the current
            // queryId.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(flowUrl.Replace("#QID#", queryId).Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws));

            webRequest.Method = "GET";
            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            webRequest.Headers["X-SAP-LogonToken"] = "\"" + token + "\"";

            try
            {
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        // Returning false instead of throwing lets processQuery treat a service
                        // that is not ready as a reason to wait and poll again.
                        return false;
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        sr.ReadToEnd(); // even though we dont need it, we read it, so we dont exception later.
                        sr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Error statuses arrive here as a WebException. They are logged at info level
                // because failed polls are expected while the query is not yet ready.
                LogUtilities.LogInfo(Log, "Exception during getFlows(): " + e.Message);
                return false;
            }
            return true;
        }

        /**
         * This method puts parameters if they are defined into the webservice.
         */
        public void putParameters()
        {
            // The address is the resolved generation URL plus /{queryId}/parameters; the
            // replacements change nothing once generateQuery has resolved the field.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(generationUrl.Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws) + "/" + queryId + "/parameters");

            webRequest.Method = "PUT";
            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            webRequest.Headers["X-SAP-LogonToken"] = "\"" + token + "\""; 

            try
            {
                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    // The stored parameterPart inner XML is sent unchanged as the body.
                    streamWriter.Write(universeQuery.parameters);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, "Bad status code."));
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        sr.ReadToEnd();
                        sr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                LogUtilities.LogInfo(Log, "Exception in Query.putParameters:");
                LogUtilities.LogInfo(Log, e.Message);
                // Rethrown so that generateQuery, and in turn processQuery, fails instead of
                // fetching data without the parameters.
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, e.Message));
            }
        }

        /**
         * This grabs the data from the data.svc api for SAP and puts it into the returned data
         */
        public Boolean query()
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(queryUrl.Replace("#QID#", queryId).Replace("#OFFSETNUM#", "0").Replace("#PERPAGENUM#", "100000").Replace("#CMC#", cmc).Replace("#PORT#", port).Replace("#BIRPWS#", birpws));

            webRequest.Method = "GET";
            webRequest.ContentType = "application/xml";
            webRequest.Accept = "application/xml";

            webRequest.Headers["X-SAP-LogonToken"] = "\"" + token + "\"";

            // The existing comment's 30 minutes is 1000 × 60 × 30 = 1800000 ms, matching the
            // 1800-second retrieval option in the request.
            webRequest.Timeout = 1000 * 60 * 30; // 30 minutes. Some search queries take a while.

            try
            {
                string result = null;
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {

                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        LogUtilities.LogError(Log, "Exception in UniverseReader() query: Bad status code: " + response.StatusCode.ToString());
                        LogUtilities.LogError(Log, response.StatusDescription);
                        throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, "Bad status code: " + response.StatusCode.ToString()));
                    }
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        result = sr.ReadToEnd();
                        sr.Close();
                    }

                    // Rows go straight into universeTable; nothing is returned apart from the true
                    // below.
                    parseQueryResponse(result);
                }
            }
            catch (WebException webException)
            {

                LogUtilities.LogError(Log, "Got web exception: " + webException.Message);

                // When the service answered with an error status, its body is read for a readable
                // message; a WebException without a response reports only its own message, below.
                if (webException.Response != null)
                {
                    using (HttpWebResponse response = (HttpWebResponse)webException.Response)
                    {
                        using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                        {
                            LogUtilities.LogError(Log, "Exception during query():");

                            String webExceptionResult = sr.ReadToEnd();
                            String xmlnsCleanupRegex = "xmlns(:\\w+)?=\"([^\"]+)\"|xsi(:\\w+)?=\"([^\"]+)\"";

                            // Stripping namespaces lets the unqualified message lookup below match
                            // the root's child.
                            webExceptionResult = Regex.Replace(webExceptionResult, xmlnsCleanupRegex, "");

                            LogUtilities.LogError(Log, webExceptionResult);

                            XmlDocument xmlPayload = new XmlDocument();
                            xmlPayload.LoadXml(webExceptionResult);

                            // Only a message element directly under the root is used; without one,
                            // the text points to the log, where the full body was already written.
                            XmlNode node = xmlPayload.DocumentElement.SelectSingleNode("message");

                            StringBuilder sb = new StringBuilder();

                            sb.Append("Exception during query(): ");

                            if (node != null)
                            {
                                String exceptionString = node.InnerText;

                                sb.Append(exceptionString);
                            }
                            else
                            {
                                sb.Append("Please see the log for more information.");
                            }

                            // Thrown inside the WebException handler, so the general catch below
                            // does not see it and does not wrap it again.
                            throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, sb.ToString()));
                        }
                    }
                }
                // Reached when the WebException carried no response, for example a timeout after
                // the 30-minute limit or a refused connection.
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, webException.Message));
            }
            catch (Exception e)
            {
                LogUtilities.LogError(Log, "Got other exception");
                LogUtilities.LogError(Log, "Exception in UniverseReader() query: " + e.Message);
                throw ExceptionBuilder.CreateException(String.Format(Properties.Resources.SYNOLOR_ERROR, e.Message));
            }

            // The only normal exit; every failure path throws.
            return true;
        }

        /**
         * Query Response Parser
         */
        public void parseQueryResponse(String resp)
        {
            var xmlPayload = new XmlDocument();
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlPayload.NameTable);
            // Unlike the other parsers, this one keeps namespaces and binds d, m and a to the
            // OData data, OData metadata and Atom namespaces, so //m:properties matches every
            // entry's property block anywhere in the feed.
            nsmgr.AddNamespace("d", "http://docs.oasis-open.org/odata/ns/data");
            nsmgr.AddNamespace("m", "http://docs.oasis-open.org/odata/ns/metadata");
            nsmgr.AddNamespace("a", "http://www.w3.org/2005/Atom");

            xmlPayload.LoadXml(resp);

            foreach (XmlElement node in xmlPayload.DocumentElement.SelectNodes("//m:properties", nsmgr))
            {
                // Each m:properties element becomes one new row, added to the table after all its
                // properties are read.
                var universeTableRow = new UniverseTableRow(Log, universeTable);

                foreach (XmlElement element in node.ChildNodes)
                {
                    var columnName = element.Name;
                    // d:Id is the entry's own key, not a requested column, so it is skipped.
                    if (columnName != "d:Id")
                    {
                        // remove the "d:" prefix from the column name
                        columnName = columnName.Substring(2).ToUpper();

                        // the data service doesnt actually return the original values in the XML
                        // so we have to keep track of a list of what we sent and compare.
                        string universeObjectName;

                        // Element d:OrderDate becomes ORDERDATE and matches the key made from the
                        // unique name Order Date, giving back its simple column name. An unknown
                        // name leaves universeObjectName null, and the value is still added under
                        // that null name.
                        universeObjectNameLookup.TryGetValue(columnName, out universeObjectName);

                        // The value is passed as the element's text, with no conversion here.
                        universeTableRow.AddColumnRecord(universeObjectName, element.InnerText);
                    }
                }

                universeTable.addRow(universeTableRow);
            }
        }

        /**
         * Parses the queryId out of the generateQuery() call into the SAP web service api
         */
        public string parseQueryId(string resp)
        {
            string queryId = null;
            string xpathQuery = "success";
            String xmlnsPattern = "xmlns(:\\w+)?=\"([^\"]+)\"|xsi(:\\w+)?=\"([^\"]+)\"";

            // Namespace attributes are removed so the unqualified XPath below can match.
            resp = Regex.Replace(resp, xmlnsPattern, "");

            XmlDocument xmlPayload = new XmlDocument();
            xmlPayload.LoadXml(resp);

            // The path is relative to the document node, so it finds the root only when the root
            // is named success.
            XmlNodeList nodeList = xmlPayload.SelectNodes(xpathQuery);

            if (nodeList.Count <= 0)
            {
                // We have an error. Exit gracefully;
                return queryId;
            }
            // Takes the first id child of success; if there is none, SelectSingleNode returns null
            // and reading InnerText throws.
            return nodeList[0].SelectSingleNode("id").InnerText;
        }

        // end of outer class
    }
}
