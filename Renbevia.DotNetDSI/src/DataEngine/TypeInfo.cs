namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// One row of a driver's type list, typed as the type-info columns: SMALLINT values are
    /// shorts, INTEGER values ints, and a null value means the column does not apply.
    /// </summary>
    public class TypeInfo
    {
        /// <summary>
        /// A searchable, nullable type; its verbose type and datetime or interval code follow from
        /// the concise type.
        /// </summary>
        public static TypeInfo CreateTypeInfo(SqlType dataType, string typeName, int columnSize)
        {
            TypeInfo typeInfo = new TypeInfo();
            typeInfo.DataType = dataType;
            typeInfo.TypeName = typeName;
            typeInfo.ColumnSize = columnSize;
            typeInfo.Nullable = Nullability.Nullable;
            typeInfo.Searchable = Searchable.Full;
            typeInfo.SqlDataType = TypeUtilities.GetVerboseTypeFromConciseType(dataType);
            if (typeInfo.SqlDataType != dataType)
            {
                typeInfo.SqlDatetimeSub = TypeUtilities.GetIntervalCodeFromConciseType(dataType);
            }
            return typeInfo;
        }

        public string TypeName { get; set; }
        public SqlType DataType { get; set; }
        public int ColumnSize { get; set; }
        public string LiteralPrefix { get; set; }
        public string LiteralSuffix { get; set; }
        public string CreateParams { get; set; }
        public Nullability Nullable { get; set; }
        public bool CaseSensitive { get; set; }
        public Searchable Searchable { get; set; }
        public bool UnsignedAttr { get; set; }
        public short FixedPrecScale { get; set; }
        public bool AutoUnique { get; set; }
        public short? MinScale { get; set; }
        public short? MaxScale { get; set; }
        public SqlType SqlDataType { get; set; }
        public short? SqlDatetimeSub { get; set; }
        public int? NumPrecRadix { get; set; }
        public short? IntervalPrecision { get; set; }
    }
}
