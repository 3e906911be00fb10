/*
 * Export task for a control point log entry. It adds the control point and an optional log type to
 * the log entry, description and person held by ExportTaskLog. Equals and GetHashCode extend the
 * base with Controlpoint only, so LogType does not take part. Init_Exe is called both from the
 * constructor and from the Init override and has an empty body.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    public class ExportTaskControlpointLog : ExportTaskLog
    {

        public ExportTaskControlpointLog(ExportTaskModeEnum mode, dbLogEntry logEntry, string description, ExportTaskPerson taskPerson,
            ExportTaskControlPoint taskControlpoint, ExportControlPointLogTypesEnum? logType) :
            base(mode, logEntry, description, taskPerson)
        {
            Init_Exe();
            Controlpoint = taskControlpoint;
            LogType = logType;
        }

        /// <summary>
        /// Controlpoint of the Live Data ControlpointLog type
        /// </summary>
        [DataMember]
        public ExportTaskControlPoint Controlpoint { get; private set; }

        [DataMember]
        public ExportControlPointLogTypesEnum? LogType { get; private set; }


        /// <summary>
        /// Thanks to &amp;&amp;, the cast to ExportTaskControlpointLog runs only after base.Equals
        /// has returned true.
        /// </summary>
        public override bool Equals(object other)
        {
            return base.Equals(other) && Equals(Controlpoint, ((ExportTaskControlpointLog)other).Controlpoint);
        }

        public override int GetHashCode()
        {
            HashCode hash = new HashCode(base.GetHashCode());
            hash.Add(Controlpoint);
            return hash.Value;
        }

        protected override void Init()
        {
            Init_Exe();
        }

        private void Init_Exe()
        {
        }

    }
}
