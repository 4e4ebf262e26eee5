using System;

using Renbevia.DotNetDSI.Generic;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    ///     Utility class for handling datasource types
    /// </summary>
    public class TypeUtilities
    {
        #region Public Static Fields

        /// <summary>
        ///     Retrieves or set the single static instance of TypeUtilities
        /// </summary>
        public static TypeUtilities Instance { get; set; }

        #endregion

        #region Public Static Methods

        /// <summary>
        ///     Returns true if the parameterized type is approximate numeric
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is approximate numeric, false otherwise</returns>
        public static bool IsApproximateNumericType(SqlType sqlType)
        {
            return SqlType.Real == sqlType || SqlType.Float == sqlType || SqlType.Double == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is a binary type
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is a binary type, false otherwise</returns>
        public static bool IsBinaryType(SqlType sqlType)
        {
            return SqlType.Binary == sqlType || SqlType.VarBinary == sqlType || SqlType.LongVarBinary == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is character or binary
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is character or binary, false otherwise</returns>
        public static bool IsCharacterOrBinaryType(SqlType sqlType)
        {
            // Wide character types count as character here, so WChar, WVarChar and WLongVarChar
            // all return true.
            return (IsBinaryType(sqlType) || IsCharacterType(sqlType) || IsWideCharacterType(sqlType));
        }

        /// <summary>
        ///     Returns true if the parameterized type is character type
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is character type, false otherwise</returns>
        public static bool IsCharacterType(SqlType sqlType)
        {
            return SqlType.Char == sqlType || SqlType.VarChar == sqlType || SqlType.LongVarChar == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is date, time, or timestamp
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is date, time or timestamp, false otherwise</returns>
        public static bool IsDateTimeType(SqlType sqlType)
        {
            // DateTimeOffset and the verbose DateTime code are not included, so this returns false
            // for both of them.
            return SqlType.Type_Date == sqlType || SqlType.Type_Time == sqlType
                   || SqlType.Type_Timestamp == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is exact numeric
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is approximate numeric, false otherwise</returns>
        public static bool IsExactNumericType(SqlType sqlType)
        {
            return SqlType.Numeric == sqlType || SqlType.Decimal == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is integer
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is integer, false otherwise</returns>
        public static bool IsIntegerType(SqlType sqlType)
        {
            return SqlType.TinyInt == sqlType || SqlType.SmallInt == sqlType || SqlType.Integer == sqlType
                   || SqlType.BigInt == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is interval
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is interval, false otherwise</returns>
        public static bool IsIntervalType(SqlType sqlType)
        {
            switch (sqlType)
            {
                case SqlType.Interval_Day:
                case SqlType.Interval_Day_To_Hour:
                case SqlType.Interval_Day_To_Minute:
                case SqlType.Interval_Day_To_Second:
                case SqlType.Interval_Hour:
                case SqlType.Interval_Hour_To_Minute:
                case SqlType.Interval_Hour_To_Second:
                case SqlType.Interval_Minute:
                case SqlType.Interval_Minute_To_Second:
                case SqlType.Interval_Month:
                case SqlType.Interval_Second:
                case SqlType.Interval_Year:
                case SqlType.Interval_Year_To_Month:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        ///     Returns true if the parameterized type is LOB type
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is LOB type, false otherwise</returns>
        public static bool IsLOBType(SqlType sqlType)
        {
            return SqlType.LongVarChar == sqlType || SqlType.WLongVarChar == sqlType
                   || SqlType.LongVarBinary == sqlType;
        }

        /// <summary>
        ///     Returns true if the parameterized type is wide character type
        /// </summary>
        /// <param name="sqlType">The sql type</param>
        /// <returns>True if the type is wide character type, false otherwise</returns>
        public static bool IsWideCharacterType(SqlType sqlType)
        {
            return SqlType.WChar == sqlType || SqlType.WVarChar == sqlType || SqlType.WLongVarChar == sqlType;
        }

        /// <summary>
        ///     Retrieves the verbose(interval or datetime) type associated with the parameterized concise type
        /// </summary>
        /// <param name="conciseType">The concise type</param>
        /// <returns>The verbose type associated with the concise type</returns>
        public static SqlType GetVerboseTypeFromConciseType(SqlType conciseType)
        {
            // Concise date, time and timestamp codes collapse to the verbose DateTime code, and
            // every concise interval code collapses to Interval. Any other type is returned
            // unchanged, including DateTimeOffset.
            if (SqlType.Type_Date == conciseType || SqlType.Type_Time == conciseType
                || SqlType.Type_Timestamp == conciseType)
            {
                return SqlType.DateTime;
            }
            else if (SqlType.Interval_Year == conciseType || SqlType.Interval_Year_To_Month == conciseType
                || SqlType.Interval_Month == conciseType || SqlType.Interval_Day == conciseType
                || SqlType.Interval_Day_To_Hour == conciseType || SqlType.Interval_Day_To_Minute == conciseType
                || SqlType.Interval_Day_To_Second == conciseType || SqlType.Interval_Hour == conciseType
                || SqlType.Interval_Hour_To_Minute == conciseType || SqlType.Interval_Hour_To_Second == conciseType
                || SqlType.Interval_Minute == conciseType || SqlType.Interval_Minute_To_Second == conciseType
                || SqlType.Interval_Second == conciseType)
            {
                return SqlType.Interval;
            }
            else
            {
                return conciseType;
            }
        }

        /// <summary>
        ///     Retrieves the DSI interval code associated with a concise type
        /// </summary>
        /// <param name="conciseType">The concise type</param>
        /// <returns>The interval code associated with the concise type</returns>
        public static short GetIntervalCodeFromConciseType(SqlType conciseType)
        {
            switch (conciseType)
            {
                // The datetime entries reuse interval codes from the DSIDateTime and DSIInterval
                // constants; Date and Interval_Year deliberately share the same code, as do Time
                // and Interval_Month, and Timestamp and Interval_Day.
                case SqlType.Type_Date:                         return DSIDateTime.CD_YEAR;
                case SqlType.Type_Time:                         return DSIDateTime.CD_MONTH;
                case SqlType.Type_Timestamp:                    return DSIDateTime.CD_DAY;
                case SqlType.Interval_Day:                      return DSIDateTime.CD_DAY;
                case SqlType.Interval_Day_To_Hour:              return DSIInterval.CD_DAY_TO_HOUR;
                case SqlType.Interval_Day_To_Minute:            return DSIInterval.CD_DAY_TO_MINUTE;
                case SqlType.Interval_Day_To_Second:            return DSIInterval.CD_DAY_TO_SECOND;
                case SqlType.Interval_Hour:                     return DSIDateTime.CD_HOUR;
                case SqlType.Interval_Hour_To_Minute:           return DSIInterval.CD_HOUR_TO_MINUTE;
                case SqlType.Interval_Hour_To_Second:           return DSIInterval.CD_HOUR_TO_SECOND;
                case SqlType.Interval_Minute:                   return DSIDateTime.CD_MINUTE;
                case SqlType.Interval_Minute_To_Second:         return DSIInterval.CD_MINUTE_TO_SECOND;
                case SqlType.Interval_Month:                    return DSIDateTime.CD_MONTH;
                case SqlType.Interval_Second:                   return DSIDateTime.CD_SECOND;
                case SqlType.Interval_Year:                     return DSIDateTime.CD_YEAR;
                case SqlType.Interval_Year_To_Month:            return DSIInterval.CD_YEAR_TO_MONTH;
                // Non-interval, non-datetime types get the uninitialized code instead of an
                // exception.
                default:                                        return DSIDateTime.CD_UNINITIALIZED;
            }
        }

        /// <summary>
        ///     Retrieves the type name associated with the parameterized sqlType
        /// </summary>
        /// <param name="type">The sql type</param>
        /// <returns>The type name associated with the sql type</returns>
        public static string GetTypeName(SqlType type)
        {
            switch (type)
            {
                case SqlType.BigInt:                    return TypeMetadata.TN_BIGINT;
                case SqlType.Binary:                    return TypeMetadata.TN_BINARY;
                case SqlType.Bit:                       return TypeMetadata.TN_BIT;
                case SqlType.Char:                      return TypeMetadata.TN_CHAR;
                case SqlType.Decimal:                   return TypeMetadata.TN_DECIMAL;
                case SqlType.Double:                    return TypeMetadata.TN_DOUBLE;
                case SqlType.Float:                     return TypeMetadata.TN_FLOAT;
                case SqlType.Guid:                      return TypeMetadata.TN_GUID;
                case SqlType.Integer:                   return TypeMetadata.TN_INTEGER;
                case SqlType.Interval_Year:             return TypeMetadata.TN_INTERVAL_YEAR;
                case SqlType.Interval_Month:            return TypeMetadata.TN_INTERVAL_MONTH;
                case SqlType.Interval_Day:              return TypeMetadata.TN_INTERVAL_DAY;
                case SqlType.Interval_Hour:             return TypeMetadata.TN_INTERVAL_HOUR;
                case SqlType.Interval_Minute:           return TypeMetadata.TN_INTERVAL_MINUTE;
                case SqlType.Interval_Second:           return TypeMetadata.TN_INTERVAL_SECOND;
                case SqlType.Interval_Year_To_Month:    return TypeMetadata.TN_INTERVAL_YEAR_TO_MONTH; 
                case SqlType.Interval_Day_To_Hour:      return TypeMetadata.TN_INTERVAL_DAY_TO_HOUR; 
                case SqlType.Interval_Day_To_Minute:    return TypeMetadata.TN_INTERVAL_DAY_TO_MINUTE;
                case SqlType.Interval_Day_To_Second:    return TypeMetadata.TN_INTERVAL_DAY_TO_SECOND;
                case SqlType.Interval_Hour_To_Minute:   return TypeMetadata.TN_INTERVAL_HOUR_TO_MINUTE;
                case SqlType.Interval_Hour_To_Second:   return TypeMetadata.TN_INTERVAL_HOUR_TO_SECOND;
                case SqlType.Interval_Minute_To_Second: return TypeMetadata.TN_INTERVAL_MINUTE_TO_SECOND;
                case SqlType.LongVarBinary:             return TypeMetadata.TN_LONGVARBINARY;
                case SqlType.LongVarChar:               return TypeMetadata.TN_LONGVARCHAR;
                case SqlType.Numeric:                   return TypeMetadata.TN_NUMERIC;
                case SqlType.Real:                      return TypeMetadata.TN_REAL;
                case SqlType.SmallInt:                  return TypeMetadata.TN_SMALLINT;
                case SqlType.TinyInt:                   return TypeMetadata.TN_TINYINT;
                case SqlType.Type_Date:                 return TypeMetadata.TN_TYPE_DATE;
                case SqlType.Type_Time:                 return TypeMetadata.TN_TYPE_TIME;
                case SqlType.Type_Timestamp:            return TypeMetadata.TN_TYPE_TIMESTAMP;
                case SqlType.DateTimeOffset:            return TypeMetadata.TN_DATETIMEOFFSET;
                case SqlType.VarBinary:                 return TypeMetadata.TN_VARBINARY;
                case SqlType.VarChar:                   return TypeMetadata.TN_VARCHAR;
                case SqlType.WChar:                     return TypeMetadata.TN_WCHAR;
                case SqlType.WLongVarChar:              return TypeMetadata.TN_WLONGVARCHAR;
                case SqlType.WVarChar:                  return TypeMetadata.TN_WVARCHAR;
                default:
                    // Unlike the factory, there is no custom-type fallback here, and DateTime also
                    // ends up in this branch.
                    throw ExceptionBuilder.CreateException(
                        Properties.Resources.INVALID_SQL_TYPE, type.ToString());
            }
        }

        /// <summary>
        ///     Retrieve the data engine sql type associated with the specified type
        /// </summary>
        /// <param name="type">The type</param>
        /// <returns>The sql type associated with the specified type</returns>
        public int GetSqlType(Type type)
        {
            bool isSigned;
            // This overload discards the signedness; callers that need to tell UInt32 from Int32
            // must use the out overload.
            return GetSqlType(type, out isSigned);
        }

        /// <summary>
        ///     Retrieve the data engine sql type associated with the specified type
        /// </summary>
        /// <param name="type">The type</param>
        /// <param name="isSigned">Output indicating whether the signed type is unsigned</param>
        /// <returns>The sql type associated with the specified type</returns>
        public int GetSqlType(Type type, out bool isSigned)
        {
            // Signed is the default, and only the unsigned CLR types (UInt16, UInt32, UInt64,
            // Byte) clear it. Note that Byte maps to an unsigned TinyInt and SByte to a signed
            // one.
            isSigned = true;

            // Compare strings is faster than comparing types.
            string stringType = type.ToString();
            // The match is on the full type name, so a type from another namespace with the same
            // short name will not match. Byte[] is matched as "System.Byte[]".
            switch (stringType)
            {
                case "System.Char":      return (int)SqlType.WChar;
                case "System.String":    return (int)SqlType.WVarChar;
                case "System.UInt16":
                    isSigned = false;    return (int)SqlType.SmallInt;
                case "System.Int16":     return (int)SqlType.SmallInt;
                case "System.UInt32":
                    isSigned = false;    return (int)SqlType.Integer;
                case "System.Int32":     return (int)SqlType.Integer;
                case "System.UInt64":
                    isSigned = false;    return (int)SqlType.BigInt;
                case "System.Int64":     return (int)SqlType.BigInt;
                case "System.Byte[]":    return (int)SqlType.VarBinary;
                case "System.Boolean":   return (int)SqlType.Bit;
                case "System.Decimal":   return (int)SqlType.Decimal;
                case "System.Double":    return (int)SqlType.Double;
                case "System.Single":    return (int)SqlType.Real;
                // Every DateTime maps to Timestamp, so date-only or time-only values still report
                // the Timestamp type.
                case "System.DateTime":  return (int)SqlType.Type_Timestamp;
                case "System.SByte":     return (int)SqlType.TinyInt;
                case "System.Byte":
                    isSigned = false;    return (int)SqlType.TinyInt;
                case "System.Guid":      return (int)SqlType.Guid;
                case "System.DateTimeOffset":   return (int)SqlType.DateTimeOffset;
                // TimeSpan and DSITimeSpan both map to Interval_Day_To_Second, while DSIMonthSpan
                // maps to Interval_Year_To_Month.
                case "System.TimeSpan":  return (int)SqlType.Interval_Day_To_Second;
                default:
                {
                    if (type == typeof(DSIMonthSpan))
                    {
                        return (int)SqlType.Interval_Year_To_Month;
                    }
                    else if (type == typeof(DSITimeSpan))
                    {
                        return (int)SqlType.Interval_Day_To_Second;
                    }

                    // The custom hook must set isSigned itself, because its out argument
                    // overwrites the default of true set above.
                    int customType = GetCustomSqlType(type, out isSigned);
                    // A return of 0 means "not handled", so 0 cannot be used as a custom type id.
                    if (0 == customType)
                    {
                        throw ExceptionBuilder.CreateException(
                            String.Format(Properties.Resources.UNSUPPORTED_OBJECT_TYPE, type.Name));
                    }

                    return customType;
                }
            }
        }

        /// <summary>
        ///     Retrieve the column size of the specified type
        /// </summary>
        /// <param name="typeMeta">The type to retrieve the column size for</param>
        /// <returns>The column size for the specified type</returns>
        public int GetColumnSize(TypeMetadata typeMeta)
        {
            switch (typeMeta.Type)
            {
                case SqlType.WLongVarChar:
                case SqlType.WVarChar:
                case SqlType.WChar:
                case SqlType.LongVarBinary:
                case SqlType.VarBinary:
                case SqlType.Binary:
                case SqlType.LongVarChar:
                case SqlType.Char:
                case SqlType.VarChar:
                    // For character and binary types the column size is the stored length, not a
                    // fixed width.
                    return typeMeta.LengthOrIntervalPrecision;
                case SqlType.Type_Time:
                    // Worked example: a time with precision 0 has size 8 (hh:mm:ss); with
                    // precision 3 it is 9 + 3 = 12, one extra for the decimal point.
                    return typeMeta.Precision == 0 ? 8 : 9 + typeMeta.Precision;
                case SqlType.Type_Date:
                    return 10;
                case SqlType.Type_Timestamp:
                    // Worked example: a timestamp with precision 0 has size 19; with precision 6
                    // it is 20 + 6 = 26.
                    return typeMeta.Precision == 0 ? 19 : 20 + typeMeta.Precision;
                case SqlType.Numeric:
                case SqlType.Decimal:
                    return typeMeta.Precision;
                case SqlType.Real:
                    return 7;
                case SqlType.Float:
                case SqlType.Double:
                    return 15;
                case SqlType.Guid:
                    return 36;
                case SqlType.Bit:
                    return 1;
                case SqlType.BigInt:
                    // An unsigned BigInt needs 20 digits, while a signed one needs 19 digits plus
                    // the sign, which is reported separately.
                    return typeMeta.IsSigned ? 19 : 20;
                case SqlType.Integer:
                    return 10;
                case SqlType.SmallInt:
                    return 5;
                case SqlType.TinyInt:
                    return 3;
                case SqlType.Interval_Year:
                case SqlType.Interval_Month:
                case SqlType.Interval_Day:
                case SqlType.Interval_Hour:
                case SqlType.Interval_Minute:
                    return typeMeta.LengthOrIntervalPrecision;
                case SqlType.Interval_Second:
                    // Interval_Second adds the fractional digits plus one for the point; for
                    // example, 2 leading digits with precision 6 gives 2 + 6 + 1 = 9.
                    return typeMeta.Precision == 0 ? typeMeta.LengthOrIntervalPrecision : typeMeta.LengthOrIntervalPrecision + typeMeta.Precision + 1;
                case SqlType.Interval_Year_To_Month:
                case SqlType.Interval_Day_To_Hour:
                case SqlType.Interval_Hour_To_Minute:
                    // Each extra field adds 3 for a separator and two digits; for example, a
                    // leading precision of 2 gives 2 + 3 = 5.
                    return typeMeta.LengthOrIntervalPrecision + 3;
                case SqlType.Interval_Day_To_Minute:
                    return typeMeta.LengthOrIntervalPrecision + 6;
                case SqlType.Interval_Day_To_Second:
                    // Day to second adds three two-digit fields with separators (+9). With
                    // fractional seconds it adds the precision plus the point; for example, 2 and
                    // 6 give 2 + 6 + 10 = 18.
                    return typeMeta.Precision == 0 ? typeMeta.LengthOrIntervalPrecision + 9 : typeMeta.LengthOrIntervalPrecision + typeMeta.Precision + 10;
                case SqlType.Interval_Hour_To_Second:
                    // Worked example: with leading precision 2 and precision 6 the size is 2 + 6 +
                    // 7 = 15; with no fraction it is 2 + 6 = 8.
                    return typeMeta.Precision == 0 ? typeMeta.LengthOrIntervalPrecision + 6 : typeMeta.LengthOrIntervalPrecision + typeMeta.Precision + 7;
                case SqlType.Interval_Minute_To_Second:
                    // Worked example: with leading precision 2 and precision 6 the size is 2 + 6 +
                    // 4 = 12; with no fraction it is 2 + 3 = 5.
                    return typeMeta.Precision == 0 ? typeMeta.LengthOrIntervalPrecision + 3 : typeMeta.LengthOrIntervalPrecision + typeMeta.Precision + 4;

                default:
                    throw ExceptionBuilder.CreateException(
                        String.Format(Properties.Resources.INVALID_SQL_TYPE, typeMeta.Type));
            }
        }

        /// <summary>
        ///     Retrieve the bytes per element of the specified type
        /// </summary>
        /// <param name="type">The type to retrieve the size of</param>
        /// <returns>The size of the specified type</returns>
        public int GetSizeInBytes(int type)
        {
            // Character and binary types, and custom types, are not listed: they go to
            // GetCustomSizeInBytes, whose default throws.
            switch (type)
            {
                case (int)SqlType.BigInt:           return 8;   // SQL_C_SBIGINT (signed long int).
                case (int)SqlType.Bit:              return 1;   // SQL_C_BIT (bool).
                case (int)SqlType.Type_Date:        return 6;   // SQL_C_TYPE_DATE.
                // DateTime shares the timestamp size of 16, and Float below shares the 8-byte
                // double size.
                case (int)SqlType.DateTime:
                case (int)SqlType.Type_Timestamp:   return 16;  // SQL_C_TYPE_TIMESTAMP.
                case 36:                            return 20;  // DateTimeOffset.
                case (int)SqlType.Decimal:          return 40;
                case (int)SqlType.Float:
                case (int)SqlType.Double:           return 8;   // SQL_C_DOUBLE.
                case (int)SqlType.Integer:          return 4;   // SQL_C_SLONG (signed long int).
                case (int)SqlType.Numeric:          return 40;
                case (int)SqlType.Real:             return 4;   // SQL_C_FLOAT (float).
                case (int)SqlType.SmallInt:         return 2;   // SQL_C_SSHORT (signed short int).
                case (int)SqlType.Type_Time:        return 6;   // SQL_C_TYPE_TIME.
                case (int)SqlType.TinyInt:          return 1;   // SQL_C_TINYINT (signed char).
                case (int)SqlType.Interval_Year:
                case (int)SqlType.Interval_Month:
                case (int)SqlType.Interval_Day:
                case (int)SqlType.Interval_Hour:
                case (int)SqlType.Interval_Minute:
                case (int)SqlType.Interval_Second:
                case (int)SqlType.Interval_Year_To_Month:
                case (int)SqlType.Interval_Day_To_Hour:
                case (int)SqlType.Interval_Day_To_Minute:
                case (int)SqlType.Interval_Day_To_Second:
                case (int)SqlType.Interval_Hour_To_Minute:
                case (int)SqlType.Interval_Hour_To_Second:
                case (int)SqlType.Interval_Minute_To_Second: return 34;
                case (int)SqlType.Guid:             return 16;  // SQL_C_GUID.
                default:
                    return GetCustomSizeInBytes(type);
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        ///     Retrieve the size of the specified custom type
        /// </summary>
        /// <param name="type">The type to retrieve the size of</param>
        /// <returns>The size of the specified type</returns>
        /// <remarks>Should be overriden by drivers with custom types</remarks>
        protected virtual int GetCustomSizeInBytes(int type)
        {
            // The default treats every custom type as invalid; drivers that define custom types
            // must override this.
            throw ExceptionBuilder.CreateException(
                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
        }

        /// <summary>
        ///     Retrieve the data engine sql type associated with the specified type
        /// </summary>
        /// <param name="type">The type</param>
        /// <param name="isSigned">Output indicating whether the signed type is unsigned</param>
        /// <returns>The sql type associated with the specified type</returns>
        /// <remarks>Should be overriden for drivers with custom types</remarks>
        protected virtual int GetCustomSqlType(Type type, out bool isSigned)
        {
            isSigned = false;
            // A return of 0 is the "unhandled" signal that GetSqlType checks for.
            return 0;
        }

        /// <summary>
        /// Retrieve the framework type associated with the specified SQL type
        /// </summary>
        /// <param name="type">The SQL type</param>
        /// <param name="isSigned">True if the type is signed</param>
        /// <returns>The CLR type corresponding to the specified SQL type</returns>
        public Type GetFrameworkType(int type, bool isSigned)
        {
            switch (type)
            {
                case (int)SqlType.WLongVarChar:
                case (int)SqlType.WVarChar:
                case (int)SqlType.WChar:
                case (int)SqlType.LongVarChar:
                case (int)SqlType.Char:
                case (int)SqlType.VarChar:
                    return typeof(string);

                case (int)SqlType.BigInt:
                    return isSigned ? typeof(Int64) : typeof(UInt64);

                case (int)SqlType.LongVarBinary:
                case (int)SqlType.VarBinary:
                case (int)SqlType.Binary:
                    return typeof(byte[]);

                case (int)SqlType.Bit:
                    return typeof(bool);

                case (int)SqlType.Decimal:
                case (int)SqlType.Numeric:
                    return typeof(decimal);

                case (int)SqlType.Double:
                case (int)SqlType.Float:
                    return typeof(double);

                case (int)SqlType.Integer:
                    return isSigned ? typeof(Int32) : typeof(UInt32);

                case (int)SqlType.Real:
                    return typeof(float);

                case (int)SqlType.SmallInt:
                    return isSigned ? typeof(Int16) : typeof(UInt16);

                case (int)SqlType.Type_Date:
                case (int)SqlType.Type_Time:
                case (int)SqlType.Type_Timestamp:
                    return typeof(DateTime);

                case (int)SqlType.DateTimeOffset:
                    return typeof(DateTimeOffset);

                case (int)SqlType.TinyInt:
                    return isSigned ? typeof(sbyte) : typeof(byte);

                case (int)SqlType.Interval_Year:
                case (int)SqlType.Interval_Month:
                case (int)SqlType.Interval_Day:
                case (int)SqlType.Interval_Hour:
                case (int)SqlType.Interval_Minute:
                case (int)SqlType.Interval_Second:
                case (int)SqlType.Interval_Year_To_Month:
                case (int)SqlType.Interval_Day_To_Hour:
                case (int)SqlType.Interval_Day_To_Minute:
                case (int)SqlType.Interval_Day_To_Second:
                case (int)SqlType.Interval_Hour_To_Minute:
                case (int)SqlType.Interval_Hour_To_Second:
                case (int)SqlType.Interval_Minute_To_Second:
                    return typeof(TimeSpan);

                case (int)SqlType.Guid:
                    return typeof(Guid);
                
                default:
                {
                    // Passing isSigned as out overwrites the caller's value; the hook's default
                    // clears it to false.
                    Type customType = GetCustomFrameworkType(type, out isSigned);
                    if (null == customType)
                    {
                        throw ExceptionBuilder.CreateException(
                            String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
                    }

                    return customType;
                }
            }
        }

        /// <summary>
        ///     Retrieve the framework type associated with the specified SQL type
        /// </summary>
        /// <param name="type">The SQL type</param>
        /// <param name="isSigned">True if the type is signed</param>
        /// <returns>The CLR type corresponding to the specified SQL type</returns>
        /// <remarks>Should be overriden for drivers with custom types</remarks>
        protected virtual Type GetCustomFrameworkType(int type, out bool isSigned)
        {
            isSigned = false;
            return null;
        }

        /// <summary>
        ///     Determines if the specified SQL type is best match for the datasource.
        /// </summary>
        /// <param name="sqlType">The sql type.</param>
        public bool IsBestMatch(int sqlType)
        {
            // These types are never reported as a best match, even though they are valid types.
            switch (sqlType)
            {
                case (int)SqlType.WLongVarChar:
                case (int)SqlType.WVarChar:
                case (int)SqlType.WChar:
                case (int)SqlType.LongVarBinary:
                case (int)SqlType.VarBinary:
                case (int)SqlType.LongVarChar:
                case (int)SqlType.Char:
                case (int)SqlType.Float:
                case (int)SqlType.Type_Date:
                case (int)SqlType.Type_Time:
                    return false;

                default:
                    // The short cast on values outside the short range can wrap around onto a
                    // defined member. If the value is not a defined member, the custom hook
                    // decides, and by default that hook accepts the type.
                    return Enum.IsDefined(typeof(SqlType), (short)sqlType) || IsCustomTypeBestMatch(sqlType);
            }
        }

        /// <summary>
        ///     Determines if the specified SQL type is best match for the datasource when the type
        /// </summary>
        /// <param name="sqlType">The sql type.</param>
        protected virtual bool IsCustomTypeBestMatch(int sqlType)
        {
            // By default every non-standard id is accepted as a best match.
            return true;
        }

        /// <summary>
        ///  Determines if the specified SQL type is a custom type.
        /// </summary>
        /// <param name="sqlType">The sql type.</param>
        /// <returns>True if this is a custom type that's supposed to be handled by the driver.</returns>
        /// <remarks> By default, this method returns false because the default implementation handles
        /// all the known SQL types in a generalized manner... so that all other types passed in
        /// are for some other purpose and are therefore not to be treated as custom types.</remarks>
        public virtual bool IsCustomType(int sqlType)
        {
            return false;
        }

        #endregion
    }
}
