/*
 * Checks the catalog metadata layer: the column layouts DSIMetadataColumnFactory builds for each
 * metadata source, the tag lists of MetadataColumnTagFactory, and the filters and restrictions
 * DSIMetadataFilterFactory derives from catalog call arguments. A private Host acts as
 * environment, connection and statement at once, so a layout can be built from just a data access
 * API number, a version and a fixed table name length. The Labels and Filters helpers keep each
 * assertion to one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;
using Xunit;

namespace Renbevia.DotNetDSI.Tests
{
    public class CatalogTests
    {
        /// <summary>
        /// Host is its own Environment and Connection, and its Create methods throw, so a test that
        /// reaches them fails.
        /// </summary>
        private class Host : IEnvironment, IConnection, IStatement
        {
            private readonly int m_Api;
            private readonly int m_Version;

            public Host(int api, int version)
            {
                m_Api = api;
                m_Version = version;
            }

            public object GetProperty(EnvironmentPropertyKey key)
            {
                // Any key other than the data access API gets the version, so Host(0, 3) answers 3
                // for every other environment property.
                return key == EnvironmentPropertyKey.DSI_ENV_DATA_ACCESS_API ? m_Api : m_Version;
            }

            public object GetProperty(ConnectionPropertyKey key)
            {
                // Only the maximum table name length is set; every other connection property reads
                // as 0.
                return key == ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN ? (ushort)64 : (ushort)0;
            }

            public IEnvironment Environment { get { return this; } }
            public ILogger Log { get { return null; } }
            public IConnection Connection { get { return this; } }
            public IConnection CreateConnection() { throw new NotSupportedException(); }
            public IStatement CreateStatement() { throw new NotSupportedException(); }
            public IDataEngine CreateDataEngine() { throw new NotSupportedException(); }
        }

        private static IList<string> Labels(int api, int version, MetadataSourceID id)
        {
            return DSIMetadataColumnFactory.CreateMetadataColumns(new Host(api, version), id).Select(c => c.Label).ToList();
        }

        [Fact]
        public void LayoutsFollowTheApiAndTheConnectionsNameLengths()
        {
            Assert.Equal(new[] { "TABLE_QUALIFIER", "TABLE_OWNER", "TABLE_NAME", "TABLE_TYPE", "REMARKS" }, Labels(0, 2, MetadataSourceID.Tables));
            Assert.Equal(new[] { "TABLE_CAT", "TABLE_SCHEM", "TABLE_NAME", "TABLE_TYPE", "REMARKS" }, Labels(0, 3, MetadataSourceID.Tables));
            Assert.Equal(new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE", "DESCRIPTION" }, Labels(3, 3, MetadataSourceID.Tables));
            Assert.Contains("PRECISION", Labels(0, 2, MetadataSourceID.TypeInfo));
            Assert.Contains("COLUMN_SIZE", Labels(0, 3, MetadataSourceID.TypeInfo));

            var tables = DSIMetadataColumnFactory.CreateMetadataColumns(new Host(0, 3), MetadataSourceID.Tables);
            // With Host's length of 64, TABLE_NAME takes 64 while the first column keeps 1024.
            Assert.Equal(1024, tables[0].Size);
            Assert.Equal(64, tables[2].Size);
            var schemas = DSIMetadataColumnFactory.CreateMetadataColumns(new Host(0, 3), MetadataSourceID.SchemaOnly);
            // Only the second column of the schema layout is expected not to be nullable.
            Assert.Equal(new[] { true, false, true, true, true }, schemas.Select(c => c.IsNull));

            Assert.Equal(MetadataSourceColumnTag.DATA_TYPE_NAME, MetadataColumnTagFactory.GetSourceTags(MetadataSourceID.TypeInfo)[0]);
            Assert.Equal(MetadataSourceColumnTag.SCOPE, MetadataColumnTagFactory.GetSourceTags(MetadataSourceID.SpecialColumns)[0]);
            Assert.Throws<ArgumentOutOfRangeException>(() => MetadataColumnTagFactory.GetSourceTags(MetadataSourceID.UdtJdbc));
            // An undefined source ID fails with a DSIException carrying this exact message, while
            // a null host fails with ArgumentNullException instead.
            DSIException error = Assert.Throws<DSIException>(() => DSIMetadataColumnFactory.CreateMetadataColumns(new Host(0, 3), (MetadataSourceID)99));
            Assert.Equal("Invalid metadata source ID.", error.Message);
            Assert.Throws<ArgumentNullException>(() => DSIMetadataColumnFactory.CreateMetadataColumns(null, MetadataSourceID.Tables));

            // The procedure-columns tags follow the layout's columns in order, COLUMN_TYPE among them.
            var procedureTags = MetadataColumnTagFactory.GetSourceTags(MetadataSourceID.ProcedureColumns);
            Assert.Equal(DSIMetadataColumnFactory.CreateMetadataColumns(new Host(0, 3), MetadataSourceID.ProcedureColumns)
                .Select(c => c.Tag).Take(procedureTags.Count), procedureTags);
        }

        private static IList<IFilter> Filters(MetadataSourceID id, out IDictionary<MetadataSourceColumnTag, string> restrictions, params object[] values)
        {
            IList<IFilter> filters;
            // Passes backslash as the escape and double quote as the identifier quote, with the
            // final flag false; IdentifiersDropTheirQuotesAndIgnoreCase makes the same call with
            // it true.
            new DSIMetadataFilterFactory(true).CreateFilters(id, values, "\\", "\"", false, out filters, out restrictions);
            return filters;
        }

        [Fact]
        public void TablesFilterByPatternAndTypeList()
        {
            IDictionary<MetadataSourceColumnTag, string> restrictions;
            // The C# literal "ORD\\_%" is ORD\_%, so the underscore is escaped and must match
            // itself, while % still matches any run of characters.
            var filters = Filters(MetadataSourceID.Tables, out restrictions, "", "S%", "ORD\\_%", "'TABLE', VIEW");

            IFilter catalog = filters[0], schema = filters[1], table = filters[2], types = filters[3];
            // The empty catalog argument accepts a null catalog and rejects a named one.
            Assert.True(catalog.Filter(null));
            Assert.False(catalog.Filter("SYNOLOR"));
            Assert.True(schema.Filter("SALES"));
            Assert.False(schema.Filter("HR"));
            Assert.True(table.Filter("ORD_2024"));
            // ORDX2024 fails because the escaped underscore matches only an underscore, not any
            // single character.
            Assert.False(table.Filter("ORDX2024"));
            // The type list mixes a quoted and an unquoted entry and both are accepted; a type not
            // listed, such as SYSTEM TABLE, is rejected.
            Assert.True(types.Filter("VIEW"));
            Assert.False(types.Filter("SYSTEM TABLE"));

            // Patterns are matched here, so only the literal catalog is passed on.
            Assert.Equal(new[] { MetadataSourceColumnTag.CATALOG_NAME }, restrictions.Keys);

            // Pseudo columns take the table name pattern third.
            IFilter pseudoTable = Filters(MetadataSourceID.PseudoColumnsJdbc41, out restrictions, "", "%", "ORD%", "%")[2];
            Assert.Equal(MetadataSourceColumnTag.TABLE_NAME, pseudoTable.Column);
            Assert.True(pseudoTable.Filter("ORDERS"));
        }

        [Fact]
        public void IdentifiersDropTheirQuotesAndIgnoreCase()
        {
            IDictionary<MetadataSourceColumnTag, string> restrictions;
            IList<IFilter> filters;
            // The same call as Filters, but with the final flag true, which is what the quote and
            // case expectations below depend on.
            new DSIMetadataFilterFactory(true).CreateFilters(MetadataSourceID.Columns,
                new object[] { null, null, "x\"My_Table\"y", "%" }, "\\", "\"", true, out filters, out restrictions);

            // Inside quotes the underscore is literal and case is ignored: my_table matches
            // My_Table, myXtable does not.
            Assert.True(filters[2].Filter("my_table"));
            Assert.False(filters[2].Filter("myXtable"));
            // Under this flag the column pattern % is expected to reject ANY.
            Assert.False(filters[3].Filter("ANY"));
            // The restriction keeps the argument exactly as given, quotes and the surrounding x
            // and y included.
            Assert.Equal("x\"My_Table\"y", restrictions[MetadataSourceColumnTag.TABLE_NAME]);
        }

        [Fact]
        public void TypeInfoFiltersOnANonZeroDataTypeOnly()
        {
            IDictionary<MetadataSourceColumnTag, string> restrictions;
            // SqlType.Integer is passed as a short; the restriction asserted below records it as
            // the text 4.
            var filters = Filters(MetadataSourceID.TypeInfo, out restrictions, (short)SqlType.Integer);
            Assert.True(filters.Single().Filter((short)4));
            Assert.False(filters.Single().Filter((short)5));
            Assert.Equal("4", restrictions[MetadataSourceColumnTag.DATA_TYPE]);

            // A data type of 0 yields no filter at all, rather than one that matches 0.
            Assert.Empty(Filters(MetadataSourceID.TypeInfo, out restrictions, (short)0));
            // An undefined source ID fails with a DSIException even when no arguments are passed.
            Assert.Throws<DSIException>(() => Filters((MetadataSourceID)99, out restrictions));
        }
    }
}
