/*
 * Declares three exception types for driver failures: closing a connection, a wrong encryption,
 * and opening a connection. Each only passes a message, and optionally an inner exception, to the
 * base Exception constructor.
 */
using System;



namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    /// <summary>
    /// CloseConnectionFailedException
    /// </summary>
    public class CloseConnectionFailedException : Exception
    {
        public CloseConnectionFailedException(string message) : base(message) { }
        /// <summary>
        /// The two-argument form keeps the causing exception as InnerException, so its stack trace
        /// stays reachable.
        /// </summary>
        public CloseConnectionFailedException(string message, Exception e) : base(message, e) { }
    }

    /// <summary>
    /// EncryptionWrongException
    /// </summary>
	public class EncryptionWrongException : Exception
    {		
		public EncryptionWrongException(string message) : base(message)  { }
		public EncryptionWrongException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// OpenConnectionFailedException
    /// </summary>
	public class OpenConnectionFailedException : Exception
    {	
		public OpenConnectionFailedException(string message) : base(message) { }
		public OpenConnectionFailedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
