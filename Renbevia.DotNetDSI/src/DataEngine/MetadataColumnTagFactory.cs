/*
 * Maps each metadata source ID to the ordered list of column tags that describes that source's
 * result columns. GetSourceTags is the only public entry. It switches on the ID and hands off to
 * one private builder per source, and each builder returns a new List, so a caller may add, remove
 * or reorder tags without changing what other callers get. No state is kept between calls and no
 * call must come first. The switch covers fewer IDs than DSIMetadataFilterFactory accepts:
 * CatalogSchemaOnly, the Jdbc IDs and UdtJdbc fall to the default and throw.
 */
using System;
using System.Collections.Generic;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Static and stateless, so GetSourceTags needs no setup, and every builder allocates a fresh
    /// list on each call.
    /// </summary>
    public static class MetadataColumnTagFactory
    {
        /// <summary>
        /// Gets the source tags.
        /// </summary>
        /// <param name="sourceID">Identifier for the source.</param>
        /// <returns>
        /// The source tags.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when an argument out of range error condition occurs.</exception>
        public static IList<MetadataSourceColumnTag> GetSourceTags(MetadataSourceID sourceID)
        {
            // One case per supported ID. An ID with no case here, such as CatalogSchemaOnly,
            // FunctionsJdbc4 or UdtJdbc, reaches the default and throws
            // ArgumentOutOfRangeException with no message, even though DSIMetadataFilterFactory
            // builds filters for those IDs.
            switch (sourceID)
            {
                // CatalogOnly, SchemaOnly and TableTypeOnly each map to a one-tag list, so those
                // sources describe a single column.
                case MetadataSourceID.CatalogOnly:
                    return GetCatalogOnlyTags();
                case MetadataSourceID.ColumnPrivileges:
                    return GetColumnPrivilegesTags();
                case MetadataSourceID.Columns:
                    return GetColumnsTags();
                case MetadataSourceID.ForeignKeys:
                    return GetForeignKeysTags();
                case MetadataSourceID.PrimaryKeys:
                    return GetPrimaryKeysTags();
                // ProcedureColumns yields 19 tags, one more than Columns, because
                // PROCEDURE_COLUMN_TYPE is added after COLUMN_NAME.
                case MetadataSourceID.ProcedureColumns:
                    return GetProcedureColumnsTags();
                case MetadataSourceID.Procedures:
                    return GetProceduresTags();
                case MetadataSourceID.SchemaOnly:
                    return GetSchemaOnlyTags();
                // SpecialColumns is the only source here whose list does not start with catalog
                // and schema tags; its first tag is SCOPE.
                case MetadataSourceID.SpecialColumns:
                    return GetSpecialColumnsTags();
                case MetadataSourceID.Statistics:
                    return GetStatisticsTags();
                case MetadataSourceID.TablePrivileges:
                    return GetTablePrivilegesTags();
                case MetadataSourceID.Tables:
                    return GetTablesTags();
                case MetadataSourceID.TableTypeOnly:
                    return GetTableTypeOnlyTags();
                // TypeInfo puts DATA_TYPE_NAME before DATA_TYPE, the reverse of the order in
                // Columns and ProcedureColumns.
                case MetadataSourceID.TypeInfo:
                    return GetTypeInfoTags();
                // Reached by any ID without a case, including an integer cast to MetadataSourceID
                // that names no member; this path returns no list.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Gets the catalog only tags.
        /// </summary>
        /// <returns>
        /// The catalog only tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetCatalogOnlyTags()
        {
            // Single tag, the same CATALOG_NAME that opens most of the other lists, so
            // catalog-only results share their tag with the catalog column of those sources.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME
            };
        }

        /// <summary>
        /// Gets the column privileges tags.
        /// </summary>
        /// <returns>
        /// The column privileges tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetColumnPrivilegesTags()
        {
            // Eight tags in ODBC SQLColumnPrivileges order: the table's catalog, schema and name,
            // the column, then grantor, grantee, privilege and whether it is grantable.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.TABLE_NAME,
                MetadataSourceColumnTag.COLUMN_NAME,
                MetadataSourceColumnTag.GRANTOR,
                MetadataSourceColumnTag.GRANTEE,
                MetadataSourceColumnTag.PRIVILEGE,
                MetadataSourceColumnTag.ISGRANTABLE,
            };
        }

        /// <summary>
        /// Gets the columns tags.
        /// </summary>
        /// <returns>
        /// The columns tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetColumnsTags()
        {
            // Eighteen tags, matching the ODBC SQLColumns result set position for position. The
            // tags after COLUMN_NAME are repeated in GetProcedureColumnsTags, so a change here
            // leaves the two lists out of step unless it is copied there too.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.TABLE_NAME,
                MetadataSourceColumnTag.COLUMN_NAME,
                MetadataSourceColumnTag.DATA_TYPE,
                MetadataSourceColumnTag.DATA_TYPE_NAME,
                MetadataSourceColumnTag.COLUMN_SIZE,
                MetadataSourceColumnTag.BUFFER_LENGTH,
                MetadataSourceColumnTag.DECIMAL_DIGITS,
                MetadataSourceColumnTag.NUM_PREC_RADIX,
                MetadataSourceColumnTag.NULLABLE,
                MetadataSourceColumnTag.REMARKS,
                MetadataSourceColumnTag.COLUMN_DEF,
                MetadataSourceColumnTag.SQL_DATA_TYPE,
                MetadataSourceColumnTag.SQL_DATETIME_SUB,
                MetadataSourceColumnTag.CHAR_OCTET_LENGTH,
                MetadataSourceColumnTag.ORDINAL_POSITION,
                MetadataSourceColumnTag.IS_NULLABLE
            };
        }

        /// <summary>
        /// Gets the foreign keys tags.
        /// </summary>
        /// <returns>
        /// The foreign keys tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetForeignKeysTags()
        {
            // Fourteen tags: the primary-key side (catalog, schema, table, column), then the
            // foreign-key side in the same shape, then KEY_SEQ, the update and delete rules, both
            // key names and DEFERRABILITY. The first four tags match GetPrimaryKeysTags, but that
            // list puts KEY_SEQ and PRIMARY_KEY_NAME right after the column.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.PRIMARY_KEY_CATALOG_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_SCHEMA_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_TABLE_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_COLUMN_NAME,
                MetadataSourceColumnTag.FOREIGN_KEY_CATALOG_NAME,
                MetadataSourceColumnTag.FOREIGN_KEY_SCHEMA_NAME,
                MetadataSourceColumnTag.FOREIGN_KEY_TABLE_NAME,
                MetadataSourceColumnTag.FOREIGN_KEY_COLUMN_NAME,
                MetadataSourceColumnTag.KEY_SEQ,
                MetadataSourceColumnTag.FOREIGN_KEY_UPDATE_RULE,
                MetadataSourceColumnTag.FOREIGN_KEY_DELETE_RULE,
                MetadataSourceColumnTag.FOREIGN_KEY_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_NAME,
                MetadataSourceColumnTag.DEFERRABILITY,
            };
        }

        /// <summary>
        /// Gets the primary keys tags.
        /// </summary>
        /// <returns>
        /// The primary keys tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetPrimaryKeysTags()
        {
            // Six tags that use the PRIMARY_KEY_* tags instead of CATALOG_NAME and its kin for the
            // table's own catalog, schema, table and column. These are the same tags
            // DSIMetadataFilterFactory filters and restricts on for PrimaryKeys and for the first
            // half of ForeignKeys.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.PRIMARY_KEY_CATALOG_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_SCHEMA_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_TABLE_NAME,
                MetadataSourceColumnTag.PRIMARY_KEY_COLUMN_NAME,
                MetadataSourceColumnTag.KEY_SEQ,
                MetadataSourceColumnTag.PRIMARY_KEY_NAME
            };
        }

        /// <summary>
        /// Gets the procedure columns tags.
        /// </summary>
        /// <returns>
        /// The procedure columns tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetProcedureColumnsTags()
        {
            // Procedure columns use the same column list as Columns, with PROCEDURE_NAME in place
            // of TABLE_NAME and the parameter kind after COLUMN_NAME.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.PROCEDURE_NAME,
                MetadataSourceColumnTag.COLUMN_NAME,
                MetadataSourceColumnTag.PROCEDURE_COLUMN_TYPE,
                MetadataSourceColumnTag.DATA_TYPE,
                MetadataSourceColumnTag.DATA_TYPE_NAME,
                MetadataSourceColumnTag.COLUMN_SIZE,
                MetadataSourceColumnTag.BUFFER_LENGTH,
                MetadataSourceColumnTag.DECIMAL_DIGITS,
                MetadataSourceColumnTag.NUM_PREC_RADIX,
                MetadataSourceColumnTag.NULLABLE,
                MetadataSourceColumnTag.REMARKS,
                MetadataSourceColumnTag.COLUMN_DEF,
                MetadataSourceColumnTag.SQL_DATA_TYPE,
                MetadataSourceColumnTag.SQL_DATETIME_SUB,
                MetadataSourceColumnTag.CHAR_OCTET_LENGTH,
                MetadataSourceColumnTag.ORDINAL_POSITION,
                MetadataSourceColumnTag.IS_NULLABLE
            };
        }

        /// <summary>
        /// Gets the procedures tags.
        /// </summary>
        /// <returns>
        /// The procedures tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetProceduresTags()
        {
            // Eight tags. NUM_INPUT_PARAMS, NUM_OUTPUT_PARAMS and NUM_RESULT_SETS sit between
            // PROCEDURE_NAME and REMARKS, and GetProcedureColumnsTags begins with the same first
            // three tags.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.PROCEDURE_NAME,
                MetadataSourceColumnTag.NUM_INPUT_PARAMS,
                MetadataSourceColumnTag.NUM_OUTPUT_PARAMS,
                MetadataSourceColumnTag.NUM_RESULT_SETS,
                MetadataSourceColumnTag.REMARKS,
                MetadataSourceColumnTag.PROCEDURE_TYPE
            };
        }

        /// <summary>
        /// Gets the schema only tags.
        /// </summary>
        /// <returns>
        /// The schema only tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetSchemaOnlyTags()
        {
            // Single SCHEMA_NAME tag, the same tag used for the schema column of the
            // catalog-scoped lists.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.SCHEMA_NAME
            };
        }

        /// <summary>
        /// Gets the special columns tags.
        /// </summary>
        /// <returns>
        /// The special columns tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetSpecialColumnsTags()
        {
            // Eight tags with no catalog, schema or table tag, starting with SCOPE and ending with
            // PSEUDO. SCOPE is also the one tag DSIMetadataFilterFactory builds an ObjectFilter
            // for in this source.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.SCOPE,
                MetadataSourceColumnTag.COLUMN_NAME,
                MetadataSourceColumnTag.DATA_TYPE,
                MetadataSourceColumnTag.DATA_TYPE_NAME,
                MetadataSourceColumnTag.COLUMN_SIZE,
                MetadataSourceColumnTag.BUFFER_LENGTH,
                MetadataSourceColumnTag.DECIMAL_DIGITS,
                MetadataSourceColumnTag.PSEUDO,
            };
        }

        /// <summary>
        /// Gets the statistics tags.
        /// </summary>
        /// <returns>
        /// The statistics tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetStatisticsTags()
        {
            // Thirteen tags in ODBC SQLStatistics order. ORDINAL_POSITION and COLUMN_NAME come
            // after the index identity tags and before the sort, cardinality, pages and
            // filter-condition tags.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.TABLE_NAME,
                MetadataSourceColumnTag.NON_UNIQUE_INDEX,
                MetadataSourceColumnTag.INDEX_QUALIFIER,
                MetadataSourceColumnTag.INDEX_NAME,
                MetadataSourceColumnTag.INDEX_TYPE,
                MetadataSourceColumnTag.ORDINAL_POSITION,
                MetadataSourceColumnTag.COLUMN_NAME,
                MetadataSourceColumnTag.INDEX_SORT_SEQUENCE,
                MetadataSourceColumnTag.INDEX_CARDINALITY,
                MetadataSourceColumnTag.INDEX_PAGES,
                MetadataSourceColumnTag.INDEX_FILTER_CONDITION,
            };
        }

        /// <summary>
        /// Gets the table privileges tags.
        /// </summary>
        /// <returns>
        /// The table privileges tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetTablePrivilegesTags()
        {
            // Seven tags: GetColumnPrivilegesTags without COLUMN_NAME, in the same order.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.TABLE_NAME,
                MetadataSourceColumnTag.GRANTOR,
                MetadataSourceColumnTag.GRANTEE,
                MetadataSourceColumnTag.PRIVILEGE,
                MetadataSourceColumnTag.ISGRANTABLE,
            };
        }

        /// <summary>
        /// Gets the tables tags.
        /// </summary>
        /// <returns>
        /// The tables tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetTablesTags()
        {
            // Five tags. TABLE_TYPE is also the tag DSIMetadataFilterFactory puts its
            // StringListFilter on for Tables and TableTypeOnly.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.CATALOG_NAME,
                MetadataSourceColumnTag.SCHEMA_NAME,
                MetadataSourceColumnTag.TABLE_NAME,
                MetadataSourceColumnTag.TABLE_TYPE,
                MetadataSourceColumnTag.REMARKS,
            };
        }

        /// <summary>
        /// Gets the table type only tags.
        /// </summary>
        /// <returns>
        /// The table type only tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetTableTypeOnlyTags()
        {
            // Single TABLE_TYPE tag, shared with GetTablesTags, so table-type results use the same
            // tag as the type column of Tables.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.TABLE_TYPE,
            };
        }

        /// <summary>
        /// Gets the type information tags.
        /// </summary>
        /// <returns>
        /// The type information tags.
        /// </returns>
        private static IList<MetadataSourceColumnTag> GetTypeInfoTags()
        {
            // Nineteen tags in ODBC SQLGetTypeInfo order. SQL_DATA_TYPE, SQL_DATETIME_SUB and
            // NUM_PREC_RADIX recur from Columns but at other positions. DATA_TYPE is the only tag
            // DSIMetadataFilterFactory filters TypeInfo on.
            return new List<MetadataSourceColumnTag>()
            {
                MetadataSourceColumnTag.DATA_TYPE_NAME,
                MetadataSourceColumnTag.DATA_TYPE,
                MetadataSourceColumnTag.COLUMN_SIZE,
                MetadataSourceColumnTag.LITERAL_PREFIX,
                MetadataSourceColumnTag.LITERAL_SUFFIX,
                MetadataSourceColumnTag.CREATE_PARAM,
                MetadataSourceColumnTag.NULLABLE,
                MetadataSourceColumnTag.CASE_SENSITIVE,
                MetadataSourceColumnTag.SEARCHABLE,
                MetadataSourceColumnTag.UNSIGNED_ATTRIBUTE,
                MetadataSourceColumnTag.FIXED_PREC_SCALE,
                MetadataSourceColumnTag.AUTO_UNIQUE,
                MetadataSourceColumnTag.LOCAL_TYPE_NAME,
                MetadataSourceColumnTag.MINIMUM_SCALE,
                MetadataSourceColumnTag.MAXIMUM_SCALE,
                MetadataSourceColumnTag.SQL_DATA_TYPE,
                MetadataSourceColumnTag.SQL_DATETIME_SUB,
                MetadataSourceColumnTag.NUM_PREC_RADIX,
                MetadataSourceColumnTag.INTERVAL_PRECISION,
            };
        }
    }
}
