using System;

namespace DRAVEVIO.PCM.PCMInterfaces.Tools.IEDUM.Exceptions
{
    /// <summary>
    /// Provides an exception that is thrown when a user can not be found.
    /// </summary>
    public class UserNotFoundException : Exception { }
}
