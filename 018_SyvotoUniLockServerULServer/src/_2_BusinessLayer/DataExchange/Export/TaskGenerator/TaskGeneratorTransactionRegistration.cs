/*
 * Turns transaction logs into transaction registration export tasks. OnActivityLogAdded first
 * checks the license flags, then accepts only logs that the inherited IsTransactionLog approves.
 * For each accepted log it gathers the mode, star number, control point time and one numeric
 * master data value chosen by the constructor's field number. These go into an
 * ExportTaskTransactionRegistration, which is passed to the inherited SendNewTask. A missing value
 * falls back to 0 or to the PC time with a warning trace, so the task is still sent.
 */
using System;
using System.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public class TaskGeneratorTransactionRegistration : TaskGeneratorInformer, ITaskGenerator
    {
        /// <summary>
        /// Field number of the person master data value sent with every task as a number.
        /// </summary>
        private readonly MasterDataFieldNumber m_MasterDataFieldNo;

        public TaskGeneratorTransactionRegistration(MasterDataFieldNumber masterDataFieldNo)
        {
            m_MasterDataFieldNo = masterDataFieldNo;
        }

        /// <summary>
        /// New Activity log has been created. Cal this function so the Handler can decide if this
        /// Activity log should create any new Export Tasks.
        /// </summary>
        /// <param name="logEntry"></param>
        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            if (!ExportModulePurchaged && !DemoMode)
            {
                return; // We are not allowed to export data from Unilock export.
            }

            if (IsTransactionLog(logEntry))
            {
                // A missing star number or master data value does not stop the task; each is sent
                // as 0.
                CreateAndSendTaskTransactionLog(GetMode(logEntry.LogNumber),
                    GetStarNumber(logEntry),
                    GetMasterData(logEntry.UpdatedObject),
                    GetControlPointTime(logEntry));
            }
        }

        public void Sync(ExportChannelType channelType)
        {
            //
            // Currently we don't have any use with this information in this driver, but will leave it as it is.
            //
        }

        /// <summary>
        /// Uses the control point time when present; otherwise it falls back to the PC time and
        /// traces a warning.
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
        /// Converts the stored text with Convert.ToUInt32. Example: "1234" gives 1234. Non-numeric
        /// or negative text throws inside the try, is traced, and 0 is returned. A missing field or
        /// a non-person object also gives 0.
        /// </summary>
        private uint GetMasterData(LDBaseType updatedObject)
        {
            uint masterData = 0;

            try
            {
                LDPerson ldPerson = updatedObject as LDPerson;

                string stamDatum;
                if (ldPerson != null && ldPerson.StamData.TryGetValue(m_MasterDataFieldNo, out stamDatum))
                {
                    masterData = Convert.ToUInt32(stamDatum);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerTransaction::GetMasterData - Stamdata field 3 missing");
                }
            }
            catch (Exception)
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerTransaction::GetMasterData - Error converting stam data field 3 to number");
            }
            return masterData;
        }

        /// <summary>
        /// A missing star number is sent as 0 after a warning trace.
        /// </summary>
        private uint GetStarNumber(dbLogEntry logEntry)
        {
            uint starNumber = 0;

            if (logEntry.StarNumber.HasValue)
            {
                starNumber = logEntry.StarNumber.Value;
            }
            else
            {
                SyvotoTrace.Tracer.TraceEvent(TraceEventType.Warning, 0, "ExportHandlerTransaction::GetStarNumber - Starnumber missing");
            }

            return starNumber;
        }

        private void CreateAndSendTaskTransactionLog(ExportTaskModeEnum mode, uint starNumber, uint masterData, DateTime controlPointTime)
        {
            IExportTask newTask = new ExportTaskTransactionRegistration(mode, starNumber, masterData, controlPointTime);
            SendNewTask(newTask);
        }
    }
}
