using System;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM
{
    /// <summary>
    /// Provides an exception that is thrown when the user can not connect to PCM600.
    /// </summary>
    public class TimeOutException : Exception { }
}
