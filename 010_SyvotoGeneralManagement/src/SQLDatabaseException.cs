namespace Syvoto.General.Management
{
    using System;

    /// <summary>
    /// Carries the database name and failure kind on top of the server name from the base class;
    /// both are set once in the constructor.
    /// </summary>
    public class SQLDatabaseException : SQLServerException
    {
        public String DatabaseName{get;private set;}
        public DatabaseExceptionType ExceptionType{get;private set;}

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLDatabaseException" /> class.
        /// </summary>
        /// <param name="serverNameAndInstance">The SQL server name and instance.</param>
        /// <param name="DbName">The database name.</param>
        /// <param name="Type">The exception type.</param>
        public SQLDatabaseException(String serverNameAndInstance,String DbName,DatabaseExceptionType Type):base(serverNameAndInstance)
        {
            this.DatabaseName = DbName;
            this.ExceptionType = Type;
        }
        
    }
}
