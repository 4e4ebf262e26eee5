using System;

using Renbevia.DotNetDSI.Generic;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    ///     Factory for TypeMetadata objects
    /// </summary>
    public class TypeMetadataFactory
    {
        #region Public Static Fields

        /// <summary>
        ///     Retrieves or set the single static instance of TypeMetadataFactory
        /// </summary>
        public static TypeMetadataFactory Instance { get; set; }

        #endregion

        #region Public Static Methods

        /// <summary>
        ///     Create instance of TypeMetadata for a specified DSI type
        /// </summary>
        /// <param name="type">The type of the column</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public static TypeMetadata CreateTypeMetadata(SqlType type)
        {
            // Defaults the source to DSII, so callers of this overload always get the DSII variant
            // of any source-dependent values such as time and timestamp precision.
            return CreateTypeMetadata(type, TypeMetadata.SourceType.DSII);
        }

        /// <summary>
        ///     Create instance of TypeMetadata for a specified DSI type and source
        /// </summary>
        /// <param name="type">The type of the column</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public static TypeMetadata CreateTypeMetadata(SqlType type, TypeMetadata.SourceType source)
        {
            // This switch only decides signedness before delegating: exact and approximate numeric
            // types are created as signed, and every other built-in type as unsigned.
            switch (type)
            {
                case SqlType.Numeric:
                case SqlType.Decimal:
                case SqlType.TinyInt:
                case SqlType.SmallInt:
                case SqlType.Integer:
                case SqlType.BigInt:
                case SqlType.Float:
                case SqlType.Real:
                case SqlType.Double:
                    // Numeric types, including the approximate ones, pass true so the integer
                    // cases below build signed metadata by default.
                    return CreateTypeMetadata(type, true, source);
                case SqlType.Char:
                case SqlType.VarChar:
                case SqlType.LongVarChar:
                case SqlType.WChar:
                case SqlType.WVarChar:
                case SqlType.WLongVarChar:
                case SqlType.Bit:
                case SqlType.Binary:
                case SqlType.VarBinary:
                case SqlType.LongVarBinary:
                case SqlType.Guid:
                    // Character, binary, bit and GUID types pass false; the constructor overloads
                    // used for them below take no signedness argument, so the flag has no effect
                    // there.
                    return CreateTypeMetadata(type, false, source);
                case SqlType.DateTime:
                case SqlType.Type_Date:
                case SqlType.Type_Time:
                case SqlType.Type_Timestamp:
                case SqlType.Interval_Year:
                case SqlType.Interval_Month:
                case SqlType.Interval_Day:
                case SqlType.Interval_Hour:
                case SqlType.Interval_Minute:
                case SqlType.Interval_Second:
                case SqlType.Interval_Year_To_Month:
                case SqlType.Interval_Day_To_Hour:
                case SqlType.Interval_Day_To_Minute:
                case SqlType.Interval_Day_To_Second:
                case SqlType.Interval_Hour_To_Minute:
                case SqlType.Interval_Hour_To_Second:
                case SqlType.Interval_Minute_To_Second:
                case SqlType.DateTimeOffset:
                    // DateTime is listed here but the overload it calls throws for it, so a
                    // verbose DateTime type can never yield metadata.
                    return CreateTypeMetadata(type, false, source);
                default:
                    {
                        // Anything outside the built-in list goes to the driver's factory. This
                        // needs Instance to have been set beforehand, because a static method has
                        // no other route to the override.
                        TypeMetadata customTypeMetadata = Instance.CreateCustomTypeMetadata((ushort)type, source);
                        if (customTypeMetadata == null)
                        {
                            // A custom factory signals "unknown type" by returning null, and that
                            // is turned into an invalid-type error here rather than handed back to
                            // the caller.
                            throw ExceptionBuilder.CreateException(
                                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
                        }
                        return customTypeMetadata;
                    }
            }
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="isSigned">True if the type is signed, output otherwise</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public static TypeMetadata CreateTypeMetadata(SqlType type, bool isSigned)
        {
            // By default set it to DSII.
            return CreateTypeMetadata(type, isSigned, TypeMetadata.SourceType.DSII);
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="isSigned">True if the type is signed, output otherwise</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public static TypeMetadata CreateTypeMetadata(SqlType type, bool isSigned, TypeMetadata.SourceType source)
        {
            // The three numbers after the type name come straight from each case; Decimal, for
            // example, gets 38, 0, 38. Only the integer types pass isSigned through, and every
            // other type uses the overload without it.
            switch (type)
            {
                case SqlType.BigInt:
                    return new TypeMetadata(type, TypeMetadata.TN_BIGINT,
                        0, 0, 0, isSigned, source);
                case SqlType.Binary:
                    return new TypeMetadata(type, TypeMetadata.TN_BINARY,
                        0, 0, 0, source);
                case SqlType.Bit:
                    return new TypeMetadata(type, TypeMetadata.TN_BIT,
                        0, 0, 0, source);
                case SqlType.Char:
                    return new TypeMetadata(type, TypeMetadata.TN_CHAR,
                        0, 0, 0, source);
                case SqlType.Decimal:
                    // Decimal and Numeric share the same 38 / 0 / 38 values, so a change to one
                    // should normally be made to both.
                    return new TypeMetadata(type, TypeMetadata.TN_DECIMAL, 38,
                        0, 38, source);
                case SqlType.Double:
                    return new TypeMetadata(type, TypeMetadata.TN_DOUBLE, 15,
                        0, 15, source);
                case SqlType.Float:
                    return new TypeMetadata(type, TypeMetadata.TN_FLOAT, 15,
                        0, 15, source);
                case SqlType.Guid:
                    return new TypeMetadata(type, TypeMetadata.TN_GUID, 36,
                        0, 36, source);
                case SqlType.Integer:
                    return new TypeMetadata(type, TypeMetadata.TN_INTEGER,
                        0, 0, 0, isSigned, source);
                case SqlType.Interval_Day:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_DAY, 0,
                        0, 2, source);
                case SqlType.Interval_Day_To_Hour:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_DAY_TO_HOUR, 0,
                        0, 2, source);
                case SqlType.Interval_Day_To_Minute:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_DAY_TO_MINUTE,
                        0, 0, 2, source);
                case SqlType.Interval_Day_To_Second:
                    // Interval types that include seconds get 6 / 6 in the first two positions,
                    // while the ones without a seconds field get 0 / 0. All interval types get 2
                    // in the third position.
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_DAY_TO_SECOND, 6,
                        6, 2, source);
                case SqlType.Interval_Hour:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_HOUR, 0,
                        0, 2, source);
                case SqlType.Interval_Hour_To_Minute:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_HOUR_TO_MINUTE,
                        0, 0, 2, source);
                case SqlType.Interval_Hour_To_Second:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_HOUR_TO_SECOND,
                        6, 6, 2, source);
                case SqlType.Interval_Minute:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_MINUTE,
                        0, 0, 2, source);
                case SqlType.Interval_Minute_To_Second:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_MINUTE_TO_SECOND,
                        6, 6, 2, source);
                case SqlType.Interval_Month:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_MONTH, 0,
                        0, 2, source);
                case SqlType.Interval_Second:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_SECOND, 6,
                        6, 2, source);
                case SqlType.Interval_Year:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_YEAR,
                        0, 0, 2, source);
                case SqlType.Interval_Year_To_Month:
                    return new TypeMetadata(type, TypeMetadata.TN_INTERVAL_YEAR_TO_MONTH,
                        0, 0, 2, source);
                case SqlType.LongVarBinary:
                    return new TypeMetadata(type, TypeMetadata.TN_LONGVARBINARY,
                        0, 0, 0, source);
                case SqlType.LongVarChar:
                    return new TypeMetadata(type, TypeMetadata.TN_LONGVARCHAR,
                        0, 0, 0, source);
                case SqlType.Numeric:
                    return new TypeMetadata(type, TypeMetadata.TN_NUMERIC, 38,
                        0, 38, source);
                case SqlType.Real:
                    return new TypeMetadata(type, TypeMetadata.TN_REAL, 7,
                        0, 7, source);
                case SqlType.SmallInt:
                    return new TypeMetadata(type, TypeMetadata.TN_SMALLINT,
                        0, 0, 0, isSigned, source);
                case SqlType.TinyInt:
                    return new TypeMetadata(type, TypeMetadata.TN_TINYINT,
                        0, 0, 0, isSigned, source);
                case SqlType.Type_Date:
                    return new TypeMetadata(type, TypeMetadata.TN_TYPE_DATE, 8,
                        0, 8, source);
                case SqlType.Type_Time:
                    // The values differ by source: for an Application source the first value is 7
                    // and the second is 0, otherwise both are 0.
                    if (source == TypeMetadata.SourceType.Application)
                    {
                        return new TypeMetadata(type, TypeMetadata.TN_TYPE_TIME,
                            7, 0, 0, source);
                    }
                    return new TypeMetadata(type, TypeMetadata.TN_TYPE_TIME,
                        0, 0, 0, source);
                case SqlType.Type_Timestamp:
                    // For an Application source the values are 7 / 0 / 0, otherwise 6 / 6 / 0, so
                    // the same SqlType can produce different metadata depending on where it came
                    // from.
                    if (source == TypeMetadata.SourceType.Application)
                    {
                        return new TypeMetadata(type, TypeMetadata.TN_TYPE_TIMESTAMP,
                            7, 0, 0, source);
                    }
                    return new TypeMetadata(type, TypeMetadata.TN_TYPE_TIMESTAMP,
                        6, 6, 0, source);
                case SqlType.DateTimeOffset:
                    return new TypeMetadata(type, TypeMetadata.TN_DATETIMEOFFSET,
                        6, 6, 0, source);
                case SqlType.VarBinary:
                    return new TypeMetadata(type, TypeMetadata.TN_VARBINARY,
                        0, 0, 0, source);
                case SqlType.VarChar:
                    return new TypeMetadata(type, TypeMetadata.TN_VARCHAR,
                        0, 0, 0, source);
                case SqlType.WChar:
                    return new TypeMetadata(type, TypeMetadata.TN_WCHAR,
                        0, 0, 0, source);
                case SqlType.WLongVarChar:
                    return new TypeMetadata(type, TypeMetadata.TN_WLONGVARCHAR,
                        0, 0, 0, source);
                case SqlType.WVarChar:
                    return new TypeMetadata(type, TypeMetadata.TN_WVARCHAR,
                        0, 0, 0, source);
                case SqlType.DateTime:
                    // DateTime is the verbose type code, not a concrete one, so it is rejected
                    // instead of being mapped to date, time or timestamp.
                    throw ExceptionBuilder.CreateException(Properties.Resources.INVALID_SQL_DATETIME);
                default:
                    {
                        // This is the isSigned overload of the custom hook; drivers must override
                        // it as well as the two-argument one, or signed lookups for custom types
                        // will fail.
                        TypeMetadata customTypeMetadata = Instance.CreateCustomTypeMetadata((ushort)type, isSigned, source);
                        if (customTypeMetadata == null)
                        {
                            throw ExceptionBuilder.CreateException(
                                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
                        }
                        return customTypeMetadata;
                    }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public TypeMetadata CreateTypeMetadata(int type)
        {
            // The range check has to come before the (short) cast. Without it, a large int would
            // wrap around to a short and could match a defined SqlType by accident; for example
            // 65536 + 5 would wrap to 5.
            if (short.MinValue <= type && short.MaxValue >= type
                && Enum.IsDefined(typeof(SqlType), (short)type))
            {
                // The int-to-SqlType cast here is safe to rely on because the value was just
                // confirmed to be a defined member.
                return CreateTypeMetadata((SqlType) type);
            }
            else if (0 <= type && ushort.MaxValue >= type)
            {
                TypeMetadata customTypeMetadata = CreateCustomTypeMetadata((ushort)type, TypeMetadata.SourceType.DSII);
                if (customTypeMetadata != null)
                {
                    return customTypeMetadata;
                }
            }

            // This is reached both for out-of-range ids and when the custom hook returns null.
            throw ExceptionBuilder.CreateException(
                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public TypeMetadata CreateTypeMetadata(int type, TypeMetadata.SourceType source)
        {
            // Same rule as the single-argument overload: check the short range first, then the
            // enum membership, then try the custom id in the ushort range.
            if (short.MinValue <= type && short.MaxValue >= type
                && Enum.IsDefined(typeof(SqlType), (short)type))
            {
                return CreateTypeMetadata((SqlType)type, source);
            }
            else if (0 <= type && ushort.MaxValue >= type)
            {
                TypeMetadata customTypeMetadata = CreateCustomTypeMetadata((ushort)type, source);
                if (customTypeMetadata != null)
                {
                    return customTypeMetadata;
                }
            }

            throw ExceptionBuilder.CreateException(
                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="isSigned">True if the type is signed, output otherwise</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public TypeMetadata CreateTypeMetadata(int type, bool isSigned)
        {
            // Same range-then-enum order as above, to avoid a wrapped cast matching the wrong
            // member.
            if (short.MinValue <= type && short.MaxValue >= type
                && Enum.IsDefined(typeof(SqlType), (short)type))
            {
                return CreateTypeMetadata((SqlType) type, isSigned, TypeMetadata.SourceType.DSII);
            }
            else if (0 <= type && ushort.MaxValue >= type)
            {
                TypeMetadata customTypeMetadata =
                    CreateCustomTypeMetadata((ushort)type, isSigned, TypeMetadata.SourceType.DSII);
                if (customTypeMetadata != null)
                {
                    return customTypeMetadata;
                }
            }

            throw ExceptionBuilder.CreateException(
                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="isSigned">True if the type is signed, output otherwise</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified SqlType</returns>
        public TypeMetadata CreateTypeMetadata(int type, bool isSigned, TypeMetadata.SourceType source)
        {
            // Same range-then-enum order as above.
            if (short.MinValue <= type && short.MaxValue >= type
                && Enum.IsDefined(typeof(SqlType), (short) type))
            {
                return CreateTypeMetadata((SqlType)type, isSigned, source);
            }
            else if (0 <= type && ushort.MaxValue >= type)
            {
                TypeMetadata customTypeMetadata =
                    CreateCustomTypeMetadata((ushort)type, isSigned, source);
                if (customTypeMetadata != null)
                {
                    return customTypeMetadata;
                }
            }

            throw ExceptionBuilder.CreateException(
                String.Format(Properties.Resources.INVALID_SQL_TYPE, type));
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified custom type</returns>
        /// <remarks>returns null if the custom type is not registered</remarks>
        protected virtual TypeMetadata CreateCustomTypeMetadata(ushort type, TypeMetadata.SourceType source)
        {
            // The default recognises no custom types; a null return tells the caller to throw an
            // invalid-type error.
            return null;
        }

        /// <summary>
        ///     Create TypeMetadata for the specified type identifier
        /// </summary>
        /// <param name="type">The type identifier</param>
        /// <param name="isSigned">True if the type is signed, output otherwise</param>
        /// <param name="source">The source of the parameter</param>
        /// <returns>Instance of the TypeMetadata corresponding to the specified custom type</returns>
        /// <remarks>returns null if the custom type is not registered</remarks>
        protected virtual TypeMetadata CreateCustomTypeMetadata(ushort type, bool isSigned, TypeMetadata.SourceType source)
        {
            // The default recognises no custom types; returning null here makes every caller raise
            // an invalid-type error.
            return null;
        }

        #endregion
    }
}
