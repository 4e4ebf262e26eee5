using System;

namespace Renbevia.DotNetDSI.DataEngine
{
    /// <summary>
    /// Data Source Interface operation canceled exception.
    /// </summary>
    public class OperationCanceledException : DSIException
    {
        /// <summary>
        /// Initializes a new instance of the OperationCanceledException class.
        /// </summary>
        public OperationCanceledException() : base(
            ErrorCode.DIAG_OPER_CANCELED,
            ExceptionBuilder.ExtractMessage(Properties.Resources.OPERATION_CANCELED).Value,
            ExceptionBuilder.ExtractMessage(Properties.Resources.OPERATION_CANCELED).Key, null)
        {
        }
    }
}
