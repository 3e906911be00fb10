/*
 * Base serializable exception for SQL Server errors tied to a server instance name.
 */
using System;
using System.Runtime.Serialization;


namespace Syvoto.General.Management.SqlServer
{
    [Serializable]
    public class SQLServerException : Exception
    {
        /// <summary>
        /// Deserialization constructor, so the exception can be rebuilt from SerializationInfo.
        /// </summary>
        public SQLServerException(SerializationInfo info,
        StreamingContext context)
            : base(info, context)
        {
        }
        public SQLServerException(string ServerInstance)
        {
            string msg = string.Format("Couldn't find SQL Server {0} exception",ServerInstance);
            this.HelpLink = string.Format("URL_HELP", ServerInstance);
        }
    }
}
