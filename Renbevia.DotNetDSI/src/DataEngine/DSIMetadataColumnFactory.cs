/*
 * Builds the ordered column descriptors for each kind of catalog result set, chosen by a
 * MetadataSourceID. CreateMetadataColumns null-checks the statement and hands it to one private
 * builder per ID. A builder reads the label spelling from GetAPI, which reads the environment's
 * raw API code and, for raw 0 only, the ODBC version. It reads column widths from GetMaxLength,
 * which reads the connection's name-length limits and turns 0 into 1024, and then adds
 * DSIMetadataColumn objects one at a time. The JDBC-named builders read no API property and use
 * fixed labels, and the type-info builder also asks IsJDBC. Nothing is cached: every call rereads
 * the properties and returns a new list, so the statement's connection and environment are the
 * only shared inputs.
 */
using System;
using System.Collections.Generic;
namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Builds the column list that describes a catalog result set, one DSIMetadataColumn per output
    /// column. The list order is the result-set column order, so reordering Add calls changes the
    /// ordinals clients see. Every column built here is read-only and not searchable. Only the
    /// label, size, nullability and null flag vary.
    /// </summary>
    internal static class DSIMetadataColumnFactory
    {
        /// <summary>
        /// Raw codes of the environment's DSI_ENV_DATA_ACCESS_API property. They do not match the
        /// DataAccessAPI enum values (OLEDB is 3 here but 1 in the enum), so never compare a raw
        /// code with an enum value.
        /// </summary>
        private const int RawApiOdbc = 0;
        /// <summary>
        /// Read only by IsJDBC. GetAPI has no case for this value, so a JDBC environment falls into
        /// its default branch and gets the OTHER naming scheme. The type-info layout is the one
        /// place where raw code 1 changes a label, through its separate jdbc flag.
        /// </summary>
        private const int RawApiJdbc = 1;
        /// <summary>
        /// No constant is declared for raw code 2. GetAPI sends that value, like any other unlisted
        /// code, to DataAccessAPI.OTHER.
        /// </summary>
        private const int RawApiOledb = 3;
        /// <summary>
        /// Only an ODBC 2 environment gets the old column names (TABLE_QUALIFIER, PRECISION and so
        /// on). Any other ODBC version uses the names chosen for OTHER.
        /// </summary>
        private const int OdbcVersion2 = 2;
        /// <summary>
        /// Entry point. Returns a new list on every call, so callers may change it without
        /// affecting later calls. A null statement is rejected before any property is read. An ID
        /// with no case here throws INVALID_METADATA_ID rather than returning an empty list.
        /// </summary>
        public static IList<DSIMetadataColumn> CreateMetadataColumns(IStatement statement, MetadataSourceID metadataSourceID)
        {
            // Must stay first: every builder dereferences statement.Connection, which would
            // otherwise fail with a less useful NullReferenceException.
            Utilities.NullCheck("statement", statement);
            // Every case returns at once, so no case falls through and only one builder runs per
            // call. A MetadataSourceID member with no case here reaches the default branch and
            // throws instead of returning a list, and so does an integer cast into the enum that
            // matches no member.
            switch (metadataSourceID)
            {
                case MetadataSourceID.ColumnPrivileges:
                    // The builders that take only the statement get everything they need from
                    // statement.Connection and its Environment. Once the case is chosen the ID has
                    // no further effect, so nothing about it reaches these layouts.
                    return CreateColumnPrivilegesMetadata(statement);
                case MetadataSourceID.Columns:
                    return CreateColumnsMetadata(statement);
                case MetadataSourceID.ForeignKeys:
                    return CreateForeignKeysMetadata(statement);
                case MetadataSourceID.PrimaryKeys:
                    return CreatePrimaryKeysMetadata(statement);
                case MetadataSourceID.ProcedureColumns:
                    return CreateProcedureColumnsMetadata(statement);
                case MetadataSourceID.Procedures:
                    return CreateProceduresMetadata(statement);
                case MetadataSourceID.SpecialColumns:
                    return CreateSpecialColumnsMetadata(statement);
                case MetadataSourceID.Statistics:
                    return CreateStatisticsMetadata(statement);
                case MetadataSourceID.TablePrivileges:
                    return CreateTablePrivilegesMetadata(statement);
                // These five IDs share one layout so the result set always has the same five
                // columns. CreateTablesMetadata uses the ID only to decide which columns are
                // always null.
                case MetadataSourceID.Tables:
                case MetadataSourceID.CatalogOnly:
                case MetadataSourceID.SchemaOnly:
                case MetadataSourceID.TableTypeOnly:
                case MetadataSourceID.CatalogSchemaOnly:
                    // The ID is passed on so that IsNull can differ per column. For SchemaOnly,
                    // the catalog, table, type and remarks columns come back with IsNull true and
                    // only the schema column with false. For Tables, all five are false.
                    return CreateTablesMetadata(statement, metadataSourceID);
                case MetadataSourceID.TypeInfo:
                    // The only builder that reads the API property twice, once through GetAPI and
                    // once through IsJDBC. It needs both because the DataAccessAPI value alone
                    // cannot tell JDBC from an ODBC 3 environment, since both map to OTHER.
                    return CreateTypeInfoMetadata(statement);
                case MetadataSourceID.FunctionsJdbc4:
                    // The three JDBC function and pseudo-column builders receive only the
                    // statement. They read length limits but never the API property, so their
                    // labels stay the same whatever environment is set up.
                    return CreateFunctionsJdbc4Metadata(statement);
                case MetadataSourceID.FunctionColumnsJdbc4:
                    return CreateFunctionColumnsJdbc4Metadata(statement);
                case MetadataSourceID.PseudoColumnsJdbc41:
                    return CreatePseudoColumnsJdbc41Metadata(statement);
                // The four JDBC-only sources below receive the ID but build a fixed layout that
                // does not depend on it.
                case MetadataSourceID.SupertablesJdbc:
                    return CreateSuperTablesMetadata(statement, metadataSourceID);
                case MetadataSourceID.SupertypesJdbc:
                    return CreateSuperTypesMetadata(statement, metadataSourceID);
                case MetadataSourceID.AttributesJdbc:
                    return CreateAttributesMetadata(statement, metadataSourceID);
                case MetadataSourceID.UdtJdbc:
                    return CreateUDTMetadata(statement, metadataSourceID);
                default:
                    // Only the resource text is passed to CreateException; the unmatched ID is
                    // not, so every unknown ID produces the same message. Nothing has been read
                    // from the connection or environment at this point, because no builder was
                    // chosen.
                    throw ExceptionBuilder.CreateException(Properties.Resources.INVALID_METADATA_ID);
            }
        }
        /// <summary>
        /// Unboxes the property straight to int. The environment must store it as a boxed int; any
        /// other boxed type throws InvalidCastException.
        /// </summary>
        private static int GetAPIRaw(IStatement statement)
        {
            // Connection and then Environment are dereferenced without a check, so a null in
            // either raises NullReferenceException here. So does a null property value, because
            // unboxing null to int throws NullReferenceException rather than InvalidCastException.
            // This read runs on every GetAPI and IsJDBC call.
            return (int)statement.Connection.Environment.GetProperty(EnvironmentPropertyKey.DSI_ENV_DATA_ACCESS_API);
        }
        /// <summary>
        /// Needed alongside GetAPI because GetAPI folds JDBC into OTHER. Only the type-info layout
        /// needs to tell JDBC apart from ODBC 3.
        /// </summary>
        private static bool IsJDBC(IStatement statement)
        {
            // The raw value is compared with the raw constant rather than with a DataAccessAPI
            // member, so the enum's own numbering cannot interfere. Raw 1 gives true. Raw 0, 2 and
            // 3, and any other code, give false.
            return GetAPIRaw(statement) == RawApiJdbc;
        }
        /// <summary>
        /// Collapses the raw API and ODBC version into the three naming schemes used for labels.
        /// Raw 0 with version 2 gives ODBC2, and raw 0 with any other version gives OTHER. Raw 3
        /// gives OLEDB, and everything else, including JDBC, gives OTHER.
        /// </summary>
        private static DataAccessAPI GetAPI(IStatement statement)
        {
            int rawAPI = GetAPIRaw(statement);
            // For example, raw 0 with ODBC version 3 enters the first case, fails the version test
            // and returns OTHER, so labels read TABLE_CAT and COLUMN_SIZE. Raw 1 and raw 2 match
            // no case and also return OTHER. Raw 3 returns OLEDB without the version ever being
            // read.
            switch (rawAPI)
            {
                case RawApiOdbc:
                    // The ODBC version is read only on the ODBC branch, so non-ODBC environments
                    // never need that property set. Like the API code, it must be stored as a
                    // boxed int.
                    int odbcVersion = (int)statement.Connection.Environment.GetProperty(EnvironmentPropertyKey.DSI_ENV_ODBC_VERSION);
                    if (OdbcVersion2 == odbcVersion)
                        return DataAccessAPI.ODBC2;
                    return DataAccessAPI.OTHER;
                case RawApiOledb:
                    // This is the only return of DataAccessAPI.OLEDB in the class, so every
                    // OLEDB-specific label in every layout depends on the raw code being exactly
                    // 3.
                    return DataAccessAPI.OLEDB;
                default:
                    return DataAccessAPI.OTHER;
            }
        }
        /// <summary>
        /// Picks one of three spellings of a label by naming scheme. For example, the catalog
        /// column is TABLE_QUALIFIER under ODBC2, TABLE_CATALOG under OLEDB, and TABLE_CAT
        /// otherwise.
        /// </summary>
        private static string GetColumnName(DataAccessAPI api, string nameIfODBC2, string nameIfOLEDB, string nameOtherwise)
        {
            // Returns one of the strings it was given and reads no property. The caller evaluates
            // all three arguments before the call. An expression inside one of them, such as the
            // CatalogSchemaOnly test in the tables layout, therefore runs whatever the scheme
            // turns out to be.
            switch (api)
            {
                case DataAccessAPI.ODBC2:
                    return nameIfODBC2;
                case DataAccessAPI.OLEDB:
                    return nameIfOLEDB;
                case DataAccessAPI.OTHER:
                    return nameOtherwise;
                // Reached only if DataAccessAPI gains a member that this switch does not handle.
                // Add a case here whenever the enum grows.
                default:
                    // Concatenating the enum calls its ToString, which gives the member name for a
                    // defined value and the bare number for any other. A value cast into
                    // DataAccessAPI that matches no member therefore shows up in the message as a
                    // number.
                    throw new Exception("Unexpected DataAccessApi " + api);
            }
        }
        /// <summary>
        /// Layout for column privileges: catalog, schema, table, column, grantor, grantee,
        /// privilege, grantable. Name-length limits come from the connection, and a limit of 0
        /// becomes 1024 in GetMaxLength.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateColumnPrivilegesMetadata(IStatement statement)
        {
            // Resolved once per call, so every label in one result set follows the same naming
            // scheme.
            DataAccessAPI api = GetAPI(statement);
            // Fetched once and reused for the five limit reads below. Each GetMaxLength call still
            // asks the connection for its property again, so no limit is cached between calls.
            IConnection connection = statement.Connection;
            // These limits become the declared column sizes. They are read on every call, so a
            // change to the connection properties shows up in the next layout built.
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            ushort maxUserNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_USER_NAME_LEN);
            // The list filled here ends with eight columns. They sit at positions 0 to 7 in the
            // order of the Add calls below.
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            // One variable serves for every column. Each object is added to the list before the
            // variable is pointed at a new one, so the list holds eight distinct DSIMetadataColumn
            // instances and none of them is shared with another list.
            DSIMetadataColumn col;
            // CATALOG_NAME
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // A JDBC environment reaches OTHER through GetAPI, so it gets TABLE_CAT too. So does
            // an ODBC environment at any version other than 2.
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            // Name always mirrors Label. A caller can look a column up by either and get the same
            // string.
            col.Name = col.Label;
            // The width is the connection's catalog limit as returned by GetMaxLength. A property
            // of 0 arrives here as 1024, and a property of 64 arrives as 64.
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            // SCHEMA_NAME
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_OWNER", "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            // TABLE_NAME
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // TABLE_NAME has one spelling under every scheme, so it skips GetColumnName and is
            // assigned directly.
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            // COLUMN_NAME
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            // The first NoNulls column in this layout. The catalog, schema and table names before
            // it are declared nullable.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // GRANTOR
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.GRANTOR);
            // GRANTOR and GRANTEE both take their width from the user-name limit. Only their
            // nullability differs: GRANTOR is nullable and GRANTEE is NoNulls.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "GRANTOR";
            col.Name = col.Label;
            col.Size = maxUserNameLen;
            columns.Add(col);
            // GRANTEE
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.GRANTEE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "GRANTEE";
            col.Name = col.Label;
            col.Size = maxUserNameLen;
            columns.Add(col);
            // PRIVILEGE
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIVILEGE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // The OLEDB check is a direct comparison rather than GetColumnName, because ODBC2 and
            // OTHER share the PRIVILEGE spelling.
            col.Label = api == DataAccessAPI.OLEDB ? "PRIVILEGE_TYPE" : "PRIVILEGE"; // differs between ODBC and OLEDB
            col.Name = col.Label;
            // A fixed width; it is not taken from the connection, unlike the name columns.
            col.Size = 32;
            columns.Add(col);
            // IS_GRANTABLE
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.ISGRANTABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_GRANTABLE";
            col.Name = col.Label;
            // Three characters hold the longest expected value, "YES".
            col.Size = 3;
            columns.Add(col);
            // Returned as IList, but the object is the List built in this call. A caller that adds
            // or removes entries changes only its own list, and the next call builds a new one.
            return columns;
        }       
        /// <summary>
        /// Layout for the columns catalog. Only CATALOG_NAME and SCHEMA_NAME use three-way names.
        /// The rest switch on ODBC2 or OLEDB alone, so OTHER shares each non-ODBC2 or non-OLEDB
        /// spelling.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateColumnsMetadata(IStatement statement)
        {
            // api is read once. Every scheme-dependent label below uses this same value, whether
            // it goes through GetColumnName or a direct comparison.
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            // Four limits are read. This layout has no user-name column, so the user-name limit is
            // not requested, unlike in the privileges layouts.
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_OWNER", "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            // COLUMN_NAME is NoNulls here. It is NoNulls in every layout that has it except
            // statistics, where it is declared nullable.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // DATA_TYPE and the other numeric columns here pass true as the second
            // CreateTypeMetadata argument, except USER_DATA_TYPE at the end, which passes false.
            // None of the numeric columns sets Size; only the character columns get a width.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Tagged DATA_TYPE_NAME but labelled TYPE_NAME. Code that finds the column by tag and
            // code that finds it by label use different strings.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.DATA_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            // Fixed at 128 wherever the tag is DATA_TYPE_NAME. The TYPE_NAME columns of the
            // supertypes, UDT and attributes layouts use the UDT_TYPE_NAME tag and take their
            // width from the table-name limit instead.
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Compares the enum values as ints, which gives the same result as comparing the enum
            // members directly. Under ODBC2, COLUMN_SIZE, BUFFER_LENGTH, DECIMAL_DIGITS and
            // NUM_PREC_RADIX take the labels PRECISION, LENGTH, SCALE and RADIX.
            col.Label = (int)api == (int)DataAccessAPI.ODBC2 ? "PRECISION" : "COLUMN_SIZE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.BUFFER_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Example: with api ODBC2 this column is LENGTH. OLEDB and OTHER both get
            // BUFFER_LENGTH, because only the ODBC2 test is made.
            col.Label = (int)api == (int)DataAccessAPI.ODBC2 ? "LENGTH" : "BUFFER_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = (int)api == (int)DataAccessAPI.ODBC2 ? "SCALE" : "DECIMAL_DIGITS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = (int)api == (int)DataAccessAPI.ODBC2 ? "RADIX" : "NUM_PREC_RADIX";
            col.Name = col.Label;
            columns.Add(col);
            // NULLABLE is a NoNulls SMALLINT. The text column IS_NULLABLE further down is a
            // separate column and is declared nullable.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NULLABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NULLABLE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // OLEDB renames only REMARKS, COLUMN_DEF and CHAR_OCTET_LENGTH in this layout. ODBC2
            // keeps the ODBC 3 spelling for these.
            col.Label = DataAccessAPI.OLEDB == api ? "DESCRIPTION" : "REMARKS";
            col.Name = col.Label;
            // REMARKS has a fixed width of 254 here, as in the procedures, procedure-columns,
            // tables, function-columns, pseudo-columns and attributes layouts. The functions and
            // UDT layouts take the width from a connection limit instead.
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_DEF);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label =  DataAccessAPI.OLEDB == api ? "COLUMN_DEFAULT" : "COLUMN_DEF";
            col.Name = col.Label;
            // A fixed width for default-value text, wider than the 254 used for remarks.
            col.Size = 4000;
            columns.Add(col);
            // SQL_DATA_TYPE is declared NoNulls while SQL_DATETIME_SUB after it is nullable. The
            // same pairing appears in the procedure-columns, attributes and type-info layouts.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATETIME_SUB);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATETIME_SUB";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.CHAR_OCTET_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "CHARACTER_OCTET_LENGTH" : "CHAR_OCTET_LENGTH"; // differs between ODBC and OLEDB
            col.Name = col.Label;
            columns.Add(col);
            // ORDINAL_POSITION is a NoNulls INTEGER with one label for every scheme.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.ORDINAL_POSITION);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ORDINAL_POSITION";
            col.Name = col.Label;
            columns.Add(col);

            // IS_NULLABLE
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.IS_NULLABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_NULLABLE";
            col.Name = col.Label;
            // A fixed width of 254, the same figure used for REMARKS above. No connection limit
            // affects it.
            col.Size = 254;
            columns.Add(col);
            // USER_DATA_TYPE
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, false), MetadataSourceColumnTag.USER_DATA_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "USER_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 19 columns. Positions 0 to 3 are the name columns, then DATA_TYPE through
            // CHAR_OCTET_LENGTH, ORDINAL_POSITION, IS_NULLABLE and finally USER_DATA_TYPE.
            return columns;
        }

        /// <summary>
        /// Layout for foreign keys: four primary-side name columns, then four foreign-side ones,
        /// then rule, name and deferrability columns. The two sides use the same length limits.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateForeignKeysMetadata(IStatement statement)
        {
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            // The primary side comes first. Positions 0 to 3 are its catalog, schema, table and
            // column, and positions 4 to 7 are the same four for the foreign side, so swapping the
            // two blocks changes what clients read at each position.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Catalog and schema use three spellings. The table and column names below use only
            // two, because ODBC2 and OTHER share PKTABLE_NAME and PKCOLUMN_NAME.
            col.Label = GetColumnName(api, "PKTABLE_QUALIFIER", "PK_TABLE_CATALOG", "PKTABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "PKTABLE_OWNER", "PK_TABLE_SCHEMA", "PKTABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_TABLE_NAME);
            // On both sides the table and column names are NoNulls, and only catalog and schema
            // are nullable.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "PK_TABLE_NAME" : "PKTABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "PK_COLUMN_NAME" : "PKCOLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.FOREIGN_KEY_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // The foreign side mirrors the primary side with FK in place of PK. For example, the
            // catalog is FKTABLE_CAT under OTHER, FK_TABLE_CATALOG under OLEDB and
            // FKTABLE_QUALIFIER under ODBC2.
            col.Label = GetColumnName(api, "FKTABLE_QUALIFIER", "FK_TABLE_CATALOG", "FKTABLE_CAT"); // differs between ODBC and OLEDB
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.FOREIGN_KEY_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "FKTABLE_OWNER", "FK_TABLE_SCHEMA", "FKTABLE_SCHEM"); // differs between ODBC and OLEDB
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.FOREIGN_KEY_TABLE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // As on the primary side, ODBC2 and OTHER share FKTABLE_NAME. Only OLEDB gets the
            // FK_TABLE_NAME form.
            col.Label = DataAccessAPI.OLEDB == api ? "FK_TABLE_NAME" : "FKTABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.FOREIGN_KEY_COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "FK_COLUMN_NAME" : "FKCOLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // OLEDB reports the key sequence as ORDINAL. The primary-keys layout uses the same
            // rule, so both result sets name this column alike.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.KEY_SEQ);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "ORDINAL" : "KEY_SEQ";
            col.Name = col.Label;
            columns.Add(col);
            // The two rule columns and DEFERRABILITY are nullable SMALLINTs, each with one
            // spelling under every scheme.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.FOREIGN_KEY_UPDATE_RULE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "UPDATE_RULE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.FOREIGN_KEY_DELETE_RULE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DELETE_RULE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.FOREIGN_KEY_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FK_NAME";
            col.Name = col.Label;
            // Key names are sized by the column-name limit, not the identifier limit.
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PK_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DEFERRABILITY);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DEFERRABILITY";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 14 columns: the eight name columns, KEY_SEQ, the two rule columns, FK_NAME,
            // PK_NAME and DEFERRABILITY.
            return columns;
        }
        /// <summary>
        /// Layout for primary keys. It reuses the PRIMARY_KEY_* tags for catalog, schema, table and
        /// column, but labels them like a plain table (TABLE_CAT, TABLE_NAME, COLUMN_NAME) rather
        /// than with PK prefixes.
        /// </summary>
        private static IList<DSIMetadataColumn> CreatePrimaryKeysMetadata(IStatement statement)
        {
            // Reads the same four limits as the foreign-keys layout, but each limit sizes only one
            // column here because there is a single set of name columns.
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_OWNER", "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_TABLE_NAME);
            // TABLE_NAME is NoNulls here. It is nullable in the columns, column-privileges and
            // tables layouts.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.KEY_SEQ);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "ORDINAL" : "KEY_SEQ";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIMARY_KEY_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PK_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // Returns six columns: the four name columns, KEY_SEQ and PK_NAME.
            return columns;
        }
        /// <summary>
        /// Layout for procedure parameters and result columns. It has the same type and size
        /// columns as the columns layout, plus COLUMN_TYPE and the IS RESULT SET COLUMN flag.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateProcedureColumnsMetadata(IStatement statement)
        {
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            // Procedure names take their width from DSI_CONN_MAX_PROCEDURE_NAME_LEN, not from the
            // table-name limit. The function-columns layout reads the same limit for
            // FUNCTION_NAME.
            ushort maxProcNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_PROCEDURE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Catalog and schema use the PROCEDURE_ prefix under every scheme. For example, the
            // catalog label is PROCEDURE_CAT under OTHER, PROCEDURE_CATALOG under OLEDB and
            // PROCEDURE_QUALIFIER under ODBC2.
            col.Label = GetColumnName(api, "PROCEDURE_QUALIFIER", "PROCEDURE_CATALOG", "PROCEDURE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "PROCEDURE_OWNER", "PROCEDURE_SCHEMA", "PROCEDURE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PROCEDURE_NAME);
            // PROCEDURE_NAME is declared nullable here, but NoNulls in the procedures layout.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PROCEDURE_NAME";
            col.Name = col.Label;
            col.Size = maxProcNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // Tagged PROCEDURE_COLUMN_TYPE and labelled COLUMN_TYPE. The function-columns layout
            // uses the same tag and label pair.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.PROCEDURE_COLUMN_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.DATA_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Compares enum members directly, where the columns layout casts both sides to int
            // first. Both forms give PRECISION only when api is ODBC2.
            col.Label = api == DataAccessAPI.ODBC2 ? "PRECISION" : "COLUMN_SIZE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.BUFFER_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "LENGTH" : "BUFFER_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "SCALE" : "DECIMAL_DIGITS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "RADIX" : "NUM_PREC_RADIX";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NULLABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NULLABLE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // OLEDB renames REMARKS, COLUMN_DEF and CHAR_OCTET_LENGTH here, as in the columns
            // layout. ODBC2 changes only the four size labels above.
            col.Label = DataAccessAPI.OLEDB == api ? "DESCRIPTION" : "REMARKS";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_DEF);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "COLUMN_DEFAULT" : "COLUMN_DEF";
            col.Name = col.Label;
            col.Size = 4000;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATETIME_SUB);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATETIME_SUB";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.CHAR_OCTET_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "CHARACTER_OCTET_LENGTH" : "CHAR_OCTET_LENGTH"; // differs between ODBC and OLEDB
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.ORDINAL_POSITION);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ORDINAL_POSITION";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.IS_NULLABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_NULLABLE";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            // A NoNulls SMALLINT that sits between IS_NULLABLE and USER_DATA_TYPE. Code that reads
            // it by position must count past IS_NULLABLE.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.IS_RESULT_SET);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // This label contains spaces, unlike every other label in this file. Anything that
            // matches columns by name must use the exact string.
            col.Label = "IS RESULT SET COLUMN";
            col.Name = col.Label;
            columns.Add(col);
            // USER_DATA_TYPE here passes true and is NoNulls. The columns layout passes false and
            // declares it nullable.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.USER_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "USER_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 21 columns: the columns layout's set plus PROCEDURE_NAME in place of
            // TABLE_NAME, COLUMN_TYPE after COLUMN_NAME, and the result-set flag.
            return columns;
        }
        /// <summary>
        /// Layout for procedures: three name columns, three parameter and result-set counts,
        /// remarks, and procedure type.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateProceduresMetadata(IStatement statement)
        {
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            // Three limits are read, one per name column. The three counts and the type are
            // numeric and carry no Size.
            ushort maxProcNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_PROCEDURE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "PROCEDURE_QUALIFIER", "PROCEDURE_CATALOG", "PROCEDURE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "PROCEDURE_OWNER", "PROCEDURE_SCHEMA", "PROCEDURE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PROCEDURE_NAME);
            // PROCEDURE_NAME is NoNulls here. The functions layout uses the same tag, labels it
            // FUNCTION_NAME and also declares it NoNulls.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PROCEDURE_NAME";
            col.Name = col.Label;
            col.Size = maxProcNameLen;
            columns.Add(col);
            // The three counts are nullable INTEGERs with the same label under every scheme. They
            // sit between the name columns and REMARKS.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.NUM_INPUT_PARAMS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NUM_INPUT_PARAMS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.NUM_OUTPUT_PARAMS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NUM_OUTPUT_PARAMS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.NUM_RESULT_SETS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NUM_RESULT_SETS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "DESCRIPTION" : "REMARKS"; 
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.PROCEDURE_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PROCEDURE_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns eight columns: three names, three counts, REMARKS and PROCEDURE_TYPE.
            return columns;
        }
        /// <summary>
        /// Layout for special (row-identifying) columns. It has no catalog, schema or table
        /// columns, so only the column-name length limit is read.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateSpecialColumnsMetadata(IStatement statement)
        {
            // api affects only COLUMN_SIZE, BUFFER_LENGTH and DECIMAL_DIGITS here, which become
            // PRECISION, LENGTH and SCALE under ODBC2. There is no OLEDB-specific label in this
            // layout, so an OLEDB environment reads the same labels as OTHER.
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            // SCOPE comes first and is nullable. No catalog, schema or table column comes before
            // it.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SCOPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SCOPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.DATA_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "PRECISION" : "COLUMN_SIZE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.BUFFER_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "LENGTH" : "BUFFER_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "SCALE" : "DECIMAL_DIGITS";
            col.Name = col.Label;
            columns.Add(col);
            // Tagged PSEUDO, labelled PSEUDO_COLUMN and nullable. The layout has no NUM_PREC_RADIX
            // between DECIMAL_DIGITS and this column.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.PSEUDO);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PSEUDO_COLUMN";
            col.Name = col.Label;
            columns.Add(col);
            // Returns eight columns: SCOPE, COLUMN_NAME, DATA_TYPE, TYPE_NAME, the three size
            // columns and PSEUDO_COLUMN.
            return columns;
        }       
        /// <summary>
        /// Layout for statistics. Index qualifiers are sized by the identifier limit; index names
        /// and filter text are sized by the column-name limit.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateStatisticsMetadata(IStatement statement)
        {
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            // This is the only builder that reads DSI_CONN_MAX_IDENTIFIER_LEN. As in the others, a
            // 0 property becomes 1024.
            ushort maxIdentifierLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_IDENTIFIER_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_OWNER", "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            // TABLE_NAME is NoNulls in this layout.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            // Tagged NON_UNIQUE_INDEX but labelled NON_UNIQUE. It is a nullable SMALLINT with one
            // spelling for every scheme.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NON_UNIQUE_INDEX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NON_UNIQUE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.INDEX_QUALIFIER);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "INDEX_QUALIFIER";
            col.Name = col.Label;
            col.Size = maxIdentifierLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.INDEX_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "INDEX_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // Tagged INDEX_TYPE but labelled only TYPE. It is NoNulls, unlike the nullable columns
            // around it.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.INDEX_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.ORDINAL_POSITION);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // ODBC2 calls the position within the index SEQ_IN_INDEX. The other schemes use
            // ORDINAL_POSITION, although this column is SMALLINT here and INTEGER in the columns
            // layout.
            col.Label = api == DataAccessAPI.ODBC2 ? "SEQ_IN_INDEX" : "ORDINAL_POSITION";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            // COLUMN_NAME is nullable here. Every other layout that has COLUMN_NAME declares it
            // NoNulls.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // The only fixed-width character column in this file: a single WCHAR, with a label
            // that depends on the scheme.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WChar), MetadataSourceColumnTag.INDEX_SORT_SEQUENCE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = api == DataAccessAPI.ODBC2 ? "COLLATION" : "ASC_OR_DESC";
            col.Name = col.Label;
            // Width 1 on a WChar column. As an example of the label, ODBC2 sees COLLATION while
            // OLEDB, JDBC and ODBC 3 environments see ASC_OR_DESC.
            col.Size = 1;
            columns.Add(col);
            // CARDINALITY and PAGES are nullable INTEGERs with fixed labels and no Size.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.INDEX_CARDINALITY);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CARDINALITY";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.INDEX_PAGES);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "PAGES";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.INDEX_FILTER_CONDITION);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FILTER_CONDITION";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // Returns 13 columns, from the three table names through FILTER_CONDITION.
            return columns;
        }

        /// <summary>
        /// Layout for table privileges. It matches the column-privileges layout without
        /// COLUMN_NAME, except that IS_GRANTABLE is declared NoNulls here and nullable there.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateTablePrivilegesMetadata(IStatement statement)
        {
            // Four limits are read: catalog, schema, table and user. This layout has no
            // COLUMN_NAME, so the column-name limit is not requested.
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxUserNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_USER_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_OWNER", "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            // TABLE_NAME is NoNulls here but nullable in the column-privileges layout, so the two
            // privilege layouts differ in this column too.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.GRANTOR);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "GRANTOR";
            col.Name = col.Label;
            col.Size = maxUserNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.GRANTEE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "GRANTEE";
            col.Name = col.Label;
            col.Size = maxUserNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PRIVILEGE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // As in column privileges, only OLEDB gets PRIVILEGE_TYPE. ODBC2, ODBC 3 and JDBC
            // environments get PRIVILEGE.
            col.Label = DataAccessAPI.OLEDB == api ? "PRIVILEGE_TYPE" : "PRIVILEGE";
            col.Name = col.Label;
            col.Size = 32;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.ISGRANTABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_GRANTABLE";
            col.Name = col.Label;
            // The fixed width of 3 is the same as in the column-privileges layout. Only the
            // nullability differs.
            col.Size = 3;
            columns.Add(col);
            // Returns seven columns: catalog, schema, table, GRANTOR, GRANTEE, the privilege and
            // IS_GRANTABLE.
            return columns;
        }

        /// <summary>
        /// Shared layout for table listings and their catalog-, schema- or type-only variants. All
        /// five columns are always present. IsNull marks the columns that a given variant always
        /// leaves null.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateTablesMetadata(IStatement statement, MetadataSourceID metadataSourceID)
        {
            // api sets the catalog, schema and remarks labels. TABLE_NAME and TABLE_TYPE have one
            // spelling.
            DataAccessAPI api = GetAPI(statement);
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            // Every column in this layout stays Nullability.Nullable whatever the variant. IsNull,
            // set per ID below, is the only flag that changes with metadataSourceID.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = GetColumnName(api, "TABLE_QUALIFIER", "TABLE_CATALOG", "TABLE_CAT");
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            // Catalog has values only for Tables, CatalogOnly and CatalogSchemaOnly. For
            // SchemaOnly or TableTypeOnly the column is declared but always null.
            col.IsNull = metadataSourceID != MetadataSourceID.Tables && MetadataSourceID.CatalogOnly != metadataSourceID && !(MetadataSourceID.CatalogSchemaOnly == metadataSourceID);
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Under OLEDB only, the catalog-and-schema listing labels this column SCHEMA_NAME
            // instead of TABLE_SCHEMA. ODBC2 and OTHER labels do not depend on the variant.
            col.Label = GetColumnName(api, "TABLE_OWNER", MetadataSourceID.CatalogSchemaOnly == metadataSourceID ? "SCHEMA_NAME" : "TABLE_SCHEMA", "TABLE_SCHEM");
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            // Schema has values only for Tables, SchemaOnly and CatalogSchemaOnly. For example,
            // CatalogOnly yields true for IsNull here and false for the catalog column.
            col.IsNull = metadataSourceID != MetadataSourceID.Tables && MetadataSourceID.SchemaOnly != metadataSourceID && !(MetadataSourceID.CatalogSchemaOnly == metadataSourceID);
            columns.Add(col);
            // Traced for CatalogSchemaOnly: the catalog gets IsNull false, the schema false, and
            // table, type and remarks true. For TableTypeOnly, only TABLE_TYPE is false.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            // TABLE_NAME has values only for a full table listing. Every "Only" variant gets null.
            col.IsNull = MetadataSourceID.Tables != metadataSourceID;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_TYPE";
            col.Name = col.Label;
            // A fixed width of 32 for the type text, not taken from the connection.
            col.Size = 32;
            // TABLE_TYPE has values for Tables and TableTypeOnly. Taken with the lines above,
            // TableTypeOnly leaves all but this column null.
            col.IsNull = metadataSourceID != MetadataSourceID.Tables && !(MetadataSourceID.TableTypeOnly == metadataSourceID);
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = DataAccessAPI.OLEDB == api ? "DESCRIPTION" : "REMARKS";
            col.Name = col.Label;
            col.Size = 254;
            // Like TABLE_NAME, remarks are filled only for the full listing.
            col.IsNull = MetadataSourceID.Tables != metadataSourceID;
            columns.Add(col);
            // Returns five columns for each of the five IDs sent here. Between them only the
            // IsNull values and the OLEDB schema label differ.
            return columns;
        }

        /// <summary>
        /// JDBC function listing. It never calls GetAPI, so the labels are the same under every
        /// interface. FUNCTION_NAME is sized by the table-name limit and REMARKS by the user-name
        /// limit.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateFunctionsJdbc4Metadata(IStatement statement)
        {
            // Four limits are read. The procedure-name limit is not one of them, even though
            // FUNCTION_NAME carries the PROCEDURE_NAME tag.
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxUserNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_USER_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            // Tagged PROCEDURE_NAME but labelled FUNCTION_NAME. Code that matches by tag treats it
            // as the procedure name, while clients see the function label.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PROCEDURE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "REMARKS";
            col.Name = col.Label;
            col.Size = maxUserNameLen;
            columns.Add(col);
            // The PROCEDURE_TYPE tag again, here labelled FUNCTION_TYPE. It is a nullable
            // SMALLINT.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.PROCEDURE_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // SPECIFIC_NAME is NoNulls with a fixed width of 32, matching the same column in the
            // function-columns layout.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SPECIFIC_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SPECIFIC_NAME";
            col.Name = col.Label;
            col.Size = 32;
            columns.Add(col);
            // Returns six columns: three names, REMARKS, FUNCTION_TYPE and SPECIFIC_NAME.
            return columns;
        }
        /// <summary>
        /// JDBC function-column listing. The labels are fixed and use the older PRECISION, LENGTH,
        /// SCALE and RADIX spellings, whatever the interface.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateFunctionColumnsJdbc4Metadata(IStatement statement)
        {
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            // FUNCTION_NAME here takes its width from the procedure-name limit. In the functions
            // layout the same column takes it from the table-name limit.
            ushort maxProcNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_PROCEDURE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.PROCEDURE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "FUNCTION_NAME";
            col.Name = col.Label;
            col.Size = maxProcNameLen;
            columns.Add(col);
            // COLUMN_NAME is NoNulls, with its width from the column-name limit.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.PROCEDURE_COLUMN_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.DATA_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // The columns, procedure-columns and special-columns layouts give COLUMN_SIZE for any
            // environment other than ODBC2. This builder gives PRECISION even then, because it
            // reads no API value.
            col.Label = "PRECISION";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.BUFFER_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SCALE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "RADIX";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NULLABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NULLABLE";
            col.Name = col.Label;
            columns.Add(col);
            // Labelled REMARKS even for an OLEDB environment, where the procedure-columns layout
            // would say DESCRIPTION.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "REMARKS";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.CHAR_OCTET_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CHAR_OCTET_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.ORDINAL_POSITION);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ORDINAL_POSITION";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.IS_NULLABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_NULLABLE";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            // The same width of 32 and NoNulls as SPECIFIC_NAME in the functions layout.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SPECIFIC_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SPECIFIC_NAME";
            col.Name = col.Label;
            col.Size = 32;
            columns.Add(col);
            // Passes false and is NoNulls, matching USER_DATA_TYPE in the type-info layout.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, false), MetadataSourceColumnTag.USER_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "USER_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 18 columns. Unlike procedure columns, there is no COLUMN_DEF, SQL_DATA_TYPE,
            // SQL_DATETIME_SUB or result-set flag, and SPECIFIC_NAME comes before USER_DATA_TYPE.
            return columns;
        }
        /// <summary>
        /// JDBC pseudo-column listing. The labels are fixed and use the ODBC 3 style spellings.
        /// </summary>
        private static IList<DSIMetadataColumn> CreatePseudoColumnsJdbc41Metadata(IStatement statement)
        {
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            ushort maxColumnNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_COLUMN_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            // The labels are fixed strings, so TABLE_CAT and TABLE_SCHEM appear even for an OLEDB
            // or ODBC2 environment.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            // TABLE_NAME is nullable here, as in the columns layout.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_NAME";
            col.Name = col.Label;
            col.Size = maxColumnNameLen;
            columns.Add(col);
            // Unlike the columns layout, no TYPE_NAME or BUFFER_LENGTH sits between DATA_TYPE and
            // the size columns, and there is no NULLABLE column.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_SIZE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DECIMAL_DIGITS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NUM_PREC_RADIX";
            col.Name = col.Label;
            columns.Add(col);
            // COLUMN_USAGE gets no Size, so its width is left to the DSIMetadataColumn default.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.COLUMN_USAGE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "COLUMN_USAGE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "REMARKS";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.CHAR_OCTET_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CHAR_OCTET_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.IS_NULLABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_NULLABLE";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            // Returns 12 columns, from TABLE_CAT through IS_NULLABLE.
            return columns;
        }    
        /// <summary>
        /// JDBC supertables listing. IsNull is set to false for each column, so none is marked as
        /// always null, even though all are declared nullable.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateSuperTablesMetadata(IStatement statement, MetadataSourceID metadataSourceID)
        {
            // Neither metadataSourceID nor the API property is read. The layout depends only on
            // three length limits.
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            // IsNull is set to false on each of the four columns. Among the ODBC-style builders,
            // only the tables layout sets IsNull at all.
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.TABLE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SUPERTABLE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // SUPERTABLE_NAME is nullable and takes its width from the table-name limit, like
            // TABLE_NAME before it.
            col.Label = "SUPERTABLE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // Returns four columns.
            return columns;
        }
        /// <summary>
        /// JDBC supertypes listing. It has the same IsNull rule as the supertables layout, and type
        /// names are sized by the table-name limit.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateSuperTypesMetadata(IStatement statement, MetadataSourceID metadataSourceID)
        {
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            // The first three columns use UDT_* tags with TYPE_ labels. The UDT and attributes
            // layouts open with the same three tags, labels, nullabilities and widths.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_TYPE_NAME);
            // TYPE_NAME is NoNulls, while the type catalog and schema are nullable. SUPERTYPE_NAME
            // below follows the same split.
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SUPERTYPE_CATALOG);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // The supertype catalog and schema reuse the catalog and schema limits already read
            // for the type itself.
            col.Label = "SUPERTYPE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SUPERTYPE_SCHEMA);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SUPERTYPE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.SUPERTYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SUPERTYPE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // Returns six columns: three for the type and three for its supertype.
            return columns;
        }
        /// <summary>
        /// JDBC user-defined types listing. CLASS_NAME is sized by the catalog limit and REMARKS by
        /// the schema limit, not by the fixed 254 used elsewhere.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateUDTMetadata(IStatement statement, MetadataSourceID metadataSourceID)
        {
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // CLASS_NAME is NoNulls, and its width comes from the catalog limit.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_CLASS_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CLASS_NAME";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            // DATA_TYPE is an INTEGER with the UDT_DATA_TYPE tag here and in the attributes
            // layout. The ODBC-style layouts use a SMALLINT with the DATA_TYPE tag.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.UDT_DATA_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "REMARKS";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            // The numeric columns here, DATA_TYPE and BASE_TYPE, set no IsNull, so they keep
            // whatever DSIMetadataColumn starts with. Every character column sets it to false.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.UDT_BASE_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "BASE_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns seven columns.
            return columns;
        }
        /// <summary>
        /// JDBC attributes listing. Attribute and type names are sized by the table-name limit, and
        /// the SCOPE_* columns use the catalog, schema and table limits in turn.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateAttributesMetadata(IStatement statement, MetadataSourceID metadataSourceID)
        {
            // Only the catalog, schema and table limits are read. Attribute and type names reuse
            // the table limit.
            IConnection connection = statement.Connection;
            ushort maxCatalogNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_CATALOG_NAME_LEN);
            ushort maxSchemaNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_SCHEMA_NAME_LEN);
            ushort maxTableNameLen = GetMaxLength(connection, ConnectionPropertyKey.DSI_CONN_MAX_TABLE_NAME_LEN);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_CATALOG_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_CAT";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_SCHEMA_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_SCHEM";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // ATTR_NAME is NoNulls, with its width from the table-name limit.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ATTR_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.UDT_DATA_TYPE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // ATTR_TYPE_NAME is NoNulls and takes its width from the table-name limit, like
            // TYPE_NAME and ATTR_NAME.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ATTR_TYPE_NAME";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // ATTR_SIZE is a nullable INTEGER with no Size and no IsNull setting.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.UDT_ATTR_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ATTR_SIZE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DECIMAL_DIGITS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DECIMAL_DIGITS";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NUM_PREC_RADIX";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NULLABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NULLABLE";
            col.Name = col.Label;
            columns.Add(col);
            // From REMARKS through IS_NULLABLE, the character columns set no IsNull. The name
            // columns above and the SCOPE_ columns below set it to false.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.REMARKS);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "REMARKS";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_DEF);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ATTR_DEF";
            col.Name = col.Label;
            // The same fixed width of 4000 that COLUMN_DEF uses in the columns and
            // procedure-columns layouts.
            col.Size = 4000;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATETIME_SUB);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATETIME_SUB";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.CHAR_OCTET_LENGTH);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CHAR_OCTET_LENGTH";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.ORDINAL_POSITION);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "ORDINAL_POSITION";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.IS_NULLABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "IS_NULLABLE";
            col.Name = col.Label;
            col.Size = 254;
            columns.Add(col);
            // The three SCOPE_ columns are nullable, set IsNull to false, and take their widths
            // from the catalog, schema and table limits.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_SCOPE_CATALOG);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SCOPE_CATALOG";
            col.Name = col.Label;
            col.Size = maxCatalogNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_SCOPE_SCHEMA);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SCOPE_SCHEMA";
            col.Name = col.Label;
            col.Size = maxSchemaNameLen;
            col.IsNull = false;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.UDT_ATTR_SCOPE_TABLE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SCOPE_TABLE";
            col.Name = col.Label;
            col.Size = maxTableNameLen;
            col.IsNull = false;
            columns.Add(col);
            // SOURCE_DATA_TYPE is the last column, a NoNulls SMALLINT.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.UDT_ATTR_SOURCE_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SOURCE_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 21 columns.
            return columns;
        }
        /// <summary>
        /// Type-info layout. It needs no length limits, because every width is fixed. Labels depend
        /// on both the naming scheme and whether the interface is JDBC.
        /// </summary>
        private static IList<DSIMetadataColumn> CreateTypeInfoMetadata(IStatement statement)
        {
            DataAccessAPI api = GetAPI(statement);
            // JDBC is checked separately because GetAPI reports it as OTHER, which alone would
            // give the ODBC 3 labels.
            bool jdbc = IsJDBC(statement);
            List<DSIMetadataColumn> columns = new List<DSIMetadataColumn>();
            DSIMetadataColumn col;
            // TYPE_NAME is first and NoNulls, with the same fixed width of 128 as in the other
            // DATA_TYPE_NAME columns.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.DATA_TYPE_NAME);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "TYPE_NAME";
            col.Name = col.Label;
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.DATA_TYPE);
            // DATA_TYPE is declared nullable here but NoNulls in the columns, procedure-columns,
            // special-columns, function-columns and pseudo-columns layouts.
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.COLUMN_SIZE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // JDBC shares the ODBC2 spelling here and for AUTO_INCREMENT below, but not for MONEY
            // or RADIX, which stay ODBC2-only.
            col.Label = api == DataAccessAPI.ODBC2 || jdbc ? "PRECISION" : "COLUMN_SIZE"; // differs between ODBC and OLEDB
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.LITERAL_PREFIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "LITERAL_PREFIX";
            col.Name = col.Label;
            // LITERAL_PREFIX, LITERAL_SUFFIX and CREATE_PARAMS each have a fixed width of 32.
            col.Size = 32;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.LITERAL_SUFFIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "LITERAL_SUFFIX";
            col.Name = col.Label;
            col.Size = 32;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.CREATE_PARAM);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Tagged CREATE_PARAM but labelled CREATE_PARAMS, with a trailing S that the tag
            // lacks.
            col.Label = "CREATE_PARAMS";
            col.Name = col.Label;
            col.Size = 32;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.NULLABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "NULLABLE";
            col.Name = col.Label;
            columns.Add(col);
            // CASE_SENSITIVE and SEARCHABLE are NoNulls. UNSIGNED_ATTRIBUTE after them is
            // nullable.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.CASE_SENSITIVE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "CASE_SENSITIVE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SEARCHABLE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SEARCHABLE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.UNSIGNED_ATTRIBUTE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "UNSIGNED_ATTRIBUTE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.FIXED_PREC_SCALE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Only ODBC2 uses MONEY. JDBC and OLEDB both get FIXED_PREC_SCALE.
            col.Label = api == DataAccessAPI.ODBC2 ? "MONEY" : "FIXED_PREC_SCALE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.AUTO_UNIQUE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Traced: a JDBC environment gets AUTO_INCREMENT through the jdbc flag, and ODBC2 gets
            // it through api. ODBC 3 and OLEDB environments get AUTO_UNIQUE_VALUE.
            col.Label = api == DataAccessAPI.ODBC2 || jdbc ? "AUTO_INCREMENT" : "AUTO_UNIQUE_VALUE"; // differs between ODBC and OLEDB
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.WVarChar), MetadataSourceColumnTag.LOCAL_TYPE_NAME);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "LOCAL_TYPE_NAME";
            col.Name = col.Label;
            // A fixed width of 128, the same as TYPE_NAME at the start of this layout.
            col.Size = 128;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.MINIMUM_SCALE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "MINIMUM_SCALE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.MAXIMUM_SCALE);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "MAXIMUM_SCALE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.SQL_DATETIME_SUB);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "SQL_DATETIME_SUB";
            col.Name = col.Label;
            columns.Add(col);
            // NUM_PREC_RADIX is INTEGER in this layout, but SMALLINT in the columns and
            // procedure-columns layouts.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.Integer, true), MetadataSourceColumnTag.NUM_PREC_RADIX);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            // Only ODBC2 gets RADIX. A JDBC environment gets NUM_PREC_RADIX, because the jdbc flag
            // is not consulted here.
            col.Label = api == DataAccessAPI.ODBC2 ? "RADIX" : "NUM_PREC_RADIX";
            col.Name = col.Label;
            columns.Add(col);
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, true), MetadataSourceColumnTag.INTERVAL_PRECISION);
            col.IsNullable = Nullability.Nullable;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "INTERVAL_PRECISION";
            col.Name = col.Label;
            columns.Add(col);
            // Passes false and is NoNulls, as in the function-columns layout. It is the last
            // column.
            col = new DSIMetadataColumn(TypeMetadataFactory.CreateTypeMetadata(SqlType.SmallInt, false), MetadataSourceColumnTag.USER_DATA_TYPE);
            col.IsNullable = Nullability.NoNulls;
            col.IsSearchable = Searchable.PredicateNone;
            col.IsUpdatable = Updatable.ReadOnly;
            col.Label = "USER_DATA_TYPE";
            col.Name = col.Label;
            columns.Add(col);
            // Returns 20 columns, from TYPE_NAME through USER_DATA_TYPE.
            return columns;
        }
        /// <summary>
        /// Reads a name-length limit for use as a column size. A limit of 0 becomes 1024, so
        /// columns never get a zero width. For example, a property of 0 gives 1024 and a property
        /// of 128 gives 128.
        /// </summary>
        private static ushort GetMaxLength(IConnection in_connection, ConnectionPropertyKey in_key)
        {
            // The property must be stored as a boxed ushort. Unboxing any other type, even int,
            // throws InvalidCastException.
            ushort maxLength = (ushort)(in_connection.GetProperty(in_key));
            // Only 0 is replaced. Any value from 1 to 65535 passes through unchanged, so a limit
            // of 1 gives a column width of 1.
            if (maxLength == 0)
            {
                maxLength = 1024;
            }
            // The result therefore lies in the range 1 to 65535, and the builders assign it
            // straight to Size.
            return maxLength;
        }
        /// <summary>
        /// Naming schemes for labels, not raw API codes. The values are private to this class; only
        /// GetAPI produces them, and GetColumnName must cover each one.
        /// </summary>
        private enum DataAccessAPI
        {
            /// <summary>
            /// These numbers are not the raw API codes. For example, raw 0 can map to ODBC2 (0) or
            /// to OTHER (2), and raw 3 maps to OLEDB (1).
            /// </summary>
            ODBC2 = 0,
            OLEDB = 1,
            OTHER = 2
        }
    }
}
