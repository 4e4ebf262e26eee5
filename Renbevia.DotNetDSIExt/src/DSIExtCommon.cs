using System;
using System.Linq;
using System.ComponentModel;

using Renbevia.DotNetDSI;

using Renbevia.DotNetDSIExt.Properties;

namespace Renbevia.DotNetDSIExt {
	/// <summary>
	/// The Type of access a <c>IDSITable</c> instance has
	/// </summary>
	public enum DSIExtTableOpenType : short {
		/// <summary>
		/// The table must be read-only
		/// </summary>
		ReadOnly = 0, 
		/// <summary>
		/// The table must be read-write.
		/// If a <c>IDSITable</c> instance supports updates but the
		/// wrapper object is read-only, you will have stuck locks
		/// and dirty reads because you cannot downgrade locks.
		/// </summary>
		ReadWrite
	};

	/// <summary>
	/// The type of DML statement a transaction is executing
	/// </summary>
	public enum DSIExtDMLType : short {
		/// <summary>
		/// A <i>transaction</i> is inserting rows into this table.
		/// A table will never issue an insert statement itself.
		/// </summary>
		DML_INSERT = 0,
		/// <summary>
		/// A <i>transaction</i> is updating rows of this table.
		/// <para/>
		/// Tables pass this to indexes if the index is being updated (the column is
		/// part of the key)
		/// </summary>
		DML_UPDATE,
		/// <summary>
		/// A <i>transaction</i> is deleting rows from this table.
		/// <para/>
		/// Tables pass this to indexes if any column of an index is being deleted.
		/// </summary>
		DML_DELETE
	};

	/// <summary>
	/// Which access paths a table supports for a DML operation; the index metadata reports it
	/// through UpdateSupport and DeleteSupport.
	/// </summary>
	public enum DSIExtDMLSupportType : short {
		DMLSUPPORTS_NONE = 0,
		DMLSUPPORTS_INDEX_ONLY,
		/// <summary>
		/// Member values run 0 to 3 in declaration order, so BOTH is 3 and comes after the two
		/// single modes.
		/// </summary>
		DMLSUPPORTS_BOOKMARKS,
		DMLSUPPORTS_BOTH,
	}


	/// <summary>
	/// Range Endpoint Types for Condition:RANGE
	/// </summary>
	public enum DSIExtRangeEndpointType : int {
		/// <summary>
		/// How a RANGE condition treats its bound value; UNUSED marks a side with no bound.
		/// </summary>
		DSI_EXT_ENDPOINT_INCLUSIVE = 0,
		DSI_EXT_ENDPOINT_EXCLUSIVE = 1,
		DSI_EXT_ENDPOINT_UNUSED = 2
	};

	/// <summary>
	/// Sort Order Types for Condition:SORT order
	/// </summary>
	public enum DSIExtColumnSortOrderType : int {
		/// <summary>
		/// Values are fixed at 0, 1 and 2, so the ordering does not depend on where a member is
		/// declared.
		/// </summary>
		DSIEXT_SORT_ASCENDING = 0,
		DSIEXT_SORT_DESCENDING = 1,
		/// <summary>
		/// UNSPECIFIED may appear in a requested sort order, never in an order that an index
		/// reports.
		/// </summary>
		DSIEXT_SORT_UNSPECIFIED = 2		// only valid for requested order, not available
	};
}
