namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// A column of a result: its name, type and size, and whether it takes nulls.
    /// </summary>
    public interface IColumn
    {
        string Name { get; }

        string Label { get; }

        TypeMetadata TypeMetadata { get; }

        Nullability IsNullable { get; }

        long Size { get; }
    }

    /// <summary>
    /// A column of a table.
    /// </summary>
    public class DSIColumn : IColumn
    {
        public DSIColumn(TypeMetadata typeMetadata, string name, string tableName, string schemaName,
            string catalogName)
        {
            Utilities.NullCheck("typeMetadata", typeMetadata);
            TypeMetadata = typeMetadata;
            Name = name;
            TableName = tableName;
            SchemaName = schemaName;
            CatalogName = catalogName;
        }

        protected DSIColumn(TypeMetadata typeMetadata)
            : this(typeMetadata, null, null, null, null)
        {
        }

        public string Name { get; set; }

        private string m_Label;

        /// <summary>
        /// The name unless a label is set.
        /// </summary>
        public string Label
        {
            get { return m_Label ?? Name; }
            set { m_Label = value; }
        }

        public string TableName { get; private set; }

        public string SchemaName { get; private set; }

        public string CatalogName { get; private set; }

        public TypeMetadata TypeMetadata { get; private set; }

        public Nullability IsNullable { get; set; }

        public long Size { get; set; }
    }

    /// <summary>
    /// A column of a catalog result, tagged with the metadata it holds; IsNull marks a column
    /// that is declared but always null.
    /// </summary>
    public class DSIMetadataColumn : DSIColumn
    {
        public DSIMetadataColumn(TypeMetadata typeMetadata, MetadataSourceColumnTag tag)
            : base(typeMetadata)
        {
            Tag = tag;
        }

        public MetadataSourceColumnTag Tag { get; private set; }

        public Searchable IsSearchable { get; set; }

        public Updatable IsUpdatable { get; set; }

        public bool IsNull { get; set; }
    }
}
