using System;
using System.Linq;
using Renbevia.DotNetDSI;

namespace Renbevia.DotNetDSIExt {
	/// <summary>
	///  DSIEXT Data Engine Property Constants.
	/// </summary>
	public static class DSIExtPropertyValues {
		/// <summary>
		/// These flags are used to set the DSIExtDataEnginePropertyKey.DSIEXT_DATAENGINE_LOG_AETREES property.
		/// Controls which AE Tree will be logged.
		/// Log pre-optimization AE-tree.
		/// </summary>
		public const uint DSIEXT_LOG_PRE_OPTIMIZE = 1;

		/// <summary>
		/// Log post-reorder (canonicalization) AE-tree.
		/// </summary>
		public const uint DSIEXT_LOG_POST_REORDER = 2;

		/// <summary>
		/// Log post-optimization AE-tree.
		/// </summary>
		public const uint DSIEXT_LOG_POST_OPTIMIZE = 4;

		/// <summary>
		/// Log very final AE-tree.
		/// </summary>
		public const uint DSIEXT_LOG_POST_PASSDOWN = 8;

		/// <summary>
		/// Log the AE-tree after demorganization rule is applied.
		/// </summary>
		public const uint DSIEXT_LOG_POST_DEMORGAN = 16;

		/// <summary>
		/// Enable all AE-tree logging.
		/// </summary>
		public const uint DSIEXT_LOG_ALL_STEPS = 31;

		/// <summary>
		/// These flags are used to set the DSIExtDataEnginePropertyKey.DSIEXT_DATAENGINE_LOG_AETREES property.
		/// Controls whether if only-gentabbed tables will logged. This is a flag that
		/// can be ORed with any of the above.
		/// <para/>
		/// This option is useful for generating the Dot-format graph of only-gentabbed
		/// tables. The option is ignored for non-dot style logging.
		/// </summary>
		public const uint DSIEXT_LOG_DOT_GRAPH = 32;

	};


	/// <summary>
	///  The Property Identifier constants to be used in Set/GetDataEngineProperty function.
	/// </summary>
	public enum DSIExtDataEnginePropertyKey : int {

		/// <summary>
		/// Type: bool (Read-only)
		/// has_explicit_comparison.
		/// This property is deprecated as of version 6.0.1.
		/// The data engine will <b>not</b> make any particular guarantee about the
		/// behavior of empty strings.
		/// <para/>
		/// The data source should not depend on a particular behavior from data engine.
		/// If the value is set to TRUE, the query has at least one comparison that compares a
		/// nullable column with a non-NULL value. Data engine compares the non-null value
		/// last which causes the DSI Driver to see a NULL first and could return some rows that
		/// should not have been returned. DSI Driver should postfilter these.
		/// Example:
		/// "select * from tablename where col1 &lt; 10"
		/// DSI Driver may return a row where col1 is NULL. Data engine will eliminate this
		/// row even if the value is returned by DSI Driver.
		/// </summary>
		DSIEXT_DATAENGINE_NULL_EQUALS_EMPTY_STRING = 0,

		/// <summary>
		/// Type: int (Read-only)
		/// tableCachingEnabled.
		/// Property to control caching of inner tables for nested loop joins
		/// 0 = no caching
		/// 1 = enable on disk caching
		/// 2 = enable in-memory + on disk caching
		/// </summary>
		DSIEXT_DATAENGINE_TABLE_CACHING = 2,

		/// <summary>
		/// Type: bool (Read-Only)
		/// Indicates Whether the AE-Tree optimization steps should happen or not.
		/// </summary>
		DSIEXT_DATAENGINE_AETREE_OPTIMIZATION = 3,

		/// <summary>
		/// Type: unsigned int (Read-Only)
		/// Determines which AE-Trees will be logged.
		/// 0 = None (default)
		/// 1 = Log Pre-Optimization AE-Tree
		/// 2 = Log Post-Reorder/Canonicalization AE-Tree
		/// 4 = Log Post-Optimization AE-Tree
		/// 8 = Log Final AE-Tree
		/// 31 = Log All AE-Tree
		/// 
		/// Use the constants in the class DSIExtPropertyValues for this property.
		/// Combine (OR) any combinations of the above.and pass to the data engine's SetDataEngineProperty(...).
		/// 
		/// This property has no affect if the SET_DATAENGINE_LOG_PROPERTY is disabled.
		/// </summary>
		DSIEXT_DATAENGINE_LOG_AETREES = 4,

