namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring
{
    using ActivityLog;
    using Common.CommonClassLib;
    using Common.CommonClassLib.ActivityLog;
    using Common.CommonClassLib.DataManipulation;
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.DataContracts.Structs;
    using Common.Types.LiveDataTypes.ActivityLog;
    using Common.Types.LiveDataTypes.AreaMonitoring;
    using DataManipulation.Cache.Base;
    using DataManipulation.Operation;
    using Model;
    using static Model.LogAreaActions;
    using SharedLibrary.TypeExtensions;
    using SharedLibrary.Tracing;
    using WorkItems;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;


    /// <summary>
    /// Logic for area monitoring
    /// </summary>
    internal class AreaMonitoringLogic : IAreaMonitoringLogic, IStaticAreaResolver
    {

        /// <summary>
        /// The activity log handler
        /// </summary>
        private readonly Lazy<IActivityLogHandler> m_ActivityLogHandler = null;

        /// <summary>
        /// The ul object manipulator server
        /// </summary>
        private readonly IULObjectManipulatorServer m_ULObjectManipulatorServer;

        /// <summary>
        /// The timetable manipulator
        /// </summary>
        private readonly ITimetableManipulator m_TimetableManipulator;

        /// <summary>
        /// The shared exception period manipulator
        /// </summary>
        private readonly ISharedExceptionPeriodManipulator m_SharedExceptionPeriodManipulator;

        /// <summary>
        /// The special day calendar manipulator
        /// </summary>
        private readonly ISpecialDayCalendarManipulator m_SpecialDayCalendarManipulator;

        /// <summary>
        /// The work item factory
        /// </summary>
        private readonly IAreaMonitoringWorkItemFactory m_WorkItemFactory;

        /// <summary>
        /// The monitoring started
        /// </summary>
        private bool m_MonitoringStarted;

        /// <summary>
        /// The cancellation token source
        /// </summary>
        private CancellationTokenSource m_CancellationTokenSource;

        /// <summary>
        /// The area change queue
        /// </summary>
        private BlockingCollection<IWorkItem> m_AreaChangeQueue = new BlockingCollection<IWorkItem>();

        /// <summary>
        /// The monitoring model
        /// </summary>
        private ModelContainer m_MonitoringModel = new ModelContainer();

        /// <summary>
        /// Initializes a new instance of the <see cref="AreaMonitoringLogic"/> class.
        /// </summary>
        /// <param name="areaMonitoringFactory">The area monitoring factory.</param>
        /// <param name="activityLogHandler">The activity log handler.</param>
        /// <param name="ulObjectManipulatorServer">The ul object manipulator server.</param>
        /// <param name="timetableManipulator">The timetable manipulator.</param>
        /// <param name="sharedExceptionPeriodManipulator">The shared exception period manipulator.</param>
        /// <param name="specialDayCalendarManipulator">The special day calendar manipulator.</param>
        /// <exception cref="ArgumentNullException">
        /// areaMonitoringFactory
        /// or
        /// activityLogHandler
        /// or
        /// ulObjectManipulator
        /// </exception>
        public AreaMonitoringLogic(IAreaMonitoringWorkItemFactory areaMonitoringFactory, Lazy<IActivityLogHandler> activityLogHandler, IULObjectManipulatorServer ulObjectManipulatorServer, ITimetableManipulator timetableManipulator, ISharedExceptionPeriodManipulator sharedExceptionPeriodManipulator, ISpecialDayCalendarManipulator specialDayCalendarManipulator)
        {
            m_WorkItemFactory = areaMonitoringFactory ?? throw new ArgumentNullException(nameof(areaMonitoringFactory));
            m_ActivityLogHandler = activityLogHandler ?? throw new ArgumentNullException(nameof(activityLogHandler));
            m_ULObjectManipulatorServer = ulObjectManipulatorServer ?? throw new ArgumentNullException(nameof(ulObjectManipulatorServer));
            m_TimetableManipulator = timetableManipulator ?? throw new ArgumentNullException(nameof(timetableManipulator));
            m_SharedExceptionPeriodManipulator = sharedExceptionPeriodManipulator ?? throw new ArgumentNullException(nameof(sharedExceptionPeriodManipulator));
            m_SpecialDayCalendarManipulator = specialDayCalendarManipulator ?? throw new ArgumentNullException(nameof(specialDayCalendarManipulator));
            m_MonitoringStarted = false;

            // This subscribes once for the lifetime of the instance and is never removed, so a
            // global cache clear can restart monitoring at any time.
            GlobalCacheHandle.Clear += GlobalCacheHandle_Clear;
        }


        /// <summary>
        /// Gets the identifiers of the static person overview and outside areas.
        /// </summary>
        /// <returns>
        /// The identifiers of the person overview and of the outside area.
        /// </returns>
        public ValueTuple<ObjectIdentifiers, ObjectIdentifiers> GetStaticAreas()
        {
            // These values are read from whatever model is current and do not check
            // ModelLoadComplete, unlike the query methods below.
            ObjectIdentifiers personIdentifiers = new ObjectIdentifiers
            {
                Guid = m_MonitoringModel.PersonOverview.Guid,
                Oid = m_MonitoringModel.PersonOverview.OID,
                Name = m_MonitoringModel.PersonOverview.Name
            };

            ObjectIdentifiers outsideIdentifiers = new ObjectIdentifiers
            {
                Guid = m_MonitoringModel.OutsideAreaView.AreaConfiguration.Guid,
                Oid = m_MonitoringModel.OutsideAreaView.AreaConfiguration.OID,
                Name = m_MonitoringModel.OutsideAreaView.AreaConfiguration.ObjectName
            };

            return (personIdentifiers, outsideIdentifiers);
        }


        /// <summary>
        /// Gets all system areas available for the logged in user.
        /// </summary>
        /// <param name="areas">The areas.</param>
        /// <returns>
        /// List of all areas with watchdog configuration, that belongs to the logged in user.
        /// </returns>
        public UniLockDBResult GetAreaOverviews(out List<LDAreaSummary> areas)
        {
            areas = new List<LDAreaSummary>();

            // Queries return ServiceUnavailable until the load sequence queued by ExecuteStart has
            // run its ModelLoadComplete item.
            if (!m_MonitoringModel.ModelLoadComplete)
            {
                return UniLockDBResult.ServiceUnavailable;
            }

            // The person overview and the outside area always come first, ahead of the configured
            // areas, which are sorted by name.
            areas.Add(m_MonitoringModel.PersonOverview);
            areas.Add(m_MonitoringModel.GetAreaOverview(m_MonitoringModel.OutsideAreaView));

            // Only entries of AreaType are listed, so other entries stored in AreaConfigurations
            // are left out of the overview.
            areas.AddRange(m_MonitoringModel.AreaConfigurations.Values
                          .Where(ac => ac.LdAreaTypeEnum == LDAreaTypeEnum.AreaType)
                          .Select(a => m_MonitoringModel.GetAreaOverview(a))
                          .OrderBy(a => a.Name));

            return UniLockDBResult.OK;
        }


        /// <summary>
        /// Gets the area overview.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="areaOverview">The area.</param>
        /// <returns>
        /// The area overview.
        /// </returns>
        public UniLockDBResult GetAreaOverview(long oid, out LDAreaSummary areaOverview)
        {
            areaOverview = null;

            if (!m_MonitoringModel.ModelLoadComplete)
            {
                return UniLockDBResult.ServiceUnavailable;
            }

            // Lookup is by OID in AreaConfigurations only, so the person overview's OID is
            // reported as NotFound unless it is stored there.
            if (m_MonitoringModel.AreaConfigurations.TryGetValue(oid, out var area))
            {
                areaOverview = m_MonitoringModel.GetAreaOverview(area);
            }
            else
            {
                return UniLockDBResult.NotFound;
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Gets the people currently in an area, if areaFilterOID is null all people are returned.
        /// </summary>
        /// <param name="personList">The people inside the area.</param>
        /// <param name="areaFilterOID">The object ID of the area to filter on.</param>
        /// <returns>
        /// list of people inside an area
        /// </returns>
        public UniLockDBResult GetPeopleInArea(out List<LDAreaMonitoringPerson> personList, long? areaFilterOID)
        {
            personList = new List<LDAreaMonitoringPerson>();

            if (!m_MonitoringModel.ModelLoadComplete)
            {
                return UniLockDBResult.ServiceUnavailable;
            }

            if (areaFilterOID.HasValue)
            {
                // The result is cloned so callers cannot change the live model objects that the
                // worker thread updates.
                personList = m_MonitoringModel.PersonDictionary
                                              .Values
                                              .Where(p => p.AreaRelations.ContainsKey(areaFilterOID.Value))
                                              .ToList()
                                              .Clone();
            }
            else
            {
                personList = m_MonitoringModel.PersonDictionary
                                              .Values
                                              .ToList()
                                              .Clone();
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Returns indication if execution was performed successfully.
        /// </summary>
        /// <param name="personList">The person list.</param>
        /// <param name="addToAreaList">The add to area list.</param>
        /// <param name="removeFromAreaList">The remove from area list.</param>
        /// <param name="sessionInfo">The session information.</param>
        /// <returns>
        /// result of move operation
        /// </returns>
        public UniLockDBResult MovePeople(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo)
        {
            // The move is only queued; OK means it was accepted, not that it was applied, and the
            // work item runs later on the worker task.
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetMovePeopleWorkItem(personList, addToAreaList, removeFromAreaList, sessionInfo));
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Returns indication if execution was performed successfully.
        /// </summary>
        /// <param name="areasToEmpty">The areas to empty.</param>
        /// <param name="sessionInfo">The session information.</param>
        /// <returns>
        /// result of emty areas operation
        /// </returns>
        public UniLockDBResult EmptyAreas(List<long> areasToEmpty, dbSessionInfo sessionInfo)
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetEmptyAreaWorkItem(areasToEmpty, sessionInfo));
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Starts the area monitoring.
        /// </summary>
        public void Start()
        {
            // The flag is set before starting so that a cache clear during startup restarts
            // monitoring rather than ignoring it.
            m_MonitoringStarted = true;
            ExecuteStart();
        }

        /// <summary>
        /// Stops the area monitoring.
        /// </summary>
        public void Stop()
        {
            // The flag is cleared first so that a cache clear arriving during the stop no longer
            // triggers a restart.
            m_MonitoringStarted = false;
            ExecuteStop();
        }

        /// <summary>
        /// Updates the area configuration if area with same oid is already monitored. Otherwise nothing is done.
        /// </summary>
        /// <param name="area">ULWatchdog that has been updated.</param>
        /// <param name="areaBoundaries">The area boundaries.</param>
        public void UpdateAreaConfiguration(dbArea area, List<dbAreaBoundary> areaBoundaries)
        {
            // Configuration and person updates go through the same queue as log events, so they
            // are applied in arrival order with no concurrent model writes.
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetUpdateAreaWorkItem(area, areaBoundaries));
        }

        /// <summary>
        /// Updates the person.
        /// </summary>
        /// <param name="person">Person that has been updated.</param>
        public void UpdatePerson(dbPerson person)
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetUpdatePersonWorkItem(person));
        }

        /// <summary>
        /// Updates the control point alarm setup if controllpoint with same OID is already monitored. Otherwise nothing is done.
        /// </summary>
        /// <param name="alarmSetup">The alarm setup.</param>
        public void UpdateControlPoint(dbAlarmSetup alarmSetup)
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetUpdateControlPointAlarmSetupWorkItem(alarmSetup));
        }

        /// <summary>
        /// Updates the das group alarm setup if das group with same OID is already monitored. Otherwise nothing is done.
        /// </summary>
        /// <param name="dasGroupOID">The das group OID.</param>
        /// <param name="alarmSetup">The alarm setup.</param>
        public void UpdateDasGroup(long dasGroupOID, dbAlarmSetup alarmSetup)
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetUpdateDasGroupAlarmSetupWorkItem(dasGroupOID, alarmSetup));
        }

        /// <summary>
        /// Checks the expired area relations in the in memory model
        /// </summary>
        public void CheckExpiredAreaRelations()
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetCheckExpiredAreaRelationsWorkItem());
        }

        /// <summary>
        /// Saves the area state.
        /// </summary>
        public void SaveAreaState()
        {
            // false here, unlike the true used by the start sequence, marks this as an ordinary
            // save requested outside startup.
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetSaveMonitoringStateWorkItem(false));
        }

        /// <summary>
        /// Handels the license update.
        /// </summary>
        public void HandelLicenseUpdate()
        {
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetHandelLicenseUpdateWorkItem());
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void GlobalCacheHandle_Clear()
        {
            //If monitoring has been started restart it. Otherwise we consider it to have been stopped, as Start will be called at startup and after new license file has been received.
            if (m_MonitoringStarted)
            {
                // Stop must run before start so that event handlers are detached first; otherwise
                // every restart would subscribe each handler once more.
                ExecuteStop();
                ExecuteStart();
            }
        }


        /// <summary>
        /// Executes the start.
        /// </summary>
        private void ExecuteStart()
        {
            //Clear the Model as no changes between server restart is guaranteed
            m_MonitoringModel = new ModelContainer();
            // A fresh queue is created, so work items added to the old queue between stop and this
            // line are dropped along with it.
            m_AreaChangeQueue = new BlockingCollection<IWorkItem>();

            //Only first item is loaded to model
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetLoadModelWorkItem());
            // The queue is first in, first out, so this order is the load order: model, saved
            // state, log replay, expiry check, then marking the load complete and saving.
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetLoadMonitoringStateWorkItem());
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetLoadAndProcessLogDatabaseWorkItem());
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetCheckExpiredAreaRelationsWorkItem());
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetModelLoadCompleteWorkItem());
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetSaveMonitoringStateWorkItem(true));

            //Handle log added
            m_ActivityLogHandler.Value.LogAdded += OnActivityLogAdded;

            // Handle the event when an object is deleted. This is done to remove control points being monitored.
            m_ULObjectManipulatorServer.Deleted += AreaMonitoringLogic_ObjectDeleted;

            // Subscribe to changes that can affect if the person is in its area or not
            m_TimetableManipulator.Updated += TimetableRelatedChange;
            // All three calendar-type sources share one handler, because any of them can change
            // whether a person still belongs to an area.
            m_SharedExceptionPeriodManipulator.Updated += TimetableRelatedChange;
            m_SpecialDayCalendarManipulator.Updated += TimetableRelatedChange;
            ULLicense.AddLicenseFileUpdatedHandler(HandelLicenseUpdate);

            //Starting the Producer task that can provide objects to our BlockingCollection
            m_CancellationTokenSource = new CancellationTokenSource();

            // The token only stops the loop between items; an item that is already running always
            // finishes.
            var myTaks = new Task(ProcessChanges, m_CancellationTokenSource.Token, TaskCreationOptions.None);
            myTaks.Start();
        }

        /// <summary>
        /// Executes the stop.
        /// </summary>
        private void ExecuteStop()
        {
            m_ActivityLogHandler.Value.LogAdded -= OnActivityLogAdded;
            m_ULObjectManipulatorServer.Deleted -= AreaMonitoringLogic_ObjectDeleted;

            m_TimetableManipulator.Updated -= TimetableRelatedChange;
            m_SharedExceptionPeriodManipulator.Updated -= TimetableRelatedChange;
            m_SpecialDayCalendarManipulator.Updated -= TimetableRelatedChange;
            ULLicense.RemoveLicenseFileUpdatedHandler(HandelLicenseUpdate);

            //Clear the queue in case it still has items
            while (m_AreaChangeQueue.TryTake(out _, 1))
            {
                
            }

            //Cancel task.. We are done
            m_CancellationTokenSource?.Cancel();
        }


        /// <summary>
        /// Handles the ObjectDeleted event of the m_ULObjectManipulatorServer control.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="oid">The OID.</param>
        private void AreaMonitoringLogic_ObjectDeleted(UniLockDBResult result, long oid)
        {
            try
            {
                // Only successful deletions are queued; other result codes for the same OID are
                // ignored.
                if (result == UniLockDBResult.DataIsDeleted)
                {
                    var workItem = m_WorkItemFactory.GetObjectDeleteWorkItem(oid);

                    // The factory may return no work item for an OID the monitoring does not
                    // track, and nothing is queued then.
                    if (workItem != null)
                    {
                        m_AreaChangeQueue.Add(workItem);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                SyvotoTrace.Tracer.TraceError("AreaMonitoringLogic::ObjectDeleted  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Add timetable changes to event queue.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="guid">The unique identifier.</param>
        private void TimetableRelatedChange(long oid, Guid guid)
        {
            // The changed oid and guid are not passed on, so every timetable-related change
            // triggers one general recheck.
            m_AreaChangeQueue.Add(m_WorkItemFactory.GetTimetableRelatedChangeWorkItem());
        }

        /// <summary>
        /// Handles the AddedActivityLog event of the m_ActivityLogHandler control.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        private void OnActivityLogAdded(LDLogEntryId logEntry)
        {
            try
            {
                var dbLogEntry = logEntry.Value;

                //Only handle saved logs
                if (ActivityLogChecker.IsSavedLog(dbLogEntry))
                {
                    // Only normal logs whose number has a registered area action are queued; every
                    // other log is ignored here.
                    if ((dbLogEntry.Logtype == LogType.Normal) && LogActionList.ContainsKey(dbLogEntry.LogNumber))
                    {
                        m_AreaChangeQueue.Add(m_WorkItemFactory.GetLogEntryProcessor(dbLogEntry));
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AreaMonitoringLogic::HandleAddedActivityLog  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Process the change queue.
        /// </summary>
        private void ProcessChanges()
        {
            // The token source, queue and model are copied locally so this loop keeps using its own
            // run's instances even after a restart replaces the fields.
            var cancellationTokenSource = m_CancellationTokenSource;
            var areaChangeQueue = m_AreaChangeQueue;
            var monitoringModel = m_MonitoringModel;

            //Can only process if the cancellation token source isn't null, BlockingCollection<>.GetConsumingEnumerable() 
            //ends after a exception is generated and it's placed out side the while loop, thus can´t go out of scope.
            while (cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
            {
                // The 1000 ms timeout lets the loop check for cancellation at least once a second
                // while the queue is empty.
                if (areaChangeQueue.TryTake(out var workItem, 1000))
                {
                    try
                    {
                        //Apply the change to the local model
                        workItem.ProcessModelChange(monitoringModel);
                    }
                    catch (Exception ex)
                    {
                        // A failing work item is only traced, so one bad item does not stop the
                        // worker, but the model may be left partly updated.
                        SyvotoTrace.Tracer.TraceError("AreaMonitoringLogic::ProcessChanges  Exception  {0}", ex.ToString());
                    }
                }
            }
        }
    }
}
