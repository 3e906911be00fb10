/*
 * Reacts to connections that fail to open or are interrupted for a polled unit. Both paths close
 * the unit's communication handler and, while the polling thread runs, send the call status to
 * clients. Only on the first failure is the unit set OFFLINE, clients told and, for localities, an
 * offline log saved; first failure means polling is active and the unit is neither OFFLINE nor
 * BLOCKED. Interrupted localities also get a retry time. Every status check runs before the status
 * becomes OFFLINE, which keeps these steps from repeating on later failures.
 */
using System;
using Syvoto.SharedLibrary.Time;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    public class FailedConnectionHandler
    {
        private readonly IServerToClientMessageHandler m_ClientCommunication;
        private readonly IComHandlerFinder m_ComHandlerFinder;
        private readonly IThreadState m_ThreadState;
        private readonly IActivityLogPCFactory m_LogCreator;
        private readonly ITimeController m_TimeController;

        public FailedConnectionHandler(IActivityLogPCFactory logCreator, IServerToClientMessageHandler clientCommunication,
                                       ITimeController timeController, IComHandlerFinder comHandlerFinder, IThreadState threadState)
        {
            m_LogCreator = logCreator;
            m_ClientCommunication = clientCommunication;
            m_TimeController = timeController;
            m_ComHandlerFinder = comHandlerFinder;
            m_ThreadState = threadState;
        }

        /// <summary>
        /// Protected so subclasses send through the same client message handler.
        /// </summary>
        protected IServerToClientMessageHandler ServerToClientMessageHandler
        {
            get { return m_ClientCommunication; }
        }
        
        public void HandleConnectionFailedToOpen(DateTime now, ILiveData liveData)
        {
            // The live data records the failure before the offline checks read its state.
            liveData.HandleFailedToOpenConnection(now);
            HandleOfflineConnection(liveData);
        }

        public void HandleConnectionInterupted(ILiveData liveData)
        {
            // Must run before HandleOfflineConnection, because that may set OFFLINE and
            // IsFirstFailedConnection would then skip the retry scheduling; non-locality live data
            // arrives as null and is skipped.
            HandleConnectionInteruptedLocality(liveData as ILocalityLiveData);
            HandleOfflineConnection(liveData);
        }

        private void HandleOfflineConnection(ILiveData liveData)
        {
            // Closing happens whatever the thread state, so the handler is closed even when
            // nothing is reported.
            CloseConnection(liveData);
            CheckLogAndSendOffline(liveData);           
        }

        private void CheckLogAndSendOffline(ILiveData liveData)
        {
            // When the thread is not running, no status, log or client message is sent.
            if (m_ThreadState.Running)
            {
                if (IsFirstFailedConnection(liveData))
                {
                    HandleliveDataOffline(liveData);
                }
                // Sent on every failure while running, not only the first.
                ServerToClientMessageHandler.SendCallStatus(liveData);
            }        
        }

        private void CloseConnection(ILiveData liveData)
        {
            // Errors from the lookup or from Close are only traced as a warning, so the offline
            // handling still runs.
            try
            {
                ICommunicationHandler comHandler = m_ComHandlerFinder.GetComHandler(liveData.OID);
                if (comHandler != null)
                {
                    CloseConnection(comHandler);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(ex.ToString());
            }
        }

        private void HandleConnectionInteruptedLocality(ILocalityLiveData liveData)
        {
            if (liveData == null) { return; }
            if (!IsFirstFailedConnection(liveData)) { return; }
            DateTime now = m_TimeController.GetCurrentTime();
            
            // The retry time, planned polling time and disconnection count change together under
            // the live data's own lock.
            lock (liveData)
            {
                // With SecondsBetweenRetries of 30, the next call is tried 30 seconds after now.
                liveData.NextCallTry = now.AddSeconds(liveData.SecondsBetweenRetries);
                liveData.CalculateNextPlannedPollingTime();
                liveData.NumberOfDisconnections++;
            }
        }

        private void HandleliveDataOffline(ILiveData liveData)
        {
            if(liveData.OnlineStatus.OnlineStatus == ULNodeStatus.OFFLINE)
            {
                //already sent info, return, exit
                return;
            }

            DebugInfo.AddMethodInfoWithCaller(liveData.Name + ": Current Online status = " + liveData.OnlineStatus.OnlineStatus.ToString(), shouldBeLogged:true);
            // Built before the status changes, since GetLocalityOfflineLog reads the old status to
            // tell UNKNOWN apart; non-locality live data yields null, so only the status is sent.
            dbLogEntry logEntry = GetLocalityOfflineLog(liveData as ILocalityLiveData);
            SetAndSendliveDataOnlineStatus(liveData, ULNodeStatus.OFFLINE);

            if(logEntry != null)
            {
                m_LogCreator.SaveAndSendLog(logEntry);
            }
        }

        private bool IsFirstFailedConnection(ILiveData liveData)
        {
            // BLOCKED units are never treated as newly failed, so they are not set OFFLINE or
            // logged here, though their call status is still sent.
            return liveData.PollingAktiv && liveData.OnlineStatus.OnlineStatus != ULNodeStatus.OFFLINE &&
                                            liveData.OnlineStatus.OnlineStatus != ULNodeStatus.BLOCKED;
        }
        
        private dbLogEntry GetLocalityOfflineLog(ILocalityLiveData liveData)
        {
            if (liveData == null)
            {
                return null;
            }

            dbLogEntry result;
            // A unit still UNKNOWN when it goes offline gets the never-connected log number.
            if (liveData.OnlineStatus.OnlineStatus == ULNodeStatus.UNKNOWN)
            {
                result = CreatePollerLog(PollingLogNumber.LocalityOfflineExNeverConnected);
            }
            else
            {
                result = CreatePollerLog(PollingLogNumber.LocalityOfflineEx);
            }
            
            result.AddGateway(liveData.Locality);
            return result;
        }

        private void SetAndSendliveDataOnlineStatus(ILiveData liveData, ULNodeStatus status)
        {
            liveData.OnlineStatus.OnlineStatus = status;

            ServerToClientMessageHandler.SendLiveDataOnlineStatus(liveData);
        }
        
        private dbLogEntry CreatePollerLog(PollingLogNumber logNumber, LDControlPoint kPunkt = null, LDPerson person = null,
                                       bool saveLog = true, bool sendLog = false, AlarmTypes alarmType = AlarmTypes.NONE)
        {
            // Callers here pass only logNumber; the other arguments keep their defaults.
            return m_LogCreator.CreatePollerLog(logNumber, kPunkt, person, saveLog, sendLog, alarmType);
        }

        private void CloseConnection(ICommunicationHandler comHandler)
        {
            if (comHandler != null)
            {
                comHandler.Close();
            }
        }
    }
}
