// Stand-in for the BI platform's RESTful web service (logon, semantic-layer queries and their
// data flows, infostore), serving the users, folders and universes of an XML data file on
// 127.0.0.1. Every request is printed as "METHOD path status" on standard output.
//
// Usage: mono BiPlatform.exe PORT DATAFILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace BiPlatform
{
    internal class ServiceError : Exception
    {
        public ServiceError(HttpStatusCode status, string message)
            : base(message)
        {
            Status = status;
        }

        public HttpStatusCode Status { get; private set; }
    }

    /// <summary>
    /// A posted query: its universe, the objects it asks for, whether its prompts are answered,
    /// and how often its flow was asked for while it ran.
    /// </summary>
    internal class Query
    {
        public XElement Universe;
        public List<XElement> Objects;
        public HashSet<string> Answered = new HashSet<string>();
        public int Polls;
    }

    internal static class Program
    {
        private const string Root = "/biprws/";
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Data = "http://docs.oasis-open.org/odata/ns/data";
        private static readonly XNamespace Metadata = "http://docs.oasis-open.org/odata/ns/metadata";

        private static XElement s_Platform;
        private static readonly HashSet<string> s_Tokens = new HashSet<string>();
        private static readonly Dictionary<string, Query> s_Queries = new Dictionary<string, Query>();

        private static void Main(string[] args)
        {
            s_Platform = XElement.Load(args[1]);
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + Root);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        Serve(client.GetStream());
                    }
                    catch (IOException error)
                    {
                        Console.WriteLine("connection failed: " + error.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Answers one HTTP/1.1 request on the connection, then closes it.
        /// </summary>
        private static void Serve(NetworkStream stream)
        {
            string[] requestLine = ReadLine(stream).Split(' ');
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
            {
                int colon = line.IndexOf(':');
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            int length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0;
            var body = new byte[length];
            for (int read = 0; read < length;)
            {
                int count = stream.Read(body, read, length - read);
                if (count == 0)
                {
                    throw new IOException("The request body ended early.");
                }
                read += count;
            }

            string method = requestLine[0], path = new Uri("http://127.0.0.1" + requestLine[1]).AbsolutePath;
            int status = 200;
            string reason = "OK";
            XElement answer;
            try
            {
                if (!path.StartsWith(Root))
                {
                    throw new ServiceError(HttpStatusCode.NotFound, "No resource at " + path + ".");
                }
                answer = Route(method, path.Substring(Root.Length).Split('/'), Encoding.UTF8.GetString(body),
                    (headers.TryGetValue("X-SAP-LogonToken", out value) ? value : "").Trim('"'));
            }
            catch (Exception error) when (error is ServiceError || error is XmlException)
            {
                var serviceError = error as ServiceError;
                status = serviceError != null ? (int)serviceError.Status : 400;
                reason = error.Message.Replace("\r", " ").Replace("\n", " ");
                answer = new XElement("error", new XElement("error_code", "RWS " + status), new XElement("message", reason));
            }
            Console.WriteLine(method + " " + path + " " + status);
            byte[] content = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
            // Every answer is sent as XML with Connection: close, and the connection is dropped
            // after one request, whatever the Accept header asks; the platform's service can also
            // answer in JSON.
            Write(stream, "HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: application/xml\r\nContent-Length: "
                + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(content, 0, content.Length);
        }

        private static string ReadLine(NetworkStream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0)
                {
                    throw new IOException("The connection closed in a request's head.");
                }
                line.Append((char)b);
            }
            return line.ToString().TrimEnd('\r');
        }

        private static void Write(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static XElement Route(string method, string[] segments, string body, string token)
        {
            // Only the POST of logon/long is served without a token; a GET of that path, which the
            // platform's service answers with a logon template, gets 401 here.
            if (method == "POST" && segments.SequenceEqual(new[] { "logon", "long" }))
            {
                return Logon(XElement.Parse(body));
            }
            if (!s_Tokens.Contains(token))
            {
                throw new ServiceError(HttpStatusCode.Unauthorized, "Invalid or missing logon token.");
            }
            if (method == "POST" && segments.SequenceEqual(new[] { "logoff" }))
            {
                s_Tokens.Remove(token);
                return new XElement("success");
            }
            if (method == "GET" && segments.Length == 2 && segments[0] == "infostore")
            {
                XElement folder = Find("folder", segments[1]);
                return new XElement(Atom + "entry", new XElement(Atom + "title", (string)folder.Attribute("title")),
                    new XElement(Atom + "id", segments[1]));
            }
            if (segments.Length >= 3 && segments[0] == "sl" && segments[1] == "v1" && segments[2] == "queries")
            {
                return QueryRoute(method, segments.Skip(3).ToArray(), body);
            }
            throw new ServiceError(HttpStatusCode.NotFound, "No resource at " + string.Join("/", segments) + ".");
        }

        private static XElement Logon(XElement attrs)
        {
            Func<string, string> attr = name => (string)attrs.Elements().FirstOrDefault(e => (string)e.Attribute("name") == name);
            XElement user = s_Platform.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == attr("userName")
                && (string)u.Attribute("auth") == attr("auth"));
            if (user == null || (string)user.Attribute("password") != attr("password"))
            {
                throw new ServiceError(HttpStatusCode.Unauthorized, "Enter a valid user name and password for " + attr("auth") + ".");
            }
            string token = "127.0.0.1:6400@" + Guid.NewGuid().ToString("N") + "&" + attr("userName");
            s_Tokens.Add(token);
            XNamespace bip = "http://www.sap.com/rws/bip";
            return new XElement(Atom + "entry", new XElement(Atom + "content", new XAttribute("type", "application/xml"),
                new XElement(bip + "attrs", new XElement(bip + "attr", new XAttribute("name", "logonToken"),
                    new XAttribute("type", "string"), SecurityElement.Escape(token)))));
        }

        private static XElement QueryRoute(string method, string[] segments, string body)
        {
            if (method == "POST" && segments.Length == 0)
            {
                return PostQuery(XElement.Parse(body));
            }
            Query query;
            if (segments.Length == 0 || !s_Queries.TryGetValue(segments[0], out query))
            {
                throw new ServiceError(HttpStatusCode.NotFound, "Query " + segments.FirstOrDefault() + " does not exist.");
            }
            string rest = string.Join("/", segments.Skip(1));
            if (method == "PUT" && rest == "parameters")
            {
                XElement parameters = XElement.Parse("<parameters>" + body + "</parameters>");
                List<string> names = parameters.Descendants().Where(e => e.Name.LocalName == "parameter")
                    .Select(e => (string)e.Elements().FirstOrDefault(n => n.Name.LocalName == "name")).ToList();
                string unknown = names.FirstOrDefault(name => !query.Universe.Elements("prompt").Any(p => (string)p.Attribute("name") == name));
                if (unknown != null)
                {
                    throw new ServiceError(HttpStatusCode.BadRequest, "The universe has no prompt " + unknown + ".");
                }
                query.Answered.UnionWith(names);
                return new XElement("success");
            }
            if (method == "GET" && rest == "data.svc")
            {
                if (query.Polls++ < (int?)query.Universe.Attribute("readyAfter"))
                {
                    throw new ServiceError(HttpStatusCode.ServiceUnavailable, "The query is still running.");
                }
                return new XElement("service", new XElement("workspace", new XElement("collection", new XAttribute("href", "Flows0"))));
            }
            if (method == "GET" && rest == "data.svc/Flows0")
            {
                return Flow(query);
            }
            throw new ServiceError(HttpStatusCode.NotFound, "No resource at queries/" + string.Join("/", segments) + ".");
        }

        private static XElement PostQuery(XElement queryElement)
        {
            XElement universe = Find("universe", (string)queryElement.Attribute("dataSourceId"));
            var query = new Query { Universe = universe, Objects = new List<XElement>() };
            foreach (XElement resultObject in queryElement.Descendants().Where(e => e.Name.LocalName == "resultObject"))
            {
                string id = (string)resultObject.Attribute("id");
                XElement universeObject = universe.Elements("object").FirstOrDefault(o => (string)o.Attribute("id") == id);
                if (universeObject == null)
                {
                    throw new ServiceError(HttpStatusCode.BadRequest, "The universe has no object " + id + ".");
                }
                query.Objects.Add(universeObject);
            }
            string queryId = (s_Queries.Count + 1).ToString();
            s_Queries.Add(queryId, query);
            return new XElement("success", new XElement("message", "The resource of type \"Query\" with identifier \"" + queryId + "\" has been successfully created."),
                new XElement("id", queryId));
        }

        /// <summary>
        /// One entry a row, with one element a requested object, named after the object
        /// without spaces.
        /// </summary>
        private static XElement Flow(Query query)
        {
            string unanswered = query.Universe.Elements("prompt").Select(p => (string)p.Attribute("name"))
                .FirstOrDefault(name => !query.Answered.Contains(name));
            if (unanswered != null)
            {
                throw new ServiceError(HttpStatusCode.BadRequest, "The prompt " + unanswered + " has no answer.");
            }
            if (query.Polls <= ((int?)query.Universe.Attribute("readyAfter") ?? 0))
            {
                throw new ServiceError(HttpStatusCode.ServiceUnavailable, "The query is still running.");
            }
            List<XElement> objects = query.Universe.Elements("object").ToList();
            var feed = new XElement(Atom + "feed", new XAttribute(XNamespace.Xmlns + "d", Data),
                new XAttribute(XNamespace.Xmlns + "m", Metadata));
            int index = 0;
            foreach (XElement row in query.Universe.Elements("row"))
            {
                var properties = new XElement(Metadata + "properties", new XElement(Data + "Id", index++));
                foreach (XElement universeObject in query.Objects)
                {
                    string name = XmlConvert.EncodeLocalName(((string)universeObject.Attribute("name")).Replace(" ", ""));
                    properties.Add(new XElement(Data + name, (string)row.Elements("value").ElementAt(objects.IndexOf(universeObject))));
                }
                feed.Add(new XElement(Atom + "entry", new XElement(Atom + "content", new XAttribute("type", "application/xml"), properties)));
            }
            return feed;
        }

        private static XElement Find(string kind, string id)
        {
            XElement found = s_Platform.Elements(kind).FirstOrDefault(e => (string)e.Attribute("id") == id);
            if (found == null)
            {
                throw new ServiceError(HttpStatusCode.NotFound, "The " + kind + " " + id + " does not exist.");
            }
            return found;
        }
    }
}
