using System.Collections.Generic;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Runs the work of a statement; a driver's data engine derives from DSIDataEngine.
    /// </summary>
    public interface IDataEngine
    {
        IStatement Statement { get; }
    }

    /// <summary>
    /// A driver's rows for one catalog function, read one field at a time by column tag.
    /// </summary>
    public interface IMetadataSource
    {
        void CloseCursor();

        /// <summary>
        /// Gives the current row's value for the tag; true when more of the value remains past
        /// maxSize.
        /// </summary>
        bool GetMetadata(MetadataSourceColumnTag columnTag, long offset, long maxSize, out object out_data);

        bool MoveToBeforeFirstRow();

        bool MoveToNextRow();
    }

    /// <summary>
    /// Decides whether a catalog row's value in one column passes.
    /// </summary>
    public interface IFilter
    {
        MetadataSourceColumnTag Column { get; }

        bool Filter(object data);
    }

    /// <summary>
    /// Rows that a host reads: the columns, a cursor that moves forward or back before the
    /// first row, and each cell in pieces.
    /// </summary>
    public interface IResult
    {
        IList<IColumn> SelectColumns { get; }

        /// <summary>
        /// -1 when the count is unknown.
        /// </summary>
        long RowCount { get; }

        bool Move();

        void BeforeFirst();

        void Close();

        /// <summary>
        /// Gives the current row's cell from offset, at most maxSize of it (-1 for all); true
        /// when more remains.
        /// </summary>
        bool GetData(int column, long offset, long maxSize, out object out_data);
    }

    /// <summary>
    /// Receives the output parameter values of a statement.
    /// </summary>
    public interface IOutputParameterConsumer
    {
    }

    /// <summary>
    /// Describes a statement parameter.
    /// </summary>
    public class ParameterMetadata
    {
    }
}
