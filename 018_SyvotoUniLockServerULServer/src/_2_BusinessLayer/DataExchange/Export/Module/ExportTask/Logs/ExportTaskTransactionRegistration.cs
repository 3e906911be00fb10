using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    /// <summary>
    /// Class representing transaction registration as ExportTask
    /// </summary>
    public class ExportTaskTransactionRegistration : ExportTask
    {
        #region Constructor

        /// <summary>
        /// Only type, master data and time vary; code, order, operation, good and bad are always
        /// fixed at zero or "0".
        /// </summary>
        public ExportTaskTransactionRegistration(ExportTaskModeEnum mode, uint type, uint masterData, DateTime controlpointTime)
            :base(mode)
        {
            Type = type;
            MasterData = masterData;
            Code = 0;
            ControlpointTime = controlpointTime;
            Order = "0";
            Operation = 0;
            Good = 0;
            Bad = 0;
        }

        #endregion

        /// <summary>
        /// Type of the Live Data Transaction Register type
        /// </summary>
        [DataMember]
        public uint Type { get; private set; }

        /// <summary>
        /// MasterData of the Live Data Transaction Register type
        /// </summary>
        [DataMember]
        public uint MasterData { get; private set; }

        /// <summary>
        /// Code of the Live Data Transaction Register type
        /// </summary>
        [DataMember]
        public uint Code { get; private set; }

        /// <summary>
        /// ControlpointTime of the Live Data Transaction Register type
        /// </summary>
        [DataMember]
        public DateTime ControlpointTime { get; private set; }


        [DataMember]
        public string Order { get; private set; }


        [DataMember]
        public uint Operation { get; private set; }

        [DataMember]
        public uint Good { get; private set; }

        [DataMember]
        public uint Bad { get; private set; }

        public override bool Equals(object other)
        {
            var registration = other as ExportTaskTransactionRegistration;
            return base.Equals(other) && Type == registration.Type && MasterData == registration.MasterData && ControlpointTime == registration.ControlpointTime
                && Order == registration.Order && Operation == registration.Operation && Good == registration.Good && Bad == registration.Bad;
        }

        /// <summary>
        /// Code is left out of the hash; it is always zero here, so this changes nothing.
        /// </summary>
        public override int GetHashCode()
        {
            HashCode hash = new HashCode(base.GetHashCode());
            hash.Add(Type, MasterData, ControlpointTime, Order, Operation, Good, Bad);
            return hash.Value;
        }
    }
}
