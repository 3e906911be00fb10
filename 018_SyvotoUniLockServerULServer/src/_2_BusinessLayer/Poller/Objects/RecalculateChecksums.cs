/*
 * Runs as an asynchronous task that writes a "checksum check started" entry to the poller activity
 * log, clears the global cache and marks every poller control point's checksums as dirty. It then
 * reports success at once. It computes no checksums itself; it only sets ChecksumsAreDirty on each
 * control point.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    public class RecalculateChecksums : AsyncTaskBase
    {
        private readonly PollerCommunication.Communication.LogEntryFactory.IActivityLogFactoryHandler m_LogFileWriter;
        private readonly IPollerObjects m_PollerObjects;
        private readonly Common.Types.DataContracts.DAO.dbSessionInfo m_SessionInfo;
        
        public RecalculateChecksums(PollerCommunication.Communication.LogEntryFactory.IActivityLogFactoryHandler logFileWriter, 
            IPollerObjects pollerObjects, Common.Types.DataContracts.DAO.dbSessionInfo sessionInfo, TimeSpan timeout = default)
        {
            m_LogFileWriter = logFileWriter;
            m_PollerObjects = pollerObjects;
            m_SessionInfo = sessionInfo;
            SetTimeout(timeout);
        }

        public override void Start()
        {
            var activityLogEntry = new Common.Types.DataContracts.DAO.dbLogEntry(PollingLogNumber.PollerChecksumCheckStarted, m_SessionInfo);
            m_LogFileWriter.PCLog.SaveAndSendLog(activityLogEntry);

            GlobalCacheHandle.ClearCache();

            // Locks the shared poller-objects instance so the flagging does not interleave with
            // other code that locks the same object.
            lock (m_PollerObjects)
            {
                foreach (var cp in m_PollerObjects.Controlpoints)
                {
                    cp.ChecksumsAreDirty = true;
                }
            }

            NotifyCompleted(AsyncTaskStatus.Success);
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Cancelled)
        {
            // Not handling this case as it cannot be stopped once it has started (the task is too short to allow for cancellation)
        }
    }
}
