/*
 * Serves a fixed list of 20 SQL types as a metadata result set, one row per type, in the order
 * InitializeDataTypes adds them. The constructor builds the list once, and restrictions never
 * filter it. The first MoveToNextRow after a reset positions on row 0, and later calls advance.
 * GetMetadata reads one field of the row at m_Current. CloseCursor and Dispose clear the fetching
 * flag, so the next MoveToNextRow starts over at row 0.
 */
using System.Collections.Generic;
using Renbevia.DotNetDSI.DataEngine;
using Renbevia.DotNetDSI;
using System;

namespace Synolor.Universe
{
    internal class UniverseTypeInfoMetadataSource : IMetadataSource, IDisposable
    {
        /// <summary>
        /// List order is the row order callers see.
        /// </summary>
        private List<TypeInfo> m_DataTypes = new List<TypeInfo>();
        /// <summary>
        /// False until the first MoveToNextRow after construction, MoveToBeforeFirstRow or
        /// CloseCursor. It tells MoveToNextRow whether to start at 0 or advance.
        /// </summary>
        private bool m_Fetching;
        private int m_Current;

        /// <summary>
        /// Every instance lists all 20 types, whatever restrictions are passed.
        /// </summary>
        public UniverseTypeInfoMetadataSource(IDictionary<MetadataSourceColumnTag, string> restrictions)
        {
            //restrictions are ignored.
            InitializeDataTypes();
        }

        /// <summary>
        /// Leaves m_Current unchanged. The cleared flag alone makes the next MoveToNextRow restart
        /// at 0.
        /// </summary>
        public void CloseCursor()
        {
            m_Fetching = false;
        }

        public virtual void Dispose()
        {
            CloseCursor();
        }

        /// <summary>
        /// Returns one field of the current type row. It always returns false because each value is
        /// complete in one call, so offset and maxSize are not used. Enum fields are cast to the
        /// short ODBC columns, and booleans become 1 or 0.
        /// </summary>
        public bool GetMetadata(MetadataSourceColumnTag columnTag, long offset, long maxSize, out object out_data)
        {
            // m_Current must name a valid row. After MoveToNextRow returns false, m_Current equals
            // the list count, and indexing throws ArgumentOutOfRangeException.
            switch (columnTag)
            {
                case MetadataSourceColumnTag.DATA_TYPE_NAME:
                    out_data = m_DataTypes[m_Current].TypeName;
                    return false;
                case MetadataSourceColumnTag.DATA_TYPE:
                    out_data = (short)m_DataTypes[m_Current].DataType;
                    return false;
                case MetadataSourceColumnTag.COLUMN_SIZE:
                    out_data = m_DataTypes[m_Current].ColumnSize;
                    return false;
                case MetadataSourceColumnTag.LITERAL_PREFIX:
                    out_data = m_DataTypes[m_Current].LiteralPrefix;
                    return false;
                case MetadataSourceColumnTag.LITERAL_SUFFIX:
                    out_data = m_DataTypes[m_Current].LiteralSuffix;
                    return false;
                case MetadataSourceColumnTag.CREATE_PARAM:
                    out_data = m_DataTypes[m_Current].CreateParams;
                    return false;
                case MetadataSourceColumnTag.NULLABLE:
                    out_data = (short)m_DataTypes[m_Current].Nullable;
                    return false;
                case MetadataSourceColumnTag.CASE_SENSITIVE:
                    out_data = (short)(m_DataTypes[m_Current].CaseSensitive ? 1 : 0);
                    return false;
                case MetadataSourceColumnTag.SEARCHABLE:
                    out_data = (short)m_DataTypes[m_Current].Searchable;
                    return false;
                case MetadataSourceColumnTag.UNSIGNED_ATTRIBUTE:
                    out_data = (short)(m_DataTypes[m_Current].UnsignedAttr ? 1 : 0);
                    return false;
                case MetadataSourceColumnTag.FIXED_PREC_SCALE:
                    out_data = m_DataTypes[m_Current].FixedPrecScale;
                    return false;
                case MetadataSourceColumnTag.AUTO_UNIQUE:
                    out_data = (short)(m_DataTypes[m_Current].AutoUnique ? 1 : 0);
                    return false;
                case MetadataSourceColumnTag.LOCAL_TYPE_NAME:
                    // Reuses TypeName, so the local name always matches DATA_TYPE_NAME.
                    out_data = m_DataTypes[m_Current].TypeName;
                    return false;
                case MetadataSourceColumnTag.MINIMUM_SCALE:
                    out_data = m_DataTypes[m_Current].MinScale;
                    return false;
                case MetadataSourceColumnTag.MAXIMUM_SCALE:
                    out_data = m_DataTypes[m_Current].MaxScale;
                    return false;
                case MetadataSourceColumnTag.SQL_DATA_TYPE:
                    out_data = (short)m_DataTypes[m_Current].SqlDataType;
                    return false;
                case MetadataSourceColumnTag.SQL_DATETIME_SUB:
                    out_data = m_DataTypes[m_Current].SqlDatetimeSub;
                    return false;
                case MetadataSourceColumnTag.NUM_PREC_RADIX:
                    out_data = m_DataTypes[m_Current].NumPrecRadix;
                    return false;
                case MetadataSourceColumnTag.INTERVAL_PRECISION:
                    out_data = m_DataTypes[m_Current].IntervalPrecision;
                    return false;
                case MetadataSourceColumnTag.USER_DATA_TYPE:
                    // USER_DATA_TYPE is always 0, returned as an unsigned short.
                    out_data = (ushort)0;
                    return false;
                default:
                    // Any tag not listed above throws, with the tag's name in the message.
                    throw ExceptionBuilder.CreateException(Properties.Resources.METADATA_COLUMN_NOT_FOUND, columnTag.ToString());
            }
        }

