using System;
using System.Collections.Generic;
using Renbevia.DotNetDSI;
using Renbevia.DotNetDSI.DataEngine;

namespace Renbevia.DotNetDSIExt
{
    /// <summary>
    /// Base of a data engine over tables: a driver lists its tables through a metadata helper and
    /// opens each as a result set.
    /// </summary>
    public abstract class DSIExtSqlDataEngine : DSIDataEngine
    {
        protected DSIExtSqlDataEngine(IStatement statement)
            : base(statement)
        {
        }

        public abstract IMetadataHelper CreateMetadataHelper();

        public abstract DSIExtResultSet OpenTable(string catalogName, string schemaName, string tableName,
            DSIExtTableOpenType openType);
    }

    /// <summary>
    /// The rows of an opened table.
    /// </summary>
    public abstract class DSIExtResultSet : IResult
    {
        public abstract string CatalogName { get; }

        public abstract string SchemaName { get; }

        public abstract string TableName { get; }

        public abstract IIndexMetadataList Indexes { get; }

        public abstract IList<IColumn> SelectColumns { get; }

        public abstract long RowCount { get; }

        public abstract bool Move();

        public abstract void BeforeFirst();

        public abstract void Close();

        public abstract bool GetData(int column, long offset, long maxSize, out object out_data);
    }

    /// <summary>
    /// A result set that moves forward only: a driver fills in the protected moves, and hosts
    /// call Move, BeforeFirst and Close.
    /// </summary>
    public abstract class DSIExtSimpleResultSet : DSIExtResultSet
    {
        protected DSIExtSimpleResultSet(ILogger log)
        {
            Utilities.NullCheck("log", log);
            Log = log;
        }

        public ILogger Log { get; private set; }

        public sealed override bool Move()
        {
            return MoveToNextRow();
        }

        public sealed override void BeforeFirst()
        {
            MoveToBeforeFirstRow();
        }

        public sealed override void Close()
        {
            DoCloseCursor();
        }

        protected abstract void DoCloseCursor();

        protected abstract void MoveToBeforeFirstRow();

        protected abstract bool MoveToNextRow();
    }

    /// <summary>
    /// The index list of a table that has no indexes.
    /// </summary>
    public class DSIExtIndexMetadataList : IIndexMetadataList
    {
        public IIndexMetadata IndexMetadata(int index)
        {
            throw new ArgumentOutOfRangeException("index");
        }

        public IIndexMetadata IndexMetadata(string indexName)
        {
            return null;
        }

        public int Count
        {
            get { return 0; }
        }
    }
}
