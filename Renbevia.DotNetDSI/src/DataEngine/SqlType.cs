namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// SQL data types, valued with the ODBC SQL type codes.
    /// </summary>
    public enum SqlType : short
    {
        Char = 1,
        Numeric = 2,
        Decimal = 3,
        Integer = 4,
        SmallInt = 5,
        Float = 6,
        Real = 7,
        Double = 8,
        /// <summary>
        /// The verbose datetime code (SQL_DATETIME); concise types are Type_Date, Type_Time and
        /// Type_Timestamp.
        /// </summary>
        DateTime = 9,
        /// <summary>
        /// The verbose interval code (SQL_INTERVAL).
        /// </summary>
        Interval = 10,
        VarChar = 12,
        Type_Date = 91,
        Type_Time = 92,
        Type_Timestamp = 93,
        Interval_Year = 101,
        Interval_Month = 102,
        Interval_Day = 103,
        Interval_Hour = 104,
        Interval_Minute = 105,
        Interval_Second = 106,
        Interval_Year_To_Month = 107,
        Interval_Day_To_Hour = 108,
        Interval_Day_To_Minute = 109,
        Interval_Day_To_Second = 110,
        Interval_Hour_To_Minute = 111,
        Interval_Hour_To_Second = 112,
        Interval_Minute_To_Second = 113,
        LongVarChar = -1,
        Binary = -2,
        VarBinary = -3,
        LongVarBinary = -4,
        BigInt = -5,
        TinyInt = -6,
        Bit = -7,
        WChar = -8,
        WVarChar = -9,
        WLongVarChar = -10,
        Guid = -11,
        /// <summary>
        /// SQL_SS_TIMESTAMPOFFSET.
        /// </summary>
        DateTimeOffset = -155
    }
}
