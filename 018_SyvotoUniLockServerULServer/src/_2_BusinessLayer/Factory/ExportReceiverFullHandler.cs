/*
 * Reacts to each export write result a receiver reports. A non-zero object id stamps the action on
 * a Nortec status field in the person's master data. A test action sends its outcome back to the
 * client. Write results also track drivers that stall. A timeout for a driver that is not yet
 * flagged is queued and handled on a one-shot timer thread, which logs a system-intervention
 * alarm, flags the driver and deactivates it in the saved driver setup. A later successful write
 * clears the flag. The lock on m_ExportReceiverFull guards both the flag list and the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public class ExportReceiverFullHandler : IExportReceiverFullHandler
    {
        private readonly IIntegrationFactory m_IntegrationFactory;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IServerToClientMessageHandler m_ClientCommunication;
        private readonly IActivityLogHandler m_ActivityLogHandler;
        /// <summary>
        /// Oids of drivers flagged as full. A timeout for an oid already in this list is ignored
        /// until a successful write removes it.
        /// </summary>
        private readonly List<long> m_ExportReceiverFull;
        /// <summary>
        /// Pending (driver oid, driver name) pairs waiting for a timer callback. It has no lock of
        /// its own and is always accessed under the lock on m_ExportReceiverFull.
        /// </summary>
        private readonly Queue<Tuple<long, string>> m_ReceiverReachedMaxSizeQueue;

        public ExportReceiverFullHandler(IIntegrationFactory integrationFactory, IDatabaseFactory databaseFactory, IServerToClientMessageHandler clientCommunication,
            IActivityLogHandler activityLogHandler)
        {
            m_IntegrationFactory = integrationFactory;
            m_DatabaseFactory = databaseFactory;
            m_ClientCommunication = clientCommunication;
            m_ActivityLogHandler = activityLogHandler;

            m_ExportReceiverFull = new List<long>();
            m_ReceiverReachedMaxSizeQueue = new Queue<Tuple<long, string>>();
        }

        public void OnActionPerformed(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long driverOid, string driverName)
        {
            // An oid of 0 means no object is attached, so the person update is skipped.
            if (oid != 0)
            {
                UpdatePersonStatusNortec(actionDescription, oid);
            }

            CheckForTestResult(receiver, actionDescription, returnCode);
            HandleReceiverResult(returnCode, driverOid, driverName);
        }

        private IServerToClientMessageHandler ServerToClientMessageHandler => m_ClientCommunication;

        private void HandleReceiverResult(WriteReturnCodesEnum returnCode, long driverOid, string driverName)
        {
            switch (returnCode)
            {
                case WriteReturnCodesEnum.WriteOk:
                case WriteReturnCodesEnum.WriteOkNotClosed:
                case WriteReturnCodesEnum.WriteOkClosed:
                    // Removing an oid that was never flagged does nothing, so every successful
                    // write can clear unconditionally.
                    lock (m_ExportReceiverFull) m_ExportReceiverFull.Remove(driverOid);
                    break;

                case WriteReturnCodesEnum.WriteTimeout:
                    // The oid joins the flag list only later, inside the timer callback, so each
                    // timeout arriving before that callback runs enqueues its own entry.
                    lock (m_ExportReceiverFull)
                    if (m_ExportReceiverFull.All(d => d != driverOid))
                    {
                        m_ReceiverReachedMaxSizeQueue.Enqueue(new Tuple<long, string>(driverOid, driverName));
                        // A due time of 1 ms with period 0 fires once on a thread-pool thread, so
                        // the caller does not wait for logging or deactivation. Each timer
                        // dequeues one entry, matching the one entry enqueued here.
                        new Timer(HandleReceiverReachedMaxSize, null, 1, 0);
                    }
                    break;
            }
        }

        private void HandleReceiverReachedMaxSize(object state)
        {
            Tuple<long, string> receiver;
            lock (m_ExportReceiverFull)
            {
                // An empty queue makes the callback return without logging.
                if (!m_ReceiverReachedMaxSizeQueue.Any()) return;

                receiver = m_ReceiverReachedMaxSizeQueue.Dequeue();
            }
            if (receiver == null) return;

            var log = new dbLogEntry
            {
                LogNumber = PollingLogNumber.ExportWriteException,
                ExchangeChannelOID = receiver.Item1,
                ExchangeChannelName = receiver.Item2,
                AlarmType = AlarmTypes.SystemIntervention
            };

            m_ActivityLogHandler.AddLog(log);

            // The driver is flagged before deactivation, which runs outside the lock because it
            // loads and saves the whole driver setup.
            lock (m_ExportReceiverFull) m_ExportReceiverFull.Add(receiver.Item1);
            DeactivateExportDriver(receiver.Item1);
        }

        private void UpdatePersonStatusNortec(string actionDescription, long oid)
        {
            // Without any Nortec export driver configured there is no status field to write.
            if (m_IntegrationFactory.GetExportDrivers().Where(d => d.ChannelType == ExportChannelType.Nortec).Any() == false)
            {
                return;
            }

            var nortecStatusField = ExportDriverSetupNortec.GetStatusField(m_IntegrationFactory.GetExportDrivers());

            // All three checks must pass: the object loads, the oid's type is Person, and its
            // master data loads. Short-circuiting means the object load runs before the type
            // check.
            if (m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadDomObject(out dbBaseTypeDOM dom, oid, UniLockObjectType.Person).IsOk &&
                UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.Person &&
                m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadStamdata(oid, out List<dbStamdata> personStamdata).IsOk)
            {
                // For example, an action description "Export sent" becomes the formatted current
                // time, then ": Export sent".
                string statusValue = $"{FormatUtils.FormatTime_YMD_HMS(DateTime.Now)}: {actionDescription}";

                // Only the latest action is kept. An existing status record is overwritten,
                // otherwise a new record is appended.
                var historyStamdata = personStamdata.Where(f => f.FieldNumber == nortecStatusField).FirstOrDefault();
                if (historyStamdata == null)
                {
                    personStamdata.Add(new dbStamdata(oid, nortecStatusField, statusValue));
                }
                else
                {
                    historyStamdata.FieldText = statusValue;
                }

                // Clients are notified only after the save succeeds.
                if (m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().SaveStamdata(oid, personStamdata).IsOk)
                {
                    ServerToClientMessageHandler.SendObjectChangedMessage(oid, ObjectChangedEvent.ChangedData);
                }
            }
        }

        private void CheckForTestResult(string receiver, string actionDescription, WriteReturnCodesEnum returnCode)
        {
            bool isTestAction = IsTestAction(actionDescription);
            ExportDriverTestResult testResult = GetTestResult(returnCode);

            // A test action whose return code maps to NotStarted, such as WriteTimeout or
            // WriteOkNotClosed, sends nothing.
            if (testResult != ExportDriverTestResult.NotStarted && isTestAction)
            {
                ServerToClientMessageHandler.SendExportDriverTestResult(testResult, receiver);
            }
        }

        private static bool IsTestAction(string actionDescription)
        {
            // The match is case-insensitive and on a substring, so "Driver test" and "CONTEST"
            // both count. A null description throws here.
            return actionDescription.ToUpper().Contains("TEST");
        }

        /// <summary>
        /// Only WriteOk, WriteOkClosed, WriteNotSent and WriteReceiverException map to a result.
        /// Every other code stays NotStarted.
        /// </summary>
        private ExportDriverTestResult GetTestResult(WriteReturnCodesEnum returnCode)
        {
            var testResult = ExportDriverTestResult.NotStarted;

            switch (returnCode)
            {
                case WriteReturnCodesEnum.WriteOk:
                case WriteReturnCodesEnum.WriteOkClosed:
                    testResult = ExportDriverTestResult.Success;
                    break;

                case WriteReturnCodesEnum.WriteNotSent:
                    testResult = ExportDriverTestResult.NotSent;
                    break;

                case WriteReturnCodesEnum.WriteReceiverException:
                    testResult = ExportDriverTestResult.Failure;
                    break;
            }

            return testResult;
        }

        /// <summary>
        /// An unknown oid changes nothing. Otherwise the whole driver list is saved with the one
        /// driver set inactive, under the built-in system operator session.
        /// </summary>
        private void DeactivateExportDriver(long driverOid)
        {
            var driversSetup = m_IntegrationFactory.GetExportDrivers();
            var driverSetup = driversSetup.Where(d => d.Info.Oid == driverOid).FirstOrDefault();
            if (driverSetup != null)
            {
                driverSetup.Active = false;
                m_DatabaseFactory.GetDataManipulationFactory().DataExport
                    .Save(driversSetup, new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.DialUpF640SaveDriverSetup), true, true);
            }
        }
    }

}
