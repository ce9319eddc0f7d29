/*
 * Exception type whose only constructor passes the given message on to Exception.
 */
using System;

namespace DRAVEVIO.PCM.Tools.IEDUM.BusinessObjects
{
    public class RemoveUserFromGroupException : Exception
    {
        public RemoveUserFromGroupException(string message)
            : base(message)
        {
        }
    }
}
