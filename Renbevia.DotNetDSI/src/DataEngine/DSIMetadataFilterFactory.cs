using System;
using System.Collections.Generic;
using Renbevia.DotNetDSI.DataEngine.Filters;
using Renbevia.DotNetDSI.Properties;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// DSI implementation of the Metadata functionality
    /// </summary>
    internal class DSIMetadataFilterFactory
    {
        #region Members

        private bool m_PerformFiltering;

        #endregion

        #region Private

        /// <summary>
        /// Creates filters based on the provided metadata source and filter values.
        /// </summary>
        private class FilterCreator
        {
            /// <summary>
            /// True to perform filtering.
            /// </summary>
            private bool performFiltering;

            /// <summary>
            /// The filter values.
            /// </summary>
            private IList<object> filterValues;

            /// <summary>
            /// 0-based index of the filter value.
            /// </summary>
            private int filterValueIndex;

            /// <summary>
            /// The escape character.
            /// </summary>
            private string escapeChar;

            /// <summary>
            /// The identifier character.
            /// </summary>
            private string identifierQuoteChar;

            /// <summary>
            /// If true, the filters will be appended as metadata id arguments.
            /// </summary>
            private bool filterAsIdentifier;

            /// <summary>
            /// The type of the API.
            /// </summary>
            private int apiType;

            /// <summary>
            /// The API version.
            /// </summary>
            private int apiVersion;

            /// <summary>
            /// The filters.
            /// </summary>
            private IList<IFilter> filters = new List<IFilter>();

            /// <summary>
            /// The restrictions.
            /// </summary>
            private IDictionary<MetadataSourceColumnTag, string> restrictions =
                new Dictionary<MetadataSourceColumnTag, string>(MetadataSourceColumnTagComparator.Default);

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="filterValues">The filter values.</param>
            /// <param name="escapeChar">The escape character.</param>
            /// <param name="identifierQuoteChar">The identifier character.</param>
            /// <param name="filterAsIdentifier">If true, the filters will be appended as metadata id arguments.</param>
            /// <param name="performFiltering">True to perform filtering.</param>
            /// <param name="environment">[in, optional] If non-null, the environment.</param>
            public FilterCreator(
                IList<object> filterValues,
                string escapeChar,
                string identifierQuoteChar,
                bool filterAsIdentifier,
                bool performFiltering,
                IEnvironment environment)
            {
                // Each FilterCreator serves a single CreateFilters call: filterValueIndex only
                // moves forward and the filters and restrictions collections are handed out by
                // reference, so an instance must not be reused.
                this.performFiltering = performFiltering;
                this.filterValues = filterValues;
                this.escapeChar = escapeChar;
                this.identifierQuoteChar = identifierQuoteChar;
                this.filterAsIdentifier = filterAsIdentifier;

                // Both properties are unboxed straight to int, so the environment must return
                // boxed ints for these keys or the casts throw InvalidCastException.
                if (environment != null)
                {
                    apiType = (int)environment.GetProperty(
                        EnvironmentPropertyKey.DSI_ENV_DATA_ACCESS_API);
                    apiVersion = (int)environment.GetProperty(
                        EnvironmentPropertyKey.DSI_ENV_ODBC_VERSION);
                }
                else
                {
                    // Without an environment the creator behaves as ODBC 3.x: IsODBC3X is true and
                    // IsAdoNet is false.
                    apiType = 0;
                    apiVersion = 3;
                }
            }

            /// <summary>
            /// Creates filters based on the provided metadata source and filter values.
            /// </summary>
            /// <param name="metadataSourceID">The metadata source.</param>
            /// <param name="filters">[out] The filters.</param>
            /// <param name="restrictions">[out] The restrictions.</param>
            public void CreateFilters(
                MetadataSourceID metadataSourceID,
                out IList<IFilter> filters,
                out IDictionary<MetadataSourceColumnTag, string> restrictions)
            {
                // Each case consumes filterValues in a fixed order; the caller must supply the
                // arguments for that lookup in exactly that order, or values land on the wrong
                // columns or the index runs past the end of the list.
                switch (metadataSourceID)
                {
                    case MetadataSourceID.CatalogSchemaOnly:
                        CreateCatalogSchemaOnlyFilters();
                        break;
                    case MetadataSourceID.ColumnPrivileges:
                        CreateColumnPrivilegesFilters();
                        break;
                    case MetadataSourceID.Columns:
                        CreateColumnsFilters();
                        break;
                    case MetadataSourceID.ForeignKeys:
                        CreateForeignKeysFilters();
                        break;
                    case MetadataSourceID.PrimaryKeys:
                        CreatePrimaryKeysFilters();
                        break;
                    case MetadataSourceID.ProcedureColumns:
                        CreateProcedureColumnsFilters();
                        break;
                    case MetadataSourceID.Procedures:
                        CreateProceduresFilters();
                        break;
                    case MetadataSourceID.SpecialColumns:
                        CreateSpecialColumnsFilters();
                        break;
                    case MetadataSourceID.Statistics:
                        CreateStatisticsFilters();
                        break;
                    case MetadataSourceID.TablePrivileges:
                        CreateTablePrivilegesFilters();
                        break;
                    case MetadataSourceID.CatalogOnly:
                        CreateCatalogOnlyFilters();
                        break;
                    case MetadataSourceID.SchemaOnly:
                        CreateSchemaOnlyFilters();
                        break;
                    case MetadataSourceID.TableTypeOnly:
                        CreateTableTypeOnlyFilters();
                        break;
                    case MetadataSourceID.Tables:
                        CreateTablesFilters();
                        break;
                    case MetadataSourceID.TypeInfo:
                        CreateTypeInfoFilters();
                        break;
                    case MetadataSourceID.FunctionsJdbc4:
                        CreateFunctionsJdbc4Filters();
                        break;
                    case MetadataSourceID.FunctionColumnsJdbc4:
                        CreateFunctionColumnsJdbc4Filters();
                        break;
                    case MetadataSourceID.PseudoColumnsJdbc41:
                        CreatePseudoColumnsJdbc41Filters();
                        break;
                    case MetadataSourceID.AttributesJdbc:
                        CreateAttributesFilters();
                        break;
                    case MetadataSourceID.SupertablesJdbc:
                        CreateSupertablesFilters();
                        break;
                    case MetadataSourceID.SupertypesJdbc:
                        CreateSupertypesFilters();
                        break;
                    case MetadataSourceID.UdtJdbc:
                        CreateUDTFilters();
                        break;
                    default:
                        throw ExceptionBuilder.CreateException(Resources.INVALID_METADATA_ID);
                }

                // The out parameters receive the instance's own collections, not copies.
                filters = this.filters;
                restrictions = this.restrictions;
            }

            #region Util

            /// <summary>
            /// Adds a restriction with 'value' if it is non-null.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            /// <param name="value">The value.</param>
            private void AddRestriction(MetadataSourceColumnTag columnTag, object value)
            {
                // A null argument means no restriction on that column; the filter itself is still
                // added by the caller.
                if (value != null)
                {
                    // Dictionary.Add throws ArgumentException if the same tag is restricted twice,
                    // so no lookup may add a restriction for one column more than once.
                    restrictions.Add(columnTag, value.ToString());
                }
            }

            /// <summary>
            /// Gets the next filter value.
            /// </summary>
            /// <returns>
            /// The filter value.
            /// </returns>
            private object GetNextFilterValue()
            {
                // Throws ArgumentOutOfRangeException when the caller passed fewer values than the
                // lookup consumes.
                return filterValues[filterValueIndex++];
            }

            /// <summary>
            /// Peek next filter value.
            /// </summary>
            /// <returns>
            /// An object.
            /// </returns>
            private object PeekNextFilterValue()
            {
                // Reads without advancing, so the next Add* call still consumes this same value.
                return filterValues[filterValueIndex];
            }

            /// <summary>
            /// Adds an IsNullOrEmptyFilter for the column and a restriction with the next 
            /// filter value.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            private void AddIsNullOrEmptyFilter(MetadataSourceColumnTag columnTag)
            {
                var value = GetNextFilterValue();
                filters.Add(new IsNullOrEmptyFilter(columnTag));
                AddRestriction(columnTag, value);
            }

            /// <summary>
            /// Creates and adds IFilter to filters based on the identifier filter parameters.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            private void AddIdentifierFilter(MetadataSourceColumnTag columnTag)
            {
                var value = GetNextFilterValue();
                filters.Add(new IdentifierFilter(columnTag, value, identifierQuoteChar));
                AddRestriction(columnTag, value);
            }

            /// <summary>
            /// Creates and adds StringPatternFilter to filters based on the string pattern filter 
            /// parameters unless filterAsIdentifier is true.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            private void AddPatternFilter(MetadataSourceColumnTag columnTag)
            {
                if (filterAsIdentifier)
                {
                    AddIdentifierFilter(columnTag);
                    return;
                }
                var value = GetNextFilterValue();
                var filter = new StringPatternFilter(columnTag, value, escapeChar);
                filters.Add(filter);
                // When filtering is done here and the value holds a pattern, it is not passed on
                // as a restriction, since the pattern filter does the matching; a literal value,
                // or filtering turned off, still yields a restriction.
                if (!filter.HasPatternFilter || !performFiltering)
                {
                    AddRestriction(columnTag, value);
                }
            }

            /// <summary>
            /// Creates and adds StringFilter to filters based on the string filter parameters 
            /// unless filterAsIdentifier is true.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            private void AddStringFilter(MetadataSourceColumnTag columnTag)
            {
                if (filterAsIdentifier)
                {
                    AddIdentifierFilter(columnTag);
                    return;
                }
                var value = GetNextFilterValue();
                filters.Add(new StringFilter(columnTag, value));
                AddRestriction(columnTag, value);
            }

            /// <summary>
            /// Creates and adds IFilter to filters based on the string list filter parameters.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            /// <param name="addRestriction">A restriction for the parameter has not already been 
            ///                              added and one should be if the value of the
            ///                              parameter is not null.</param>
            private void AddStringListFilter(MetadataSourceColumnTag columnTag, bool addRestriction)
            {
                var value = GetNextFilterValue();
                filters.Add(new StringListFilter(columnTag, value));
                // Tables passes !performFiltering here, so the type list becomes a restriction
                // only when this layer does no filtering; TableTypeOnly never adds one.
                if (addRestriction)
                {
                    AddRestriction(columnTag, value);
                }
            }

            /// <summary>
            /// Creates and adds ObjectFilter to filters based on the object filter parameters.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            private void AddObjectFilter(MetadataSourceColumnTag columnTag)
            {
                var value = GetNextFilterValue();
                filters.Add(new ObjectFilter(columnTag, value));
                AddRestriction(columnTag, value);
            }

            /// <summary>
            /// Adds an integer set filter.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            /// <param name="values">The values.</param>
            private void AddIntegerSetFilter(MetadataSourceColumnTag columnTag, int[] values)
            {
                var filter = new IntegerSetFilter(columnTag, values);
                filters.Add(filter);
                // The restriction holds the set in string form as produced by the filter, not the
                // raw array.
                AddRestriction(columnTag, filter.GetStringFilter());
            }

            /// <summary>
            /// Creates a pattern or string filter for the column unless the next filter value is 
            /// the empty string, then calls AddIsNullOrEmptyFilter.
            /// </summary>
            /// <param name="columnTag">The column tag.</param>
            /// <param name="usePattern">True to use a pattern filter.</param>
            private void AddCatalogOrSchemaFilter(MetadataSourceColumnTag columnTag, bool usePattern)
            {
                // An empty string, as opposed to null, selects objects with no catalog or schema,
                // so it gets a null-or-empty filter instead of a match on the text. Peeking keeps
                // the value for whichever Add* call consumes it.
                if (string.Empty.Equals(PeekNextFilterValue()))
                {
                    AddIsNullOrEmptyFilter(columnTag);
                    return;
                }
                if (usePattern)
                {
                    AddPatternFilter(columnTag);
                    return;
                }
                AddStringFilter(columnTag);
            }

            /// <summary>
            /// Adds a catalog and schema filters.
            /// </summary>
            /// <param name="usePatternForCatalog">True to use pattern for catalog.</param>
            /// <param name="usePatternForSchema">True to use pattern for schema.</param>
            private void AddCatalogAndSchemaFilters(
                bool usePatternForCatalog = false,
                bool usePatternForSchema = true)
            {
                // Catalog is consumed before schema; callers must pass them in that order.
                AddCatalogOrSchemaFilter(
                    MetadataSourceColumnTag.CATALOG_NAME,
                    usePatternForCatalog);
                AddCatalogOrSchemaFilter(
                    MetadataSourceColumnTag.SCHEMA_NAME,
                    usePatternForSchema);
            }
            #endregion Util

            #region Create filters
            /// <summary>
            /// Creates the catalog schema only filters.
            /// </summary>
            private void CreateCatalogSchemaOnlyFilters()
            {
                AddCatalogAndSchemaFilters(false, true);
            }

            /// <summary>
            /// Creates the column privileges filters.
            /// </summary>
            private void CreateColumnPrivilegesFilters()
            {
                // Column privileges and statistics take schema as a plain string, not a pattern;
                // Columns and TablePrivileges allow a schema pattern.
                AddCatalogAndSchemaFilters(false, false);
                AddStringFilter(MetadataSourceColumnTag.TABLE_NAME);
                AddPatternFilter(MetadataSourceColumnTag.COLUMN_NAME);
            }

            /// <summary>
            /// Creates the columns filters.
            /// </summary>
            private void CreateColumnsFilters()
            {
                AddCatalogAndSchemaFilters(false, true);
                AddPatternFilter(MetadataSourceColumnTag.TABLE_NAME);
                AddPatternFilter(MetadataSourceColumnTag.COLUMN_NAME);
            }

            /// <summary>
            /// Creates the foreign keys filters.
            /// </summary>
            private void CreateForeignKeysFilters()
            {
                // Foreign key arguments come as the primary key triple first, then the foreign key
                // triple, six values in all.
                CreatePrimaryKeysFilters();
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.FOREIGN_KEY_CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.FOREIGN_KEY_SCHEMA_NAME, false);
                AddStringFilter(MetadataSourceColumnTag.FOREIGN_KEY_TABLE_NAME);
            }

            /// <summary>
            /// Creates the primary keys filters.
            /// </summary>
            private void CreatePrimaryKeysFilters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.PRIMARY_KEY_CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.PRIMARY_KEY_SCHEMA_NAME, false);
                AddStringFilter(MetadataSourceColumnTag.PRIMARY_KEY_TABLE_NAME);
            }

            /// <summary>
            /// Creates the procedure columns filters.
            /// </summary>
            private void CreateProcedureColumnsFilters()
            {
                // Procedure columns reuse the procedure arguments, then one more value for the
                // column name pattern.
                CreateProceduresFilters();
                AddPatternFilter(MetadataSourceColumnTag.COLUMN_NAME);
            }

            /// <summary>
            /// Creates the procedures filters.
            /// </summary>
            private void CreateProceduresFilters()
            {
                AddCatalogAndSchemaFilters(false, true);
                AddPatternFilter(MetadataSourceColumnTag.PROCEDURE_NAME);
            }

            /// <summary>
            /// Creates the special columns filters.
            /// </summary>
            private void CreateSpecialColumnsFilters()
            {
                // Special columns consume five values in this order: identifier type, catalog,
                // schema, table, scope, nullable. Identifier type and nullable become restrictions
                // only.
                AddRestriction(MetadataSourceColumnTag.IDENTIFIER_TYPE_TAG, GetNextFilterValue());
                AddCatalogAndSchemaFilters(false, false);
                AddStringFilter(MetadataSourceColumnTag.TABLE_NAME);
                AddObjectFilter(MetadataSourceColumnTag.SCOPE);
                AddRestriction(MetadataSourceColumnTag.NULLABLE_TAG, GetNextFilterValue());
            }

            /// <summary>
            /// Creates the statistics filters.
            /// </summary>
            private void CreateStatisticsFilters()
            {
                AddCatalogAndSchemaFilters(false, false);
                AddStringFilter(MetadataSourceColumnTag.TABLE_NAME);
                // Unique and reserved are passed on as restrictions only; no filter is built for
                // them.
                AddRestriction(MetadataSourceColumnTag.UNIQUE_TAG, GetNextFilterValue());
                AddRestriction(MetadataSourceColumnTag.RESERVED_TAG, GetNextFilterValue());
            }

            /// <summary>
            /// Creates the table privileges filters.
            /// </summary>
            private void CreateTablePrivilegesFilters()
            {
                AddCatalogAndSchemaFilters(false, true);
                AddPatternFilter(MetadataSourceColumnTag.TABLE_NAME);
            }

            /// <summary>
            /// Query if the API type is ADO.NET.
            /// </summary>
            /// <returns>
            /// true if the API type is ADO.NET, false if not.
            /// </returns>
            private bool IsAdoNet()
            {
                // 2 is the API type value this code treats as ADO.NET.
                return apiType == 2;
            }

            /// <summary>
            /// Query if the API type is ODBC and the ODBC API version is 3.X.
            /// </summary>
            /// <returns>
            /// true if ODBC API and version 3.X, false if not.
            /// </returns>
            private bool IsODBC3X()
            {
                // Any API version other than 2 counts as 3.x, including the default of 3 when no
                // environment is given.
                return apiType == 0
                    && apiVersion != 2;
            }

            /// <summary>
            /// Creates the catalog only filters.
            /// </summary>
            private void CreateCatalogOnlyFilters()
            {
                // For other APIs no value is consumed and no filter is added, so the whole catalog
                // list comes back.
                if (IsAdoNet())
                {
                    // With filterAsIdentifier the value is matched as an identifier; otherwise as
                    // a pattern.
                    AddCatalogOrSchemaFilter(MetadataSourceColumnTag.CATALOG_NAME, !filterAsIdentifier);
                }
            }

            /// <summary>
            /// Creates the schema only filters.
            /// </summary>
            private void CreateSchemaOnlyFilters()
            {
                if (IsAdoNet())
                {
                    AddCatalogOrSchemaFilter(MetadataSourceColumnTag.SCHEMA_NAME, !filterAsIdentifier);
                }
            }

            /// <summary>
            /// Creates the table type only filters.
            /// </summary>
            private void CreateTableTypeOnlyFilters()
            {
                if (IsAdoNet())
                {
                    AddStringListFilter(MetadataSourceColumnTag.TABLE_TYPE, false);
                }
            }

            /// <summary>
            /// Creates the tables filters.
            /// </summary>
            private void CreateTablesFilters()
            {
                // Catalog is matched as a pattern only for ODBC 3.x; schema and table always allow
                // patterns, and the table type list comes last.
                AddCatalogAndSchemaFilters(IsODBC3X(), true);
                AddPatternFilter(MetadataSourceColumnTag.TABLE_NAME);
                AddStringListFilter(MetadataSourceColumnTag.TABLE_TYPE, !performFiltering);
            }

            /// <summary>
            /// Creates the functions jdbc 4 filters.
            /// </summary>
            private void CreateFunctionsJdbc4Filters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.PROCEDURE_NAME);
            }

            /// <summary>
            /// Creates the function columns jdbc 4 filters.
            /// </summary>
            private void CreateFunctionColumnsJdbc4Filters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.PROCEDURE_NAME);
                AddPatternFilter(MetadataSourceColumnTag.COLUMN_NAME);
            }

            /// <summary>
            /// Creates the pseudo columns jdbc 41 filters.
            /// </summary>
            private void CreatePseudoColumnsJdbc41Filters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.TABLE_NAME);
                AddPatternFilter(MetadataSourceColumnTag.COLUMN_NAME);
            }

            /// <summary>
            /// Creates the supertables filters.
            /// </summary>
            private void CreateSupertablesFilters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.TABLE_NAME);
            }

            /// <summary>
            /// Creates the supertypes filters.
            /// </summary>
            private void CreateSupertypesFilters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.UDT_TYPE_NAME);
            }

            /// <summary>
            /// Creates the udt filters.
            /// </summary>
            private void CreateUDTFilters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.UDT_TYPE_NAME);

                // Every value after the type name pattern is read as a data type code. For
                // example, with 7 values and the index at 3 after catalog, schema and name, the
                // set gets 4 entries; with none left it is empty.
                int[] nums = new int[filterValues.Count - filterValueIndex];

                for (int ctr = 0; filterValueIndex < filterValues.Count; ctr++)
                {
                    // Values are parsed from their string form, so a null throws
                    // NullReferenceException and non-numeric text throws FormatException.
                    nums[ctr] = int.Parse(filterValues[filterValueIndex++].ToString());
                }
                AddIntegerSetFilter(MetadataSourceColumnTag.UDT_DATA_TYPE, nums);
            }

            /// <summary>
            /// Creates the attributes filters.
            /// </summary>
            private void CreateAttributesFilters()
            {
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_CATALOG_NAME, false);
                AddCatalogOrSchemaFilter(MetadataSourceColumnTag.UDT_SCHEMA_NAME, true);
                AddPatternFilter(MetadataSourceColumnTag.UDT_TYPE_NAME);
                AddPatternFilter(MetadataSourceColumnTag.UDT_ATTR_NAME);
            }

            /// <summary>
            /// Creates the type information filters.
            /// </summary>
            private void CreateTypeInfoFilters()
            {
                // Peeked so that a null or zero data type consumes nothing and adds no filter,
                // which returns every type.
                object dataTypeObject = PeekNextFilterValue();
                // The value must be a boxed Int16; unboxing any other numeric type throws
                // InvalidCastException.
                if (dataTypeObject != null && (Int16)dataTypeObject != 0)
                {
                    AddObjectFilter(MetadataSourceColumnTag.DATA_TYPE);
                }
            }
            #endregion Create filters
        }

        #endregion Private

        #region Internal functions

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="performFiltering">True to perform filtering.</param>
        internal DSIMetadataFilterFactory(bool performFiltering)
        {
            // Decides whether pattern filtering is done in this layer, which changes which values
            // also become restrictions.
            m_PerformFiltering = performFiltering;
        }

        /// <summary>
        /// Creates filters based on the provided metadata source and filter values.
        /// </summary>
        /// <param name="metadataSourceID">The metadata source.</param>
        /// <param name="filterValues">The filter values.</param>
        /// <param name="escapeChar">The escape character.</param>
        /// <param name="identifierQuoteChar">The identifier character.</param>
        /// <param name="filterAsIdentifier">If true, the filters will be appended as metadata id arguments.</param>
        /// <param name="filters">[out] The filters.</param>
        /// <param name="restrictions">[out] The restrictions.</param>
        /// <param name="environment">[in, optional] If non-null, the environment.</param>
        public void CreateFilters(
            MetadataSourceID metadataSourceID,
            IList<object> filterValues,
            string escapeChar,
            string identifierQuoteChar,
            bool filterAsIdentifier,
            out IList<IFilter> filters,
            out IDictionary<MetadataSourceColumnTag, string> restrictions,
            IEnvironment environment = null)
        {
            // A new FilterCreator is built for every call, so the index into the argument list
            // restarts at zero each time.
            new FilterCreator(
                filterValues,
                escapeChar,
                identifierQuoteChar,
                filterAsIdentifier,
                m_PerformFiltering,
                environment).CreateFilters(
                    metadataSourceID,
                    out filters,
                    out restrictions);
        }

        #endregion Internal functions
    }
}
