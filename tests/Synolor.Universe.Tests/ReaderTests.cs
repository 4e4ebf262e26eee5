/*
 * Reads tables end to end through the local BiPlatform process that BiPlatformServer starts and
 * shares with every test in the class. Open writes a query XML file into a folder named after a
 * fresh DSN and opens the table through a new engine; the reads during Move then log on, create
 * and answer the query, poll for data and log off, and the tests compare the requests the process
 * printed. Other tests call UniverseTable, UniverseReader, UniverseTableRow and UniverseAuth
 * directly for number parsing, unreachable servers and folder names. Dispose deletes the query
 * folder each test created.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSIExt;
using Xunit;

namespace Synolor.Universe.Tests
{
    /// <summary>
    /// Reads tables through the BI platform stand-in. The requests the stand-in sees are checked
    /// in order, so these tests do not run beside each other.
    /// </summary>
    public class ReaderTests : IClassFixture<BiPlatformServer>, IDisposable
    {
        /// <summary>
        /// Result objects in the query file; their names become the upper-case column names and
        /// their datatypes pick the SQL types.
        /// </summary>
        private const string Objects = @"<resultObjects>
    <resultObject simpleName='Order Date' uniqueName='Order Date' datatype='DateTime' id='DS0.DO1' path='Orders|folder\Order Date|dimension' />
    <resultObject simpleName='Revenue' uniqueName='Revenue' datatype='Numeric' id='DS0.DO2' path='Orders|folder\Revenue|measure' />
    <resultObject simpleName='Store Name' uniqueName='Store Name' datatype='String' id='DS0.DO3' path='Stores|folder\Store Name|dimension' />
  </resultObjects>";
        /// <summary>
        /// Answers the universe's only prompt; tests pass an empty string instead to leave it
        /// unanswered.
        /// </summary>
        private const string Answer = "<parameterPart><parameters><parameter><name>Year &amp; Quarter</name><answer><value>2024</value></answer></parameter></parameters></parameterPart>";

        private readonly BiPlatformServer m_Server;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own query folder.
        /// </summary>
        private readonly string m_Dsn = "Test" + Guid.NewGuid().ToString("N");

        public ReaderTests(BiPlatformServer server)
        {
            m_Server = server;
            // Drops requests left over from earlier tests so the lists checked here hold only this
            // test's calls.
            m_Server.TakeRequests();
        }

        private string QueryFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + "/Synolor Data//Synolor Data - SAP Business Objects Universe ODBC (x64)/Queries/" + m_Dsn;
            }
        }

        /// <summary>
        /// Each named table maps to the query name q, and MaxRetries of 2 limits how often a data
        /// request that answers 503 is repeated.
        /// </summary>
        private Settings Settings(string user, string password, string authType, params string[] tables)
        {
            return new Settings
            {
                Tables = tables.ToDictionary(table => table, table => "q"),
                Username = user, Password = password, AuthType = authType, DSN = m_Dsn,
                CMC = "127.0.0.1", Port = m_Server.Port.ToString(), URL = "biprws", MaxRetries = "2", RetrySeconds = "0"
            };
        }

        private DSIExtResultSet Open(Settings settings, string table, string universe, string extra)
        {
            Directory.CreateDirectory(QueryFolder);
            // The query file is named after the table, and extra is placed after the result
            // objects to add a prompt answer.
            File.WriteAllText(QueryFolder + "/" + table + ".xml", "<query><dataSourceType>unx</dataSourceType><dataSourceId>"
                + universe + "</dataSourceId>" + Objects + extra + "</query>");
            // The table is opened read-only in the catalog the metadata test expects.
            return DriverTests.NewEngine(settings).OpenTable("SYNOLOR", null, table, DSIExtTableOpenType.ReadOnly);
        }

        public void Dispose()
        {
            if (Directory.Exists(QueryFolder))
            {
                Directory.Delete(QueryFolder, true);
            }
        }

        private static object Cell(IResult result, int column)
        {
            object value;
            result.GetData(column, 0, -1, out value);
            return value;
        }

        [Fact]
        public void ATableIsReadThroughTheServiceAndTyped()
        {
            // This data sign-in uses the LDAP user and LDAP auth type; universe 5001 becomes ready
            // after one try.
            DSIExtResultSet sales = Open(Settings("bob", "ldap-pass", "LDAP", "Sales"), "Sales", "5001", Answer);
            Assert.Equal(new[] { "ORDER DATE", "REVENUE", "STORE NAME" }, sales.SelectColumns.Select(c => c.Name));
            Assert.Equal(new[] { SqlType.Type_Timestamp, SqlType.Double, SqlType.VarChar }, sales.SelectColumns.Select(c => c.TypeMetadata.Type).ToArray());
            Assert.Equal(255, sales.SelectColumns[2].Size);

            Assert.True(sales.Move());
            // The date string comes back as a DateTime and the number as a double.
            Assert.Equal(new object[] { new DateTime(2024, 1, 5, 9, 30, 0), 1250.5, "Paris" }, Enumerable.Range(0, 3).Select(c => Cell(sales, c)));
            object piece;
            // Offset 1 and length 3 of Paris give ari, and true says more data remains.
            Assert.True(sales.GetData(2, 1, 3, out piece));
            Assert.Equal("ari", piece);
            // From offset 3 only two characters are left, so the piece is is and the return is
            // false.
            Assert.False(sales.GetData(2, 3, 5, out piece));
            Assert.Equal("is", piece);
            Assert.True(sales.Move());
            // In the second row an empty date reads as null while an empty number reads as 0.0.
            Assert.Equal(new object[] { null, 0.0, "Lyon" }, Enumerable.Range(0, 3).Select(c => Cell(sales, c)));
            Assert.False(sales.Move());

            sales.BeforeFirst();
            Assert.True(sales.Move());
            Assert.Equal("Paris", Cell(sales, 2));

            // readyAfter of 1 makes the first data request answer 503 and the second 200; query
            // ids are cut out of both lists so any id matches.
            Assert.Equal(new[]
            {
                "POST /biprws/logon/long 200", "POST /biprws/sl/v1/queries 200", "PUT /biprws/sl/v1/queries/1/parameters 200",
                "GET /biprws/sl/v1/queries/1/data.svc 503", "GET /biprws/sl/v1/queries/1/data.svc 200",
                "GET /biprws/sl/v1/queries/1/data.svc/Flows0 200", "POST /biprws/logoff 200"
            }.Select(line => line.Replace("/1/", "/")), m_Server.TakeRequests().Select(line => System.Text.RegularExpressions.Regex.Replace(line, "/[0-9]+/", "/")));
        }

        private static string ErrorOnFirstMove(DSIExtResultSet table)
        {
            return Assert.Throws<DSIException>(() => table.Move()).Message;
        }

        [Fact]
        public void ServiceErrorsReachTheCallerWithTheirMessage()
        {
            Assert.Contains("Enter a valid user name and password for secEnterprise.",
                ErrorOnFirstMove(Open(Settings("alice", "wrong", "Enterprise", "Sales"), "Sales", "5001", Answer)));
            Assert.Contains("The universe 9999 does not exist.",
                ErrorOnFirstMove(Open(Settings("alice", "secret", "Enterprise", "Sales"), "Sales", "9999", Answer)));
            Assert.Contains("Exception during query(): The prompt Year & Quarter has no answer.",
                ErrorOnFirstMove(Open(Settings("alice", "secret", "Enterprise", "Sales"), "Sales", "5001", "")));
            Assert.Contains("The universe has no prompt Month.", ErrorOnFirstMove(Open(Settings("alice", "secret", "Enterprise", "Sales"), "Sales", "5001",
                Answer.Replace("</parameters>", "<parameter><name>Month</name><answer><value>1</value></answer></parameter></parameters>"))));
            // A table with no query file fails on its first Move.
            Assert.Throws<DSIException>(() => DriverTests.NewEngine(Settings("alice", "secret", "Enterprise", "Sales"))
                .OpenTable("SYNOLOR", null, "Missing", DSIExtTableOpenType.ReadOnly).Move());

            // A query that gets no answer at all fails too.
            Settings unreachable = Settings("alice", "secret", "Enterprise");
            // Nothing listens on a freshly probed free port, so every request gets no answer.
            unreachable.Port = BiPlatformServer.FreePort().ToString();
            // The returned table is unused; the call only writes the query file that the reader
            // below opens.
            Open(Settings("alice", "secret", "Enterprise", "Sales"), "Sales", "5001", "");
            var table = new UniverseTable(new TraceLogger("test"), unreachable, "Sales", DSIExtTableOpenType.ReadOnly);
            var reader = new UniverseReader(new TraceLogger("test"), table, QueryFolder + "/Sales.xml", unreachable);
            Assert.Throws<DSIException>(() => reader.query());
        }

        [Fact]
        public void NumbersKeepTheTypeOfTheirColumnInAnyCulture()
        {
            var table = new UniverseTable(new TraceLogger("test"), Settings("alice", "secret", "Enterprise"), "Counts", DSIExtTableOpenType.ReadOnly);
            table.AddColumnDatatype("Visits", 0L);
            // The sample value passed per column sets its type: long, int or double.
            table.AddColumnDatatype("Stores", 0);
            table.AddColumnDatatype("Revenue", 0.0);
            var row = new UniverseTableRow(new TraceLogger("test"), table);
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as decimal separator, so the 1250.5 check shows the
            // parse does not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                // 5000000000 is past the int range, which is why this column is long.
                row.AddColumnRecord("Visits", "5000000000");
                row.AddColumnRecord("Stores", "");
                row.AddColumnRecord("Revenue", "1250.5");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Func<string, object> cell = name =>
            {
                object value;
                row.GetColumnData(name, out value);
                return value;
            };
            Assert.Equal(5000000000L, cell("Visits"));
            // An empty string in an int column reads back as 0.
            Assert.Equal(0, cell("Stores"));
            Assert.Equal(1250.5, cell("Revenue"));
        }

        [Fact]
        public void AFlowThatNeverGetsReadyEndsInABadStatus()
        {
            DSIExtResultSet staff = Open(Settings("alice", "secret", "Enterprise", "Staff"), "Staff", "5002", "");
            Assert.Contains("Bad status code in query.", ErrorOnFirstMove(staff));
            // One first request plus two retries, all answering 503, before the reader gives up.
            Assert.Equal(3, m_Server.TakeRequests().Count(line => line.EndsWith("data.svc 503")));
        }

        [Fact]
        public void FolderNamesComeFromTheInfostore()
        {
            var auth = new UniverseAuth(new TraceLogger("test"), Settings("alice", "secret", "Enterprise"));
            auth.logon();
            // FolderInfo reads the server and token from static Globals, so they are set from this
            // logon first.
            Globals.cmc = "127.0.0.1";
            Globals.port = m_Server.Port.ToString();
            Globals.birpwsUrl = "biprws";
            Globals.token = auth.token;
            Assert.Equal("Sales reports", FolderInfo.getFolderName("6001"));
            // A folder id the infostore does not have gives an empty string.
            Assert.Equal("", FolderInfo.getFolderName("6002"));
            auth.logoff();
        }

        [Fact]
        public void TheHostExampleStopsAtTheLicenceCheck()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UniverseHost.exe");
            // The whole connection string is one quoted argument; LICENSE=none is meant to fail
            // the licence check.
            var host = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"TABLENAMES=Sales;QUERIES=q;UID=alice;PWD=secret;DSN="
                + m_Dsn + ";CMC=127.0.0.1;PRT=" + m_Server.Port + ";URL=biprws;AUTH_TYPE=Enterprise;LICENSE=none;RETRIES=1;RSECS=0\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            // The host exits with code 1 and writes the driver's error message to standard output.
            Assert.Equal(1, host.ExitCode);
            Assert.Contains("error: [Synolor][Universe ODBC] ERR001: The license is invalid.", output);
        }
    }
}
