using System;
using System.Collections.Generic;
using System.Linq;


namespace Renbevia.DotNetDSIExt {
	/// <summary>
	/// Compares two rows of cell values.
	/// </summary>
	public interface ICellComparator
	{
		/// <summary>
		/// Compares the left values with the right values.
		/// </summary>
		int Compare( List<object> left, List<object> right );
	}

	/// <summary>
	/// Compares bookmarks when they are inserted into or deleted from a storage structure.
	/// </summary>
	public interface IBookmarkComparator : ICellComparator
	{
		/// <summary>
		/// Compares the left bookmark with the right bookmark.
		/// </summary>
		new int Compare( List<object> left, List<object> right );

		/// <summary>
		/// The size of a bookmark.
		/// </summary>
		ushort BookmarkSize { get; }

		/// <summary>
		/// Whether bookmarks should always be sorted.
		/// </summary>
		bool ShouldAlwaysSortBookmarks { get; }
	}

	/// <summary>
	/// Corresponds to the native DSITableIndexMetadata class
	///
	/// This interface should be implemented by all table indexes
	/// </summary>
	public interface IIndexMetadata
	{
		/// <summary>
		/// The name of this index on the host column store
		/// </summary>
		string Name { get; }
		
		/// <summary>
		/// The type of the index, used by the ITable to pass cache-friendly hints to
		/// functions
		/// </summary>
		DSIExtIndexType Type { get; }

		/// <summary>
		/// The index's columns' ordinal, along with sort information for each column.
		/// This column's order is the order they appear within internal indexes.
		/// </summary>
		List<DSIExtIndexColumn> IndexedColumns { get; }

		/// <summary>
		/// Flags the Analytic Engine optimizer, indicating that this index is the primary key and can
		/// be assumed unique in its sorted column order.
		/// </summary>
		bool IsPrimaryKey { get; }

		/// <summary>
		/// Provides the optimizer with information about whether this index is sorted.
		///
		/// The Data Engine may choose to use an index that is not sorted if the
		/// optimization cost of using an unsorted index is cheaper than the algorithm
		/// necessary for it to sort the Table itself.
		///
		/// See also the various DSIExtColumnCondition types; in cases of hashed
		/// indexes, you should only allow prefix compares and many more.
		/// </summary>
		bool IsSorted { get; }

		/// <summary>
		/// Provides the optimizer with information about whether this index is unique
		/// (i.e. never contains NULLs, or has a single NULL sorted with the LARGEST
		/// value)
		/// </summary>
		bool IsUnique { get; }

		/// <summary>
		/// Provides the optimizer with information about whether this index is
		/// usable for accessing the associated Renbevia table.
		/// </summary>
		bool IsUseable { get; }

		/// <summary>
		/// Returns this index metadata as an IUseableIndexMetadata.
		/// </summary>
		IUseableIndexMetadata GetAsUseableIndexMetadata();
	}

	/// <summary>
	/// Replacement for C++ DSITableIndexMetadataList
	/// </summary>
	public interface IIndexMetadataList
	{
		/// <summary>
		/// Lookup by position; valid positions run from 0 to Count - 1.
		/// </summary>
		IIndexMetadata IndexMetadata( int index );
		/// <summary>
		/// Lookup by name, the second way to reach the same entries as the positional overload.
		/// </summary>
		IIndexMetadata IndexMetadata( string indexName );
		/// <summary>
		/// Number of index entries; zero means the table reports no indexes.
		/// </summary>
		int Count { get; }
	};

