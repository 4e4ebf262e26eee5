using System;

namespace Renbevia.DotNetDSIExt {
	/// <summary>
	/// Types of conditions that may be applied to an index column.
	/// </summary>
	public enum DSIExtColumnConditionType : short {
		/// <summary>
		/// NULL values ignored unless range is unbounded.
		/// </summary>
		COLUMN_CONDITION_IS_NOT_NULL = 1,
		/// <summary>
		/// Values continue from IS_NOT_NULL = 1, so IS_IN_RANGE is 2 and MAXIMUM is 6. Inserting a
		/// member shifts every later value.
		/// </summary>
		COLUMN_CONDITION_IS_IN_RANGE,
		COLUMN_CONDITION_IS_IN_SET,
		COLUMN_CONDITION_HAS_PREFIX,
		/// <summary>
		/// MINIMUM is 5 and MAXIMUM is 6, by position after HAS_PREFIX = 4.
		/// </summary>
		COLUMN_CONDITION_MINIMUM,
		COLUMN_CONDITION_MAXIMUM,
		/// <summary>
		/// Placeholder.
		/// </summary>
		COLUMN_CONDITION_INVALID
	};

	/// <summary>
	/// Metadata indicating how a given column may be asked to compare with other
	/// column data.
	/// <p/>
	/// Using the search operators (e.g. SQL_LIKE) will require UNICODE
	///
	/// </summary>
	public enum DSIExtColumnSearchableType : int {
		/// <summary>
		/// This column cannot be used in a WHERE clause.
		/// <p/>
		/// The limitation must be DSI-level, because OPS does not set
		/// compareflag/searchable
		/// </summary>
		DSI_PRED_NONE = 0,
		/// <summary>
		/// This column may only be used in comparisons against other char columns
		/// (char-to-char or char with unicode literal) using supported comparison
		/// operators (LIKE or "=")
		/// <p/>
		/// LIKE operator should be handled in this case as "=" (LIKE with "%" in the
		/// pattern is not supported). If LIKE has a % in the pattern, Analytic Engine must postfilter
		/// <p/>
		/// OPS stores this as "DSI_SEARCHABLE_LIKE_ONLY" compareflag setting
		/// </summary>
		DSI_PRED_CHAR = 1,
		/// <summary>
		/// This column may only be in basic comparisons (between for example)
		/// where the column can TYPE SAFELY be cast to the compared item.
		/// <p/>
		/// character case is NOT guaranteed to match
		/// <p/>
		/// CPP class: DSI_SEARCHABLE_LIKE_ONLY
		/// </summary>
		DSI_PRED_BASIC = 2,
		/// <summary>
		/// This column can be used normally in any WHERE clause with any Comparison
		/// Operator (binary comparison rules do not necessarily apply)
		/// <p/>
		/// conversions subject to type restrictions
		/// </summary>
		DSI_SEARCHABLE = 3
	};
}
