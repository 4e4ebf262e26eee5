/*
 * Enumerations used by the catalog-function code. MetadataSourceID selects the catalog function a
 * host runs. MetadataSourceColumnTag keys the filters and restrictions built from the host's
 * filter values, and also the fields a metadata source returns. The remaining enums give column
 * attributes and parameter kinds. DSIMetadataResult matches result columns to source data by tag,
 * so a tag's identity, not its position, links a column to its value.
 */
namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// The catalog functions a metadata source can serve.
    /// </summary>
    public enum MetadataSourceID
    {
        /// <summary>
        /// No member has an explicit value, so members are numbered from 0 in declaration order
        /// (CatalogOnly is 0, UdtJdbc is 21), and inserting or reordering members renumbers every
        /// member after the change.
        /// </summary>
        CatalogOnly,
        CatalogSchemaOnly,
        ColumnPrivileges,
        Columns,
        ForeignKeys,
        PrimaryKeys,
        ProcedureColumns,
        Procedures,
        SchemaOnly,
        SpecialColumns,
        Statistics,
        TablePrivileges,
        Tables,
        TableTypeOnly,
        TypeInfo,
        FunctionsJdbc4,
        FunctionColumnsJdbc4,
        PseudoColumnsJdbc41,
        AttributesJdbc,
        SupertablesJdbc,
        SupertypesJdbc,
        UdtJdbc
    }

    /// <summary>
    /// Tags naming the columns of the catalog result sets, and the restrictions passed to a
    /// metadata source.
    /// </summary>
    public enum MetadataSourceColumnTag
    {
        DATA_TYPE = 15,
        DATA_TYPE_NAME = 16,
        COLUMN_SIZE = 17,
        NUM_PREC_RADIX = 20,
        NULLABLE = 21,
        SQL_DATA_TYPE = 23,
        SQL_DATETIME_SUB = 24,
        LITERAL_PREFIX = 53,
        LITERAL_SUFFIX = 54,
        CREATE_PARAM = 55,
        CASE_SENSITIVE = 56,
        SEARCHABLE = 57,
        UNSIGNED_ATTRIBUTE = 58,
        FIXED_PREC_SCALE = 59,
        AUTO_UNIQUE = 60,
        LOCAL_TYPE_NAME = 61,
        MINIMUM_SCALE = 62,
        MAXIMUM_SCALE = 63,
        INTERVAL_PRECISION = 64,
        USER_DATA_TYPE = 72,
        /// <summary>
        /// The members after this one take implicit values counting up from 100, so SCHEMA_NAME is
        /// 101 and TABLE_NAME is 102. Adding a member anywhere below shifts every later value,
        /// while the explicit values above stay fixed.
        /// </summary>
        CATALOG_NAME = 100,
        SCHEMA_NAME,
        TABLE_NAME,
        TABLE_TYPE,
        REMARKS,
        COLUMN_NAME,
        BUFFER_LENGTH,
        DECIMAL_DIGITS,
        COLUMN_DEF,
        CHAR_OCTET_LENGTH,
        ORDINAL_POSITION,
        IS_NULLABLE,
        GRANTOR,
        GRANTEE,
        PRIVILEGE,
        ISGRANTABLE,
        PRIMARY_KEY_CATALOG_NAME,
        PRIMARY_KEY_SCHEMA_NAME,
        PRIMARY_KEY_TABLE_NAME,
        PRIMARY_KEY_COLUMN_NAME,
        PRIMARY_KEY_NAME,
        FOREIGN_KEY_CATALOG_NAME,
        FOREIGN_KEY_SCHEMA_NAME,
        FOREIGN_KEY_TABLE_NAME,
        FOREIGN_KEY_COLUMN_NAME,
        FOREIGN_KEY_NAME,
        FOREIGN_KEY_UPDATE_RULE,
        FOREIGN_KEY_DELETE_RULE,
        KEY_SEQ,
        DEFERRABILITY,
        PROCEDURE_NAME,
        PROCEDURE_TYPE,
        PROCEDURE_COLUMN_TYPE,
        NUM_INPUT_PARAMS,
        NUM_OUTPUT_PARAMS,
        NUM_RESULT_SETS,
        SCOPE,
        PSEUDO,
        NON_UNIQUE_INDEX,
        INDEX_QUALIFIER,
        INDEX_NAME,
        INDEX_TYPE,
        INDEX_SORT_SEQUENCE,
        INDEX_CARDINALITY,
        INDEX_PAGES,
        INDEX_FILTER_CONDITION,
        IDENTIFIER_TYPE_TAG,
        NULLABLE_TAG,
        UNIQUE_TAG,
        RESERVED_TAG,
        COLUMN_USAGE,
        IS_RESULT_SET,
        SPECIFIC_NAME,
        SUPERTABLE_NAME,
        SUPERTYPE_CATALOG,
        SUPERTYPE_SCHEMA,
        SUPERTYPE_NAME,
        UDT_CATALOG_NAME,
        UDT_SCHEMA_NAME,
        UDT_TYPE_NAME,
        UDT_CLASS_NAME,
        UDT_DATA_TYPE,
        UDT_BASE_TYPE,
        UDT_ATTR_NAME,
        UDT_ATTR_TYPE_NAME,
        UDT_ATTR_SIZE,
        UDT_ATTR_DEF,
        UDT_ATTR_SCOPE_CATALOG,
        UDT_ATTR_SCOPE_SCHEMA,
        UDT_ATTR_SCOPE_TABLE,
        UDT_ATTR_SOURCE_DATA_TYPE
    }

    /// <summary>
    /// ODBC's SQL_NO_NULLS and SQL_NULLABLE.
    /// </summary>
    public enum Nullability
    {
        /// <summary>
        /// NoNulls is 0, the default of an enum field, so a DSIColumn whose IsNullable is never set
        /// reports no nulls.
        /// </summary>
        NoNulls = 0,
        Nullable = 1
    }

    /// <summary>
    /// ODBC's SQL_PRED_NONE, SQL_PRED_BASIC (usable in WHERE but not with LIKE) and SQL_SEARCHABLE.
    /// </summary>
    public enum Searchable
    {
        /// <summary>
        /// PredicateNone is 0, which is also what an unset DSIMetadataColumn.IsSearchable holds; no
        /// member has the value 1.
        /// </summary>
        PredicateNone = 0,
        WhereNonDistinct = 2,
        Full = 3
    }

    /// <summary>
    /// Whether a column can be written.
    /// </summary>
    public enum Updatable
    {
        /// <summary>
        /// This is the only member and has the value 0, so DSIMetadataColumn.IsUpdatable is
        /// ReadOnly whether or not it is set.
        /// </summary>
        ReadOnly = 0
    }

    /// <summary>
    /// ODBC's parameter kinds (SQL_PARAM_INPUT, _INPUT_OUTPUT, _OUTPUT, SQL_RETURN_VALUE).
    /// </summary>
    public enum ParameterDirection
    {
        Input = 1,
        InputOutput = 2,
        Output = 4,
        ReturnValue = 5
    }
}
