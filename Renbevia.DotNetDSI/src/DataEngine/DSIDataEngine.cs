using System.Collections.Generic;
using System.Linq;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Base of a driver's data engine. Hosts call MakeNewMetadataResult for a catalog function;
    /// the driver serves the rows through MakeNewMetadataSource.
    /// </summary>
    public abstract class DSIDataEngine : IDataEngine
    {
        protected DSIDataEngine(IStatement statement)
        {
            Utilities.NullCheck("statement", statement);
            Statement = statement;
        }

        public IStatement Statement { get; private set; }

        public ILogger Log
        {
            get { return Statement.Connection.Log; }
        }

        /// <summary>
        /// Makes the driver's source for a catalog function, or null when it has no rows for it.
        /// </summary>
        public abstract IMetadataSource MakeNewMetadataSource(MetadataSourceID metadataID,
            IDictionary<MetadataSourceColumnTag, string> restrictions,
            string escapeChar, string identifierQuoteChar, bool filterAsIdentifier);

        /// <summary>
        /// Runs a catalog function: the filter values, in the order the function takes them,
        /// become filters and restrictions; the driver's source gives the rows that pass every
        /// filter, in the columns of the function's layout.
        /// </summary>
        public IResult MakeNewMetadataResult(MetadataSourceID metadataID, IList<object> filterValues,
            string escapeChar, string identifierQuoteChar, bool filterAsIdentifier)
        {
            IList<IFilter> filters;
            IDictionary<MetadataSourceColumnTag, string> restrictions;
            new DSIMetadataFilterFactory(true).CreateFilters(metadataID, filterValues, escapeChar,
                identifierQuoteChar, filterAsIdentifier, out filters, out restrictions,
                Statement.Connection.Environment);
            IList<DSIMetadataColumn> columns = DSIMetadataColumnFactory.CreateMetadataColumns(Statement, metadataID);
            IMetadataSource source = MakeNewMetadataSource(metadataID, restrictions, escapeChar,
                identifierQuoteChar, filterAsIdentifier);
            return new DSIMetadataResult(columns, MetadataColumnTagFactory.GetSourceTags(metadataID), filters, source);
        }

        private class DSIMetadataResult : IResult
        {
            private readonly IList<DSIMetadataColumn> m_Columns;
            private readonly IList<IColumn> m_SelectColumns;
            private readonly IList<MetadataSourceColumnTag> m_Tags;
            private readonly IList<IFilter> m_Filters;
            private readonly IMetadataSource m_Source;

            public DSIMetadataResult(IList<DSIMetadataColumn> columns, IList<MetadataSourceColumnTag> tags,
                IList<IFilter> filters, IMetadataSource source)
            {
                m_Columns = columns;
                m_SelectColumns = columns.Cast<IColumn>().ToList();
                m_Tags = tags;
                m_Filters = filters;
                m_Source = source;
            }

            public IList<IColumn> SelectColumns
            {
                get { return m_SelectColumns; }
            }

            public long RowCount
            {
                get { return -1; }
            }

            public bool Move()
            {
                if (m_Source == null)
                {
                    return false;
                }
                while (m_Source.MoveToNextRow())
                {
                    if (m_Filters.All(filter => filter.Filter(Read(filter.Column))))
                    {
                        return true;
                    }
                }
                return false;
            }

            public void BeforeFirst()
            {
                if (m_Source != null)
                {
                    m_Source.MoveToBeforeFirstRow();
                }
            }

            public void Close()
            {
                if (m_Source != null)
                {
                    m_Source.CloseCursor();
                }
            }

            /// <summary>
            /// A column the source has no tag for, or that the layout declares always null, is
            /// null.
            /// </summary>
            public bool GetData(int column, long offset, long maxSize, out object out_data)
            {
                DSIMetadataColumn metadataColumn = m_Columns[column];
                out_data = null;
                if (metadataColumn.IsNull || !m_Tags.Contains(metadataColumn.Tag))
                {
                    return false;
                }
                return m_Source.GetMetadata(metadataColumn.Tag, offset, maxSize, out out_data);
            }

            private object Read(MetadataSourceColumnTag tag)
            {
                object data;
                m_Source.GetMetadata(tag, 0, -1, out data);
                return data;
            }
        }
    }
}
