/*
 * Deletes a list of objects one at a time as an asynchronous task, sending a progress notice for
 * each successful deletion and a final completion status. Start subscribes to the object
 * manipulator's Deleted event and sends an initial progress notice with no object id. It then
 * calls Delete for each id in list order. The event handler turns each successful deletion of a
 * listed id into a progress notice carrying that id. Stop sets a flag that ends the loop before
 * the next id and reports completion itself. The finally block removes the event subscription on
 * every exit path.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ProgressEvents;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.Types.AsyncTasks;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class DeleteObjectsAsync : AsyncTaskBase
    {
        private readonly IBusinessLayerFactory          m_BizLayerFactory;
        private readonly List<long>                     m_ObjectIds;
        private readonly dbSessionInfo                  m_SessionInfo;
        private readonly bool                           m_SaveToLog;
        private readonly bool                           m_ShowLog;
        
        /// <summary>
        /// Set by Stop and checked before each deletion, so a Delete call already running still
        /// finishes before the loop ends.
        /// </summary>
        private bool m_Stopped;

        public DeleteObjectsAsync(IBusinessLayerFactory bizLayerFactory, List<long> objectIds, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) 
        {
            m_BizLayerFactory   = bizLayerFactory;
            m_ObjectIds         = objectIds;
            m_SessionInfo       = sessionInfo;
            m_SaveToLog         = saveToLog;
            m_ShowLog           = showLog;
            SlidingTimeout      = true;
            // The 15-second timeout is set with SlidingTimeout enabled.
            SetTimeout(TimeSpan.FromSeconds(15));
        }
        
        public override void Start()
        {
            m_Stopped = false;
            
            try
            {
                ((IULObjectManipulatorServer)m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().ULObject).Deleted += OnObjectDeleted;
                
                NotifyProgress(0, string.Empty, 0, new DeleteObjectsAsyncData());
                
                foreach (var objectId in m_ObjectIds)
                {
                    if (m_Stopped)
                        break;
                    
                    m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().ULObject.Delete(objectId, m_SessionInfo, m_SaveToLog, m_ShowLog);
                }

                // Skipped after Stop, because Stop has already called NotifyCompleted with its own
                // status, so completion is never reported twice.
                if(m_Stopped == false)
                    NotifyCompleted(AsyncTaskStatus.Completed);
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError("DeleteObjectsAsync::Start - Exception  {0}", exc.ToString());
                // An exception from any Delete call ends the whole run, and the ids after it are
                // not attempted.
                NotifyCompleted(AsyncTaskStatus.Error, exception: exc);
            }
            finally
            {
                ((IULObjectManipulatorServer)m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().ULObject).Deleted -= OnObjectDeleted;
            }
        }
        
        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Canceled)
        {
            m_Stopped               = true;
            NotifyCompleted(status);
        }
        
        // ---- Private ------------------------------------------------------------------------------
        
        private void OnObjectDeleted(UniLockDBResult dbRes, long objectId)
        {
            // Failed deletions and Deleted events for ids outside this task's list produce no
            // progress notice.
            if (dbRes.IsOk && m_ObjectIds.Contains(objectId))
            {
                NotifyProgress(0, string.Empty, 0, new DeleteObjectsAsyncData(objectId));
            }
        }
    }
}
