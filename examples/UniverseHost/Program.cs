// A short ODBC host for the Universe driver: it does the host's part and no more.
//
// Usage: mono UniverseHost.exe "KEY=VALUE;KEY=VALUE;..." [--prompt]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSIExt;
using Synolor.Universe;

namespace UniverseHost
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // args[0] is split on ';' with empty pieces dropped, and each piece is split at its
            // first '=' only, so "PWD=a=b" gives PWD → "a=b" and a bare "UID" gives UID → ""; keys
            // are trimmed and upper-cased, so "uid" and "UID" collide and ToDictionary throws
            // before the try below.
            Dictionary<string, object> settings = args[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0].Trim().ToUpperInvariant(), pair => (object)(pair.Length > 1 ? pair[1] : ""));
            try
            {
                IConnection connection = new UniverseDriver().CreateEnvironment().CreateConnection();
                var driverConnection = (DSIConnection)connection;
                // The returned map holds the settings not yet satisfied, each printed with its
                // status in lower case, such as "missing required setting UID" for a key whose
                // status is Required.
                Dictionary<string, ConnectionSetting> missing = driverConnection.UpdateConnectionSettings(settings);
                foreach (var setting in missing)
                {
                    Console.WriteLine("missing " + setting.Value.Status.ToString().ToLowerInvariant() + " setting " + setting.Key);
                }
                if (args.Contains("--prompt"))
                {
                    using (var parent = new Form())
                    {
                        // The Form is never shown and only lends its handle as the dialog's
                        // parent; a false result ends with exit code 1 before Connect is reached.
                        if (!driverConnection.PromptDialog(missing, settings, parent.Handle, PromptType.Prompt))
                        {
                            Console.WriteLine("login canceled");
                            return 1;
                        }
                    }
                }
                driverConnection.Connect(settings);

                var engine = (DSIExtSqlDataEngine)connection.CreateStatement().CreateDataEngine();
                var tables = new List<string>();
                string catalog, schema, table;
                IMetadataHelper helper = engine.CreateMetadataHelper();
                // After this loop, catalog holds the value of the last table listed, and that one
                // catalog is passed to every OpenTable call below.
                while (helper.GetNextTable(out catalog, out schema, out table))
                {
                    Console.WriteLine("table " + catalog + "." + table);
                    tables.Add(table);
                }
                Print(engine.MakeNewMetadataResult(MetadataSourceID.TypeInfo, new object[] { null }, "\\", "\"", false));
                foreach (string name in tables)
                {
                    Console.WriteLine("rows of " + name);
                    Print(engine.OpenTable(catalog, null, name, DSIExtTableOpenType.ReadOnly));
                }
                return 0;
            }
            catch (Exception error)
            {
                Console.WriteLine("error: " + error.Message);
                return 1;
            }
        }

        /// <summary>
        /// Prints the column labels, then one line per row while Move succeeds, fetching each cell
        /// whole with offset 0 and maxSize -1 and ignoring GetData's result; Close runs only when
        /// every row was read without an exception.
        /// </summary>
        private static void Print(IResult result)
        {
            Console.WriteLine(string.Join(" | ", result.SelectColumns.Select(column => column.Label)));
            while (result.Move())
            {
                Console.WriteLine(string.Join(" | ", result.SelectColumns.Select((column, index) =>
                {
                    object value;
                    result.GetData(index, 0, -1, out value);
                    return value;
                })));
            }
            result.Close();
        }
    }
}
