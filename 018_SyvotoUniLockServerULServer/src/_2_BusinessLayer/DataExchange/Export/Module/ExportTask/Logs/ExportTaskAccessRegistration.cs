using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.HashCodeCalculation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    public class ExportTaskAccessRegistration : ExportTask
    {
        #region Constructor

        /// <summary>
        /// Control point and key code may be null when they could not be resolved; reader is always
        /// given.
        /// </summary>
        public ExportTaskAccessRegistration(ExportTaskModeEnum mode, string personName, DateTime controlpointTime, uint? controlPointLid, uint? keyCode, string masterData1, string masterData2, string masterData3, uint reader)
            : base( mode)
        {
            PersonName = personName;
            ControlpointTime = controlpointTime;
            ControlPointLID = controlPointLid;
            KeyCode = keyCode;
            MasterData1 = masterData1;
            MasterData2 = masterData2;
            MasterData3 = masterData3;
            Reader = reader;
        }

        #endregion

        #region Properties

        /// <summary>
        /// PersonName of the Live Data Controlpoint Register type
        /// </summary>
        [DataMember]
        public string PersonName { get; private set; }

        /// <summary>
        /// ControlpointTime of the Live Data Controlpoint Register type
        /// </summary>
        [DataMember]
        public DateTime ControlpointTime { get; private set; }

        /// <summary>
        /// ControlPoint LID of the Live Data Controlpoint Register type
        /// </summary>
        /// <remarks>
        ///  can be NULL if not found
        /// </remarks>
        [DataMember]
        public uint? ControlPointLID { get; private set; }

        /// <summary>
        /// KeyCode of the Live Data Controlpoint Register type
        /// </summary>
        /// <remarks>
        ///  can be NULL if not found
        /// </remarks>
        [DataMember]
        public uint? KeyCode { get; private set; }

        /// <summary>
        /// MasterData1 of the Live Data Controlpoint Register type
        /// </summary>
        [DataMember]
        public string MasterData1 { get; private set; }

        /// <summary>
        /// MasterData2 of the Live Data Controlpoint Register type
        /// </summary>
        [DataMember]
        public string MasterData2 { get; private set; }

        /// <summary>
        /// MasterData3 of the Live Data Controlpoint Register type
        /// </summary>
        [DataMember]
        public string MasterData3 { get; private set; }

        [DataMember]
        public uint Reader { get; private set; }

        #endregion
        
        #region Public functions

        public override bool Equals(object other)
        {
            var registration = other as ExportTaskAccessRegistration;
            return base.Equals(other) && ControlpointTime == registration.ControlpointTime && ControlPointLID == registration.ControlPointLID && KeyCode == registration.KeyCode
                && MasterData1 == registration.MasterData1 && MasterData2 == registration.MasterData2 && MasterData3 == registration.MasterData3 && Reader == registration.Reader;
        }

        /// <summary>
        /// PersonName is left out of the hash, so two registrations differing only by person name
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            HashCode hash = new HashCode(base.GetHashCode());
            hash.Add(ControlpointTime, ControlPointLID, KeyCode, MasterData1, MasterData2,MasterData3, Reader);
            return hash.Value;
        }

        #endregion

    }
}