	/// <summary>
	/// Corresponds to the native DSIUseableIndexMetadata class.
	/// </summary>
	public interface IUseableIndexMetadata : IIndexMetadata 
	{
		/// <summary>
		/// The name of this index on the host column store
		/// </summary>
		new string Name { get; }
		/// <summary>
		/// The type of the index
		/// </summary>
		new DSIExtIndexType Type { get; }
		/// <summary>
		/// The index's columns' ordinal, along with sort information for each column.
		/// </summary>
		new List<DSIExtIndexColumn> IndexedColumns { get; }
		/// <summary>
		/// Whether this index is the primary key.
		/// </summary>
		new bool IsPrimaryKey { get; }
		/// <summary>
		/// Whether this index is sorted.
		/// </summary>
		new bool IsSorted { get; }
		/// <summary>
		/// Whether this index is unique.
		/// </summary>
		new bool IsUnique { get; }
		/// <summary>
		/// Whether this index is usable.
		/// </summary>
		new bool IsUseable { get; }
		/// <summary>
		/// Whether index is Nullable
		/// </summary>
		bool CanIndexOnNull( ushort columnIndex );
		/// <summary>
		/// When true, tells the optimizer that the access method supports producing
		/// "bookmarks" (specified in GetTable) that can be used to directly lookup
		/// values. This is similar to an index-only-scan but involves a level of
		/// indirection. Bookmarks can either be exactly the same size as the primary
		/// column, or must be exactly the size returned by
		/// <c>NativeBookmarkSize()</c>. Analytic Engine may request that the DSI driver internally
		/// over-allocate bookmarks to sizeof(DSITableBookmarkContainer).
		///
		/// If canProduceTableBookmarks is false, Bookmarks may still be required for
		/// updates
		///
		/// Generating bookmarks for every tuple may be inefficient unless you can
		/// lookup at ~100k tuples/sec.
		/// </summary>
		bool CanProduceTableBookmarks { get; }
		/// <summary>
		/// Returns an array containing the index column ordinal for each column in
		/// the primary <c>IDSITable</c> instance, in its public-facing order. This
		/// function will only be called once by the ODBC DSI, so this function should
		/// allocate memory for the return array and the DSI should delete the pointer.
		/// <para></para>
		/// This array only covers the tables native columns, not extended or
		/// dynamically-appended columns.
		///
		/// This is important for <c>GetDSITableColumn</c>.
		/// </summary>
		List<ushort> IncludedColumnOrdinals { get; }
		/// <summary>
		/// Maps table column ordinals to index column ordinals.
		/// </summary>
		Dictionary<ushort, ushort> GetTableColumnToIndexColumnMap { get; }
		/// <summary>
		/// <para>Provides fine grained information about the types of predicates the
		/// data engine may presume can be passed to the index. See GetDSITableColumnUseableIndexPredicateFilter.</para>
		/// <para>Column index is the index of the IndexColumn within this index, NOT the index of the column within the table.</para>
		/// </summary>
		bool IsConditionTypeSupported( DSIExtColumnConditionType type, ushort columnIndex );
		/// <summary>
		/// If false, and only if false, the data engine will put a sort node on all
		/// tables reachable from scanning this index.
		/// <para></para>
		/// The data engine also considers order-preservation on sequential columns
		/// within an index.
		/// <para></para>
		/// When canProduceTableBookmarks is false, this flag is ignored.
		/// </summary>
		bool IsInBookmarkComparatorOrder { get; }
		/// <summary>
		/// Returns the indexdriver-untrusted flag value stored in the constructor.
		/// Determines whether the storage structure can guarantee that updates
		/// and deletes to a table it serves cannot corrupt the index (making it
		/// forever inconsistent with the table.)
		/// <para></para>
		/// This tells the engine whether or not we're able to do updates/deletes through the
		/// index -- if we can't do updates through the index, we might as well not expose it
		/// publically through indexes (unless it gives some other kind of performance benefit).
		/// </summary>
		DSIExtDMLSupportType UpdateSupport { get; }
		/// <summary>
		/// Tells the engine whether deletes are allowed through the index. See
		/// UpdateSupport docs for more details about what this means.
		/// </summary>
		DSIExtDMLSupportType DeleteSupport { get; }
	}
	
}