		/// <summary>
		/// Type: bool (Read-Only)
		/// </summary>
		DSIEXT_DATAENGINE_COALESCE_DUPLICATE_GROUP_BY_EXPRESSIONS = 5,
		
		/// <summary>
		/// Type: bool (Read-Only)
		/// Indicates whether or not to ignore the parser limits. A no-op in 6.5
		/// </summary>
		DSIEXT_DATAENGINE_IGNORE_PARSER_LIMITS = 6,

		/// <summary>
		/// Type: bool (Read-Only)
		/// </summary>
		DSIEXT_DATAENGINE_LOG_PARSETREE = 7,

		/// <summary>
		/// Type: bool (Read-Only)
		/// </summary>
		DSIEXT_DATAENGINE_LOG_ETREE = 8,

		/// <summary>
		/// Type: bool (Read-Only)
		/// Indicates whether or not  the data engine should check for a LessThan, UnaryMinus, and
		/// Integer literal when a JOIN condition is encountered to create a LessThanInclusive based off of the integer literal.
		/// </summary>
		DSIEXT_DATAENGINE_USE_DSII_INDEXES = 9,

		/// <summary>
		/// Type: int (Read-Write)
		/// Controls whether the data engine performs a sort (if applicable) when a
		/// subset of columns is being requested.
		/// 
		/// No effect if GetInterestingOrders is returning nothing.
		/// 
		/// Note that DSI implementations should still always return values pipelined,
		/// so this property is really only useful if the DSI can quickly determine a
		/// subset to the limit of the interesting orders.
		/// 
		/// non zero               - prefer index only access method
		/// </summary>
		DSIEXT_DATAENGINE_PREFER_INDEX_ONLY_SCANS = 10,

		/// <summary>
		/// Type: bool (Read-Write)
		/// Controls whether data engine uses the literal length
		/// instead of max(12, min(VARYING_COLUMN_WIDTH_LIMIT, literal_len*2))
		/// <para/>
		/// Value means:
		/// TRUE - max precision = literal_len
		/// FALSE - max precision = max(1, literal_len * 2)
		/// </summary>
		DSIEXT_DATAENGINE_USE_LITERAL_LEN_FOR_INSERT_PARAM_META = 11,

		/// <summary>
		/// Type: uint32_t (Read-Write)
		/// <para/>
		/// The maximum length of the fractional part of an exponent in the POWER
		/// function.
		/// <para/>
		/// By default MicroStrategy does not emit the Power function with a
		/// fractional exponent, and will throw an error if it sees one. Setting
		/// this property to an non-zero value, however, enables the support:
		/// any exponent must contain a fractional component (else, MicroStrategy
		/// will optimize it into a multiplication) no shorter than the specified
		/// value with trailing zeroes removed.
		/// <para/>
		/// For example, a value of (5) means that any exponent must contain at
		/// least two decimal places, while (7) means that any exponent must
		/// contain at least 4.
		/// <para/>
		/// Note: this is hard-upper-bounded (i.e. the Power function will never
		/// have a longer fractional component regardless of this value). The
		/// documented hard upper bound currently is 34 (the full precision of an
		/// Oracle double-precision floating point).
		/// </summary>
		DSIEXT_DATAENGINE_POWER_FN_FRACTIONAL_EXPONENT = 17,

		/// <summary>
		/// Type: bool (Read-Write)
		/// Indicates whether or not we should stream parameters pushed down
		/// to the DSI level.
		/// <para/>
		/// When this is false, the entire parameter set will be buffered in memory
		/// at once.
		/// </summary>
		DSIEXT_DATAENGINE_STREAM_PUSHED_PARAMS = 18
	};
}
