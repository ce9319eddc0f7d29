using System;
namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.Exceptions
{
    /// <summary>
    /// Thrown when the user has cancelled the log-in.
    /// </summary>
    public class OperationCancelledException : Exception
    {
        /// <summary>
        /// Creates a new instance of OperationCancelledException class.
        /// </summary>
        public OperationCancelledException():base()
        {
        }

    }
}
