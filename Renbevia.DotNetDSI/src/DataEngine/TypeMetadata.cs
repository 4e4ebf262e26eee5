/*
 * Holds a fixed description of a SQL type, which DSIColumn requires and exposes to hosts. Both
 * constructors store their arguments as given, with no range or null checks, and the shorter one
 * passes false for signedness to the longer one. Every property has a private setter that only the
 * constructor uses, so a description cannot change once built, and a column that needs a different
 * type needs a new TypeMetadata. The TN_ constants are upper-case names for SqlType members,
 * usable as typeName.
 */
namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Describes a SQL type: its code, name, precision, scale, length or interval leading
    /// precision, signedness, and whether the type came from the driver or the application.
    /// </summary>
    public class TypeMetadata
    {
        public const string TN_BIGINT = "BIGINT";
        public const string TN_BINARY = "BINARY";
        public const string TN_BIT = "BIT";
        public const string TN_CHAR = "CHAR";
        public const string TN_DATETIMEOFFSET = "DATETIMEOFFSET";
        public const string TN_DECIMAL = "DECIMAL";
        public const string TN_DOUBLE = "DOUBLE";
        public const string TN_FLOAT = "FLOAT";
        public const string TN_GUID = "GUID";
        public const string TN_INTEGER = "INTEGER";
        /// <summary>
        /// Interval names contain spaces and spell out both ends of the range, as INTERVAL DAY TO
        /// SECOND does for SqlType.Interval_Day_To_Second.
        /// </summary>
        public const string TN_INTERVAL_DAY = "INTERVAL DAY";
        public const string TN_INTERVAL_DAY_TO_HOUR = "INTERVAL DAY TO HOUR";
        public const string TN_INTERVAL_DAY_TO_MINUTE = "INTERVAL DAY TO MINUTE";
        public const string TN_INTERVAL_DAY_TO_SECOND = "INTERVAL DAY TO SECOND";
        public const string TN_INTERVAL_HOUR = "INTERVAL HOUR";
        public const string TN_INTERVAL_HOUR_TO_MINUTE = "INTERVAL HOUR TO MINUTE";
        public const string TN_INTERVAL_HOUR_TO_SECOND = "INTERVAL HOUR TO SECOND";
        public const string TN_INTERVAL_MINUTE = "INTERVAL MINUTE";
        public const string TN_INTERVAL_MINUTE_TO_SECOND = "INTERVAL MINUTE TO SECOND";
        public const string TN_INTERVAL_MONTH = "INTERVAL MONTH";
        public const string TN_INTERVAL_SECOND = "INTERVAL SECOND";
        public const string TN_INTERVAL_YEAR = "INTERVAL YEAR";
        public const string TN_INTERVAL_YEAR_TO_MONTH = "INTERVAL YEAR TO MONTH";
        public const string TN_LONGVARBINARY = "LONGVARBINARY";
        public const string TN_LONGVARCHAR = "LONGVARCHAR";
        public const string TN_NUMERIC = "NUMERIC";
        public const string TN_REAL = "REAL";
        public const string TN_SMALLINT = "SMALLINT";
        public const string TN_TINYINT = "TINYINT";
        /// <summary>
        /// The date and time names drop the TYPE_ prefix that their constants and the SqlType
        /// members Type_Date, Type_Time and Type_Timestamp carry.
        /// </summary>
        public const string TN_TYPE_DATE = "DATE";
        public const string TN_TYPE_TIME = "TIME";
        public const string TN_TYPE_TIMESTAMP = "TIMESTAMP";
        public const string TN_VARBINARY = "VARBINARY";
        public const string TN_VARCHAR = "VARCHAR";
        public const string TN_WCHAR = "WCHAR";
        public const string TN_WLONGVARCHAR = "WLONGVARCHAR";
        public const string TN_WVARCHAR = "WVARCHAR";

        /// <summary>
        /// Where the type description comes from: the driver (DSII) or the application.
        /// </summary>
        public enum SourceType
        {
            /// <summary>
            /// DSII is 0, the default value of a SourceType.
            /// </summary>
            DSII,
            Application
        }

        /// <summary>
        /// A type whose signedness does not apply is unsigned.
        /// </summary>
        public TypeMetadata(SqlType type, string typeName, short precision, short scale,
            int lengthOrIntervalPrecision, SourceType source)
            : this(type, typeName, precision, scale, lengthOrIntervalPrecision, false, source)
        {
        }

        /// <summary>
        /// Stores each argument unchanged, and nothing ties typeName to type, so a caller can pair
        /// a SqlType with any name.
        /// </summary>
        public TypeMetadata(SqlType type, string typeName, short precision, short scale,
            int lengthOrIntervalPrecision, bool isSigned, SourceType source)
        {
            Type = type;
            TypeName = typeName;
            Precision = precision;
            Scale = scale;
            // This is an int while precision and scale are shorts, so a length above 32767 fits
            // here but would not fit in Precision.
            LengthOrIntervalPrecision = lengthOrIntervalPrecision;
            IsSigned = isSigned;
            Source = source;
        }

        public SqlType Type { get; private set; }

        public string TypeName { get; private set; }

        public short Precision { get; private set; }

        public short Scale { get; private set; }

        /// <summary>
        /// The length of a character or binary type, or the leading precision of an interval.
        /// </summary>
        public int LengthOrIntervalPrecision { get; private set; }

        /// <summary>
        /// False for any type built with the six-argument constructor.
        /// </summary>
        public bool IsSigned { get; private set; }

        public SourceType Source { get; private set; }
    }
}