        /// <summary>
        /// Because it also clears m_Fetching, the next MoveToNextRow sets m_Current to 0 again
        /// instead of skipping row 0. It returns whether any type exists, which is true for this
        /// list.
        /// </summary>
        public bool MoveToBeforeFirstRow()
        {
            m_Fetching = false;
            m_Current = 0;
            return m_Current < m_DataTypes.Count;
        }

        /// <summary>
        /// Tracing the 20 types: the first call gives 0 (true), the twentieth gives 19 (true), and
        /// the twenty-first gives 20, which fails the bounds test and returns false.
        /// </summary>
        public bool MoveToNextRow()
        {
            if (m_Fetching)
            {
                m_Current++;
            }
            else
            {
                m_Fetching = true;
                m_Current = 0;
            }
            return m_Current < m_DataTypes.Count;
        }

        /// <summary>
        /// The third CreateTypeInfo argument is the type's COLUMN_SIZE. Character types are
        /// quote-delimited and case sensitive. Fixed-length types take "LENGTH" and variable ones
        /// take "MAX LENGTH" as their creation parameter.
        /// </summary>
        private void InitializeDataTypes()
        {
            TypeInfo data = TypeInfo.CreateTypeInfo(SqlType.Char, "CHAR", 255);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.VarChar, "VARCHAR", 510);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "MAX LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);

            // Long character data reports a column size of 65500.
            data = TypeInfo.CreateTypeInfo(SqlType.LongVarChar, "LONGVARCHAR", 65500);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);

            // Binary literals take a 0x prefix with no suffix. Searchable.PredicateNone keeps these types
            // out of WHERE clauses.
            data = TypeInfo.CreateTypeInfo(SqlType.Binary, "BINARY", 512);
            data.CreateParams = "LENGTH";
            data.Searchable = Searchable.PredicateNone;
            data.LiteralPrefix = "0x";
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.VarBinary, "VARBINARY", 32767);
            data.CreateParams = "MAX LENGTH";
            data.Searchable = Searchable.PredicateNone;
            data.LiteralPrefix = "0x";
            m_DataTypes.Add(data);

            // This size still fits in an int, just under Int32.MaxValue (2147483647).
            data = TypeInfo.CreateTypeInfo(SqlType.LongVarBinary, "LONGVARBINARY", 2147483000);
            data.CreateParams = "LENGTH";
            data.Searchable = Searchable.PredicateNone;
            data.LiteralPrefix = "0x";
            m_DataTypes.Add(data);

            // BIT has size 1 and supports every WHERE comparison except LIKE.
            data = TypeInfo.CreateTypeInfo(SqlType.Bit, "BIT", 1);
            data.Searchable = Searchable.WhereNonDistinct;
            m_DataTypes.Add(data);

            // DECIMAL allows up to 38 digits with a scale from 0 to 38. Radix 10 means COLUMN_SIZE
            // counts decimal digits.
            data = TypeInfo.CreateTypeInfo(SqlType.Decimal, "DECIMAL", 38);
            data.CreateParams = "PRECISION,SCALE";
            data.Searchable = Searchable.WhereNonDistinct;
            data.UnsignedAttr = false;
            data.MinScale = 0;
            data.MaxScale = 38;
            data.NumPrecRadix = 10;
            m_DataTypes.Add(data);

            // Both floating types report radix 2. The integer and decimal types report 10.
            data = TypeInfo.CreateTypeInfo(SqlType.Double, "DOUBLE", 15);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 2;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.Real, "REAL", 7);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 2;
            m_DataTypes.Add(data);

            // Integer sizes are the decimal digits of each type's largest value: 3 for 255, 5 for
            // 32767, 10 for 2147483647 and 19 for 9223372036854775807.
            data = TypeInfo.CreateTypeInfo(SqlType.TinyInt, "TINYINT", 3);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 10;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.SmallInt, "SMALLINT", 5);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 10;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.Integer, "INTEGER", 10);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 10;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.BigInt, "BIGINT", 19);
            data.Searchable = Searchable.WhereNonDistinct;
            data.NumPrecRadix = 10;
            m_DataTypes.Add(data);

            // 29 fits "yyyy-mm-dd hh:mm:ss" (19 characters) plus a dot and nine fraction digits.
            data = TypeInfo.CreateTypeInfo(SqlType.Type_Timestamp, "TYPE_TIMESTAMP", 29);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            m_DataTypes.Add(data);

            // 10 fits "yyyy-mm-dd".
            data = TypeInfo.CreateTypeInfo(SqlType.Type_Date, "TYPE_DATE", 10);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            m_DataTypes.Add(data);

            // 8 fits "hh:mm:ss".
            data = TypeInfo.CreateTypeInfo(SqlType.Type_Time, "TYPE_TIME", 8);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            m_DataTypes.Add(data);

            // The wide character types repeat the narrow ones' sizes, quoting, case sensitivity
            // and creation parameters.
            data = TypeInfo.CreateTypeInfo(SqlType.WChar, "WCHAR", 255);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.WVarChar, "WVARCHAR", 510);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "MAX LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);

            data = TypeInfo.CreateTypeInfo(SqlType.WLongVarChar, "WLONGVARCHAR", 65500);
            data.LiteralPrefix = "'";
            data.LiteralSuffix = "'";
            data.CreateParams = "LENGTH";
            data.CaseSensitive = true;
            m_DataTypes.Add(data);
        }
    }
}
