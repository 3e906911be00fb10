/*
 * Exception for a failed SQL Server connection that carries a SQLConnectionExceptionType; its
 * message is 'ErrorType ' followed by that type's name.
 */
using System;
using System.Data.SqlClient;

namespace Syvoto.General.Management.SqlServer.Exceptions
{
    [Serializable]
    public class SQLConnectException : Exception
    {
        public SQLConnectionExceptionType ErrorType { get; private set; }

        /// <summary>
        /// The constructors are internal, so only this assembly raises this exception; this one
        /// also keeps the underlying cause.
        /// </summary>
        internal SQLConnectException(SQLConnectionExceptionType errorType, Exception innerException) : 
            base(string.Format("ErrorType {0}", errorType), innerException)
        {
            ErrorType = errorType;
        }      
        internal SQLConnectException(SQLConnectionExceptionType errorType) :
            base(string.Format("ErrorType {0}", errorType))
        {
            ErrorType = errorType;
        }
    }
}
