/*
 * Turns access-control log entries into access registration export tasks. OnActivityLogAdded drops
 * every entry unless the export module is purchased or demo mode is on. It also drops any entry
 * that is not an access log with an allowed log number and an updated object. A matching entry is
 * reduced to a mode, person name, control point time, control point LID, key code, up to three
 * master data strings and a reader number. These go into an ExportTaskAccessRegistration, which is
 * handed to the inherited SendNewTask. The constructor fills the allowed log number list once
 * through Init.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator {
    public class TaskGeneratorAccessRegistration : TaskGeneratorInformer, ITaskGenerator {
        /// <summary>
        /// The three field numbers set at construction pick which person master data values go into
        /// each task; a slot set to NoMD is turned off and yields null.
        /// </summary>
        private readonly MasterDataFieldNumber m_MasterDataFieldNo1;
        private readonly MasterDataFieldNumber m_MasterDataFieldNo2;
        private readonly MasterDataFieldNumber m_MasterDataFieldNo3;

        /// <summary>
        /// Log numbers that count as access registrations. Init builds this list and the
        /// constructor calls it, so IsAccessRegistrationLog can rely on it being set.
        /// </summary>
        private List<PollingLogNumber> m_AllowedLogNumbers;

        public TaskGeneratorAccessRegistration(MasterDataFieldNumber masterDataFieldNo1, MasterDataFieldNumber masterDataFieldNo2, MasterDataFieldNumber masterDataFieldNo3) {
            m_MasterDataFieldNo1 = masterDataFieldNo1;
            m_MasterDataFieldNo2 = masterDataFieldNo2;
            m_MasterDataFieldNo3 = masterDataFieldNo3;

            Init();
        }

        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            // The license check comes first, so with neither a purchase nor demo mode no log entry
            // is inspected at all.
            if (!ExportModulePurchaged && !DemoMode)
            {
                return; // We are not allowed to export data from Unilock export.
            }

            if (IsAccessRegistrationLog(logEntry))
            {
                if (logEntry != null)
                {
                    // The master data values are read from the entry's updated object, which
                    // IsAccessRegistrationLog has already required to be non-null. GetMode is
                    // inherited from the base class.
                    CreateAndSendTaskAccessRegistrationLog(GetMode(logEntry.LogNumber), logEntry.PersonName, GetControlPointTime(logEntry), GetControlpointLID(logEntry), GetKeyCode(logEntry), GetMasterData(logEntry.UpdatedObject, m_MasterDataFieldNo1), GetMasterData(logEntry.UpdatedObject, m_MasterDataFieldNo2), GetMasterData(logEntry.UpdatedObject, m_MasterDataFieldNo3), GetReaderNo(logEntry));
                }
            }
        }

        /// <summary>
        /// Sync requests are accepted and ignored for this channel, so nothing is resent.
        /// </summary>
        public void Sync(ExportChannelType channelType)
        {
            //
            // Currently we don't have any use with this information in this driver, but will leave it as it is.
            //
        }

        private void Init()
        {
            m_AllowedLogNumbers = new List<PollingLogNumber>
                                {
                                    PollingLogNumber.SimpleUnilockKeyWithActionUnilockKeyPersonalized,
                                    PollingLogNumber.SimpleUnilockKeyWithActionUnilockKeyNotPersonalized,
                                    PollingLogNumber.SimpleUnilockKey,
                                    PollingLogNumber.CodeLockWithCodePersonalized,
                                    PollingLogNumber.CodeLockWithCodeNotPersonalized,
                                    PollingLogNumber.CodeLockWithCode,
                                    PollingLogNumber.TimeAcces,
                                    PollingLogNumber.CodeLockWithKeyCode,
                                    PollingLogNumber.CodeLockWithKeyCodeNotPersonalized,
                                    PollingLogNumber.LoginInByKey,
                                    PollingLogNumber.LoginInByKeyNotPersonalized,
                                    PollingLogNumber.LoginInByKeyCode,
                                    PollingLogNumber.LoginInByKeyCodeNotPersonalized,
                                    PollingLogNumber.LoginInByApb,
                                    PollingLogNumber.LoginInByApbNotPersonalized,
                                    PollingLogNumber.LoginInByCode
                                };
        }

        /// <summary>
        /// Prefers the time recorded at the control point. When that is missing it falls back to
        /// the PC time and traces a warning, so every task still gets a time.
        /// </summary>
        private DateTime GetControlPointTime(dbLogEntry logEntry)
        {
            DateTime controlPointTime = logEntry.PcDateTime;

            if (logEntry.ControlPointDateTime.HasValue)
            {
                controlPointTime = logEntry.ControlPointDateTime.Value;
            }
            else
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerTransaction::GetStarNumber - Starnumber missing");
            }

            return controlPointTime;
        }

        /// <summary>
        /// Returns null when the slot is set to NoMD. Returns an empty string when the updated
        /// object is not an LDPerson or lacks the field. Otherwise it returns the stored text
        /// unchanged. Example: a person without the configured field gives "" and a warning trace.
        /// </summary>
        private string GetMasterData(LDBaseType updatedObject, MasterDataFieldNumber masterDataFieldNo)
        {
            if (masterDataFieldNo == MasterDataFieldNumber.NoMD)
            {
                return null;
            }

            String masterData = String.Empty;

            try
            {
                LDPerson ldPerson  = updatedObject as LDPerson;
                string   stamDatum = String.Empty;

                if (ldPerson != null && ldPerson.StamData.TryGetValue(masterDataFieldNo, out stamDatum))
                {
                    masterData = stamDatum;
                }
                else
                {
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerAccessRegistration::GetMasterData - Stamdata field missing");
                }
            }
            catch (Exception)
            {
                // Any exception while reading the master data is traced and swallowed, and the
                // empty string is returned.
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerAccessRegistration::GetMasterData - Error converting stam data field to number");
            }

            return masterData;
        }

        private void CreateAndSendTaskAccessRegistrationLog(ExportTaskModeEnum mode, string personName, DateTime controlPointTime, uint? controlPointLid, uint? keyCode, string masterData1, string masterData2, string masterData3, uint reader)
        {
            IExportTask newTask = new ExportTaskAccessRegistration(mode, personName, controlPointTime, controlPointLid, keyCode, masterData1, masterData2, masterData3, reader);
            SendNewTask(newTask);
        }

        /// <summary>
        /// All four conditions must hold. The null check on logEntry comes first, so the property
        /// reads after it never run on null.
        /// </summary>
        private bool IsAccessRegistrationLog(dbLogEntry logEntry)
        {
            return (logEntry != null) && (logEntry.Logtype == LogType.AccessLog) && (m_AllowedLogNumbers.Contains(logEntry.LogNumber)) && (logEntry.UpdatedObject != null);
        }

        /// <summary>
        /// Maps the reader side to a number: an out reader gives 2 and any other reader gives 1.
        /// </summary>
        private uint GetReaderNo(dbLogEntry logEntry)
        {
            if (logEntry.IsOutReader)
            {
                return 2;
            }

            return 1;
        }

        private uint? GetKeyCode(dbLogEntry logEntry)
        {
            return logEntry.KeyCode;
        }

        private uint? GetControlpointLID(dbLogEntry logEntry)
        {
            return logEntry.ControlPointLid;
        }
    }
}
