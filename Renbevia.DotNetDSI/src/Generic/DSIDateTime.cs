namespace Renbevia.DotNetDSI.Generic
{
    /// <summary>
    /// Datetime and single-field interval codes, as ODBC's SQL_CODE_ values.
    /// </summary>
    public static class DSIDateTime
    {
        public const int CD_UNINITIALIZED = 0;
        public const int CD_YEAR = 1;
        public const int CD_MONTH = 2;
        public const int CD_DAY = 3;
        public const int CD_HOUR = 4;
        public const int CD_MINUTE = 5;
        public const int CD_SECOND = 6;
    }

    /// <summary>
    /// Codes of the intervals with two fields, as ODBC's SQL_CODE_ values.
    /// </summary>
    public static class DSIInterval
    {
        public const int CD_YEAR_TO_MONTH = 7;
        public const int CD_DAY_TO_HOUR = 8;
        public const int CD_DAY_TO_MINUTE = 9;
        public const int CD_DAY_TO_SECOND = 10;
        public const int CD_HOUR_TO_MINUTE = 11;
        public const int CD_HOUR_TO_SECOND = 12;
        public const int CD_MINUTE_TO_SECOND = 13;
    }

    /// <summary>
    /// A year-to-month interval value.
    /// </summary>
    public struct DSIMonthSpan
    {
    }

    /// <summary>
    /// A day-to-second interval value.
    /// </summary>
    public struct DSITimeSpan
    {
    }
}
