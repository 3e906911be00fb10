using System;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// Base of the exceptions the common class library throws about its own use.
    /// </summary>
    public class UTException : Exception
    {
        public UTException(string message)
            : base(message)
        {
        }

        public UTException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
