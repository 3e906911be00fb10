using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    /// <summary>
    /// DataContract class representing log as ExportTask.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public abstract class ExportTaskLog : ExportTask
    {
        /// <summary>
        /// Person may be null, as operator logs pass none.
        /// </summary>
        protected ExportTaskLog(ExportTaskModeEnum mode, dbLogEntry logEntry, string description, ExportTaskPerson taskPerson) :
            base(mode)
        {
            LogEntry = logEntry;
            Description = description;
            Person= taskPerson;
        }

        /// <summary>
        /// LogEntry of the Live Data Log type
        /// </summary>
        [DataMember]
        public dbLogEntry LogEntry { get; private set; }

        /// <summary>
        /// Description of the log
        /// </summary>
        [DataMember]
        public string Description { get; private set; }

        /// <summary>
        /// Person of the Live Data ControlpointLog type
        /// </summary>
        [DataMember]
        public  ExportTaskPerson Person { get; private set; }


        public override bool Equals(object other)
        {
            return base.Equals(other) && Equals(LogEntry, ((ExportTaskLog)other).LogEntry);
        }

        /// <summary>
        /// Reads LogEntry directly, so a task built with a null log entry throws here.
        /// </summary>
        public override int GetHashCode()
        {
            HashCode hash = new HashCode(base.GetHashCode());
            hash.Add(LogEntry.GetHashCode());
            return hash.Value;
        }

       
    }
}
