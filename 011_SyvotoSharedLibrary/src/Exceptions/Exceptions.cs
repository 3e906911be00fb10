using System;

namespace Syvoto.SharedLibrary.Exceptions
{
    /// <summary>
    /// A database could not be brought up to the version the program needs.
    /// </summary>
    public class DatabaseMaintenanceFailedException : Exception
    {
        public DatabaseMaintenanceFailedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A part of the program could not be initialized; the server's start catches it.
    /// </summary>
    public class UTInitializationException : Exception
    {
        public UTInitializationException()
        {
        }

        public UTInitializationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The SQL Server version is older than the program supports; the message names it.
    /// </summary>
    public class SqlServerObsoleteException : Exception
    {
        public SqlServerObsoleteException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A process could not be started.
    /// </summary>
    public class UTProcessException : Exception
    {
        public UTProcessException(string format, params object[] args)
            : base(args == null || args.Length == 0 ? format : string.Format(format, args))
        {
        }
    }

    /// <summary>
    /// A download failed because there is no internet connection.
    /// </summary>
    public class UTInternetConnectionException : Exception
    {
        public UTInternetConnectionException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }

    public enum ShareExceptionType
    {
        ShareNameUsed
    }

    /// <summary>
    /// A folder share cannot be made.
    /// </summary>
    public class InvalidShareException : Exception
    {
        public InvalidShareException(string message, ShareExceptionType exceptionType)
            : base(message)
        {
            ExceptionType = exceptionType;
        }

        public ShareExceptionType ExceptionType { get; }
    }
}
