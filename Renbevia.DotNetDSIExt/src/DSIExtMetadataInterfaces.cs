using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
namespace Renbevia.DotNetDSIExt {
	/// <summary>
	/// Enumeration of index types.
	/// </summary>
	public enum DSIExtIndexType : int {
		/// <summary>
		/// A clustered index
		/// </summary>
		INDEX_CLUSTERED = 1,

		/// <summary>
		/// A hash index
		/// </summary>
		INDEX_HASHED,

		/// <summary>
		/// An index that is not included in the INDEX_CLUSTERED-INDEX_BTREE enumeration.
		/// DSI developers must examine the full set of INDEX_* enumeration
		/// constants to determine what kind of non-clustered indexes are
		/// available.
		/// </summary>
		INDEX_OTHER,

		/// <summary>
		/// B+-tree index
		/// </summary>
		INDEX_BTREE,

		/// <summary>
		/// A content-based index not included in the above.
		/// </summary>
		INDEX_CONTENT
	};

	/// <summary>
	/// A cursor over table names: each call either yields the next catalog, schema and table, or
	/// returns false when no tables are left.
	/// </summary>
	public interface IMetadataHelper {
		/// <summary>
		/// Out parameters must be assigned even when the result is false, so callers should read
		/// them only after a true result.
		/// </summary>
		bool GetNextTable(out string catalog, out string schema, out string table);
	}

	/// <summary>
	/// Extends IMetadataHelper with the enumeration of procedures.
	/// </summary>
	public interface IProcedureMetadataHelper : IMetadataHelper {
		/// <summary>
		/// Retrieve the next available procedure name
		/// </summary>
		/// <param name="catalog">a catalog for the loop</param>
		/// <param name="schema">a schema for the loop</param>
		/// <param name="procedure">procedure name to be passed by reference</param>
		/// <returns>false for no more procedures, true otherwise</returns>
		bool GetNextProcedure(out string catalog, out string schema, out string procedure);
	}
}
