/*
 * Tests the Universe driver without a server: its driver and connection properties and their
 * reset, which connection settings it reports as missing, how Connect rejects bad licences, and
 * the catalog data its engine returns for tables and type info. It also checks that
 * CryptographyManager decrypts what it encrypts. NewConnection, Request and NewEngine are shared
 * helpers that DialogTests and ReaderTests call as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Synolor.Extra;
using Xunit;

namespace Synolor.Universe.Tests
{
    public class DriverTests
    {
        internal static UniverseConnection NewConnection()
        {
            // The environment and connection are created through the driver as a host would, then
            // cast to the concrete types the tests need.
            return (UniverseConnection)new UniverseDriver().CreateEnvironment().CreateConnection();
        }

        /// <summary>
        /// A complete set of the twelve required settings, with only the licence varying, so
        /// Connect runs up to the licence check.
        /// </summary>
        internal static Dictionary<string, object> Request(string license)
        {
            return new Dictionary<string, object>
            {
                { "TABLENAMES", "Sales,Staff" }, { "QUERIES", "q1,q2" }, { "UID", "alice" }, { "PWD", "secret" },
                { "DSN", "Universe" }, { "CMC", "127.0.0.1" }, { "PRT", "6405" }, { "URL", "biprws" },
                { "AUTH_TYPE", "Enterprise" }, { "LICENSE", license }, { "RETRIES", "1" }, { "RSECS", "0" }
            };
        }

        internal static UniverseDataEngine NewEngine(Settings settings)
        {
            // The statement passes the given settings to the engine, so no connect is needed to
            // read metadata.
            return (UniverseDataEngine)new UniverseStatement(NewConnection(), settings).CreateDataEngine();
        }

        [Fact]
        public void TheDriverSetsItsPropertiesAndAResetSetsThemAgain()
        {
            var driver = new UniverseDriver();
            Assert.Equal("Synolor Universe DSII", driver.GetProperty(DriverPropertyKey.DriverName));
            Assert.Equal("Synolor", driver.GetProperty(DriverPropertyKey.VendorName));

            UniverseConnection connection = NewConnection();
            Assert.Equal("SYNOLOR", connection.GetProperty(ConnectionPropertyKey.DbmsName));
            Assert.Equal(true, connection.GetProperty(ConnectionPropertyKey.ReadOnly));
            Assert.Equal(false, connection.GetProperty(ConnectionPropertyKey.SchemaSupport));

            connection.SetProperty(ConnectionPropertyKey.DbmsName, "OTHER");
            // Reset restores the default properties, undoing the earlier SetProperty.
            connection.Reset();
            Assert.Equal("SYNOLOR", connection.GetProperty(ConnectionPropertyKey.DbmsName));
            Assert.Equal(true, connection.GetProperty(ConnectionPropertyKey.ReadOnly));
        }

        [Fact]
        public void UpdateConnectionSettingsReportsWhatIsMissing()
        {
            var missing = NewConnection().UpdateConnectionSettings(new Dictionary<string, object>());
            // Required keys come back in this order; with DEFAULTMAXCOLUMNSIZE as the single
            // optional one, the 12 required make the total of 13.
            Assert.Equal(new[] { "TABLENAMES", "QUERIES", "UID", "PWD", "DSN", "CMC", "PRT", "URL", "AUTH_TYPE", "LICENSE", "RETRIES", "RSECS" },
                missing.Where(pair => pair.Value.IsRequired()).Select(pair => pair.Key));
            Assert.True(missing["DEFAULTMAXCOLUMNSIZE"].IsOptional());
            Assert.Equal(13, missing.Count);

            var request = Request("x");
            request["DEFAULTMAXCOLUMNSIZE"] = "100";
            // Once every key is given, optional one included, nothing is reported missing.
            Assert.Empty(NewConnection().UpdateConnectionSettings(request));
        }

        [Theory]
        [InlineData("short", "ERR001")]
        [InlineData("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx", "ERR002")]
        [InlineData("xxxx0xxx1xxxx0x1xxxxxx0xxxxx0xxx", "ERR003")]
        public void ConnectRefusesLicencesThatAreNotValid(string license, string reason)
        {
            // Each licence fails a different check, and the error code follows a fixed bracketed
            // prefix.
            DSIException error = Assert.Throws<DSIException>(() => NewConnection().Connect(Request(license)));
            Assert.StartsWith("[Synolor][Universe ODBC] " + reason + ":", error.Message);
        }

        [Fact]
        public void AQueriesListShorterThanTheTablesStillReachesTheLicenceCheck()
        {
            var request = Request("short");
            // One query name for two tables does not stop Connect before the licence check, so the
            // short licence still gives ERR001.
            request["QUERIES"] = "q1";
            DSIException error = Assert.Throws<DSIException>(() => NewConnection().Connect(request));
            Assert.StartsWith("[Synolor][Universe ODBC] ERR001:", error.Message);
        }

        [Fact]
        public void TheMetadataHelperListsEachTableInTheSynolorCatalog()
        {
            var settings = new Settings { Tables = new Dictionary<string, string> { { "Sales", "q1" }, { "Staff", "q2" } } };
            var helper = NewEngine(settings).CreateMetadataHelper();
            var tables = new List<string>();
            string catalog, schema, table;
            // GetNextTable returns false after the last table, ending the loop, and reports every
            // table under the same catalog.
            while (helper.GetNextTable(out catalog, out schema, out table))
            {
                Assert.Equal("SYNOLOR", catalog);
                tables.Add(table);
            }
            Assert.Equal(new[] { "Sales", "Staff" }, tables);
        }

        private static List<object[]> TypeRows(params object[] filterValues)
        {
            // Builds the type-info result with the given filter values and reads every column of
            // every row; offset 0 and length -1 fetch the whole value.
            IResult result = NewEngine(new Settings()).MakeNewMetadataResult(MetadataSourceID.TypeInfo, filterValues, "\\", "\"", false);
            Assert.Equal("TYPE_NAME", result.SelectColumns[0].Label);
            var rows = new List<object[]>();
            while (result.Move())
            {
                rows.Add(Enumerable.Range(0, result.SelectColumns.Count).Select(column =>
                {
                    object value;
                    result.GetData(column, 0, -1, out value);
                    return value;
                }).ToArray());
            }
            return rows;
        }

        [Fact]
        public void TypeInfoListsTheTwentyTypesAndFiltersByDataType()
        {
            var rows = TypeRows(new object[] { null });
            // A single null filter means no data-type filter, so every supported type is listed.
            Assert.Equal(20, rows.Count);
            // TYPE_NAME, DATA_TYPE, COLUMN_SIZE, LITERAL_PREFIX, LITERAL_SUFFIX, CREATE_PARAMS, NULLABLE, CASE_SENSITIVE, SEARCHABLE
            Assert.Equal(new object[] { "VARCHAR", (short)12, 510, "'", "'", "MAX LENGTH", (short)1, (short)1, (short)3 }, rows[1].Take(9));
            Assert.Equal(new object[] { "TYPE_TIMESTAMP", (short)93 }, rows[14].Take(2));
            // SQL_DATA_TYPE and SQL_DATETIME_SUB
            Assert.Equal(new object[] { (short)9, (short)3 }, rows[14].Skip(15).Take(2));
            // Column 8 is SEARCHABLE, which is 0 for the fourth type.
            Assert.Equal((short)0, rows[3][8]);

            var integer = TypeRows((short)SqlType.Integer).Single();
            Assert.Equal(new object[] { "INTEGER", (short)4, 10 }, integer.Take(3));
            // Column 17 is NUM_PREC_RADIX, which is 10 for a decimal-based type.
            Assert.Equal(10, integer[17]);

            // A rewind starts again at the first type.
            IResult rewound = NewEngine(new Settings()).MakeNewMetadataResult(MetadataSourceID.TypeInfo, new object[] { null }, "\\", "\"", false);
            rewound.Move();
            // BeforeFirst puts the cursor back before the first row, so the next Move lands on
            // CHAR again.
            rewound.BeforeFirst();
            rewound.Move();
            object name;
            rewound.GetData(0, 0, -1, out name);
            Assert.Equal("CHAR", name);

            // The driver has no source for other catalog functions: their layout with no rows.
            IResult tables = NewEngine(new Settings()).MakeNewMetadataResult(MetadataSourceID.Tables, new object[4], "\\", "\"", false);
            // The table-list result still has its five columns, and Move returns false at once.
            Assert.Equal(5, tables.SelectColumns.Count);
            Assert.False(tables.Move());
        }

        [Fact]
        public void EncryptedTextDecryptsBack()
        {
            string encrypted = CryptographyManager.Encrypt("user=alice;pwd=s3cret");
            // The ciphertext differs from the text, and Decrypt brings back the exact original.
            Assert.NotEqual("user=alice;pwd=s3cret", encrypted);
            Assert.Equal("user=alice;pwd=s3cret", CryptographyManager.Decrypt(encrypted));
        }
    }
}
