/*
 * Turns activity log entries into export tasks and hands them to SendNewTask from the base class.
 * OnActivityLogAdded checks the licence, then drops null and hidden entries, then dispatches by
 * log type to a handler that builds the matching task through ExportTaskFactory. Sync is used to
 * resend persons: it turns each person into a synthetic log entry and feeds it back through
 * OnActivityLogAdded. Because of that, a resent person passes through the same licence and filter
 * checks as a live entry.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    /// <summary>
    ///     Main interface for export task generation.
    /// </summary>
    public class TaskGenerator : TaskGeneratorPoller, ITaskGenerator, IActionInformer
    {
        #region Constructors / Destructor

        /// <summary>
        ///     Cstor
        /// </summary>
        public TaskGenerator(IPollerFactory pollerFactory) : base(pollerFactory)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        ///     Generates an export task by activity logs coming from Commander.
        /// </summary>
        /// <param name="logEntry">log entry object for task generation</param>
        public void OnActivityLogAdded(dbLogEntry logEntry)
        {
            // Without a purchased module or demo mode, every entry is dropped, including those
            // built by SyncPersons.
            if (ExportModulePurchaged == false && DemoMode == false)
            {
                return;
            }

            if (logEntry == null)
            {
                return;
            }

            // Filter activity
            if (logEntry.ShowLog == false && logEntry.Logtype != LogType.OperatorLog)
            {
                // Operator logs pass even when ShowLog is false; other hidden log types stop here.
                return;
            }

            // Log types other than these three produce no task.
            switch (logEntry.Logtype)
            {
                case LogType.ControlPointLog:
                    HandleControlPointLogs(logEntry);
                    break;
                case LogType.PCLog:
                    HandlePcLogs(logEntry);
                    break;
                case LogType.OperatorLog:
                    HandleOperatorLogs(logEntry);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        ///     Initiates the sending of all data records from the current decider to the target system if neither has been sent to
        ///     the target system previously.
        /// </summary>
        public void Sync(ExportChannelType channelType)
        {
            // Only the WebService and SwanWebApi channels resend persons; any other channel, such
            // as WebServiceSoap, does nothing here.
            if (channelType == ExportChannelType.WebService || channelType == ExportChannelType.SwanWebApi)
            {
                SyncPersons();
            }
        }
        #endregion
        #region Utility

        /// <summary>
        ///     Generates and adds task control point log.
        /// </summary>
        private void HandleControlPointLogs(dbLogEntry logEntry)
        {
            SendNewTask(ExportTaskFactory.GetTaskControlpointLog(logEntry));
        }

        /// <summary>
        ///     Generates and adds task pc log.
        /// </summary>
        private void HandlePcLogs(dbLogEntry logEntry)
        {
            // PC logs also need SaveLog set, on top of the ShowLog filter already applied.
            if (logEntry.SaveLog == false)
            {
                return;
            }

            SendNewTask(ExportTaskFactory.GetTaskSystemLog(logEntry));
        }

        /// <summary>
        ///     Generates and add task operator log.
        /// </summary>
        private void HandleOperatorLogs(dbLogEntry logEntry)
        {
            // Both the object type and ObjectOID must be present before the type value is cast to
            // UniLockObjectType.
            if (logEntry?.OperatorLogObjectType == null)
            {
                return;
            }
            if (logEntry.ObjectOID == null)
            {
                return;
            }
            // Only Person and CouplingLink objects produce a task; a coupling link is exported as
            // a control point task. Other object types are ignored.
            switch ((UniLockObjectType)logEntry.OperatorLogObjectType.Value)
            {
                case UniLockObjectType.Person:
                    SendNewTask(ExportTaskFactory.GetTaskPerson(logEntry));
                    break;
                case UniLockObjectType.CouplingLink:
                    SendNewTask(ExportTaskFactory.GetTaskControlpoint(logEntry));
                    break;
            }
        }

        /// <summary>
        ///     Synchronizes all persons for external channel export has not been done.
        /// </summary>
        private void SyncPersons()
        {
            // The cap is unlimited when the module is purchased, 10 in unpurchased demo mode, and
            // 0 otherwise, so the loop then stops at the first person.
            int personsLeft = int.MaxValue;
            if (ExportModulePurchaged == false)
            {
                personsLeft = DemoMode ? 10 : 0;
            }

            int syncCounter = 1;

            foreach (var personObject in PollerFactory.GetPollerObjects().PersonList)
            {
                // syncCounter starts at 1, so with a cap of 10 exactly the first ten persons in
                // PersonList order are sent and the eleventh breaks the loop.
                if (syncCounter > personsLeft)
                {
                    break;
                }
                // The person object is attached as UpdatedObject, so the task built from this
                // entry carries the current person data.
                var logEntry = new dbLogEntry(PollingLogNumber.TASK22004, null, UniLockObjectType.Person, personObject.Key, personObject.Value.Name)
                {
                    UpdatedObject = personObject.Value
                };
                // The entry goes through OnActivityLogAdded rather than straight to a handler, so
                // the licence check and ShowLog filter apply to it as well.
                OnActivityLogAdded(logEntry);
                syncCounter++;
            }
        }
        #endregion
    }
}
