namespace Syvoto.General.Management
{
    using System;

    public static class SQLManagementSettings
    {
        static SQLManagementSettings()
        {
            // Error logging starts switched off until a caller sets this flag.
            SQLManagementSettings.LogErrors = false;
        }
            

        /// <summary>
        /// Logs the errors.
        /// </summary>
        /// <value><c>true</c> if [log errors]; otherwise, <c>false</c>.</value>
        public static Boolean LogErrors{get;set;}

    }

        /// <summary>
        /// Wraps a failed file operation; the failure kind is kept in ErrorType, and in the first
        /// constructor it also becomes the message.
        /// </summary>
        public class FileOperationException : Exception
    {
        public FileOperationFailed ErrorType { get; protected set;}

        #region Construtors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOperationException" /> class.
        /// </summary>
        /// <param name="Status">The status.</param>
        /// <param name="BaseException">The base exception.</param>
        public FileOperationException(FileOperationFailed Status, Exception BaseException ) : base( Status.ToString(), BaseException) 
        {ErrorType = Status;}

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOperationException" /> class.
        /// </summary>
        /// <param name="Status">The status.</param>
        /// <param name="Message">The message.</param>
        public FileOperationException(FileOperationFailed Status,String Message) : base(Message) 
        { ErrorType = Status;}
        #endregion
    }

    /// <summary>
    /// Only the server name and instance are recorded; the base exception gets no message.
    /// </summary>
    public class SQLServerException : Exception
    {
        public String Server { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServerException" /> class.
        /// </summary>
        /// <param name="sqlServerNameAndInstance">The SQL server name and instance.</param>
        public SQLServerException(String sqlServerNameAndInstance)
        {
            this.Server = sqlServerNameAndInstance;
        }
    }

}
