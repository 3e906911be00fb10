/*
 * Marks control points' access rights dirty whenever an access validity period starts or ends, and
 * is run as a timed task. Person, license and shared exception change events set a dirty flag;
 * shared exception changes also queue their oids. Each Execute first turns queued shared
 * exceptions into control points to dirty. If the flag is set, it then reloads the future period
 * boundaries into a map keyed by time. Finally every boundary that has passed dirties its control
 * points and is dropped. Runs are spaced by an interval keeper built with a 60-second interval,
 * and Finished reports each run's outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.PersonGroupAccess
{
    public class PersonGroupAccessSurveillance : ITimedTask, IDisposable
    {
        /// <summary>
        /// Interval in seconds between runs, passed to the interval keeper.
        /// </summary>
        private const int GroupAccessSurveillanceInterval = 60;

        /// <summary>
        /// Set by the three change handlers and by a failed load, and cleared just before a reload;
        /// unlike the oid queue it is not guarded by a lock.
        /// </summary>
        private bool m_DataPossiblyDirty;

        /// <summary>
        /// Oids of shared exceptions reported as changed since the last run; locked on itself
        /// because the change handler and Execute both touch it.
        /// </summary>
        private readonly HashSet<long> m_ChangedSharedExceptions;

        private readonly IPersonManipulator m_PersonManipulator;
        private readonly ISharedExceptionPeriodManipulator m_SharedExceptionPeriodManipulator;
        private readonly IEffectiveAccessRightsManipulator m_AccessRightsManipulator;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;

        private readonly IIntervalKeeper m_Timing;

        // PersonGroupAccess periods sorted for time of change
        private readonly SortedDictionaryWithHashSetElements<DateTime, long> m_PersonGroupAccesses;

        /// <summary>
        /// The flag starts true so the first Execute loads the period data. The handlers registered
        /// here are removed again in Dispose.
        /// </summary>
        public PersonGroupAccessSurveillance(IPersonManipulator personManipulator, 
            ISharedExceptionPeriodManipulator sharedExceptionPeriodManipulator, 
            IEffectiveAccessRightsManipulator effectiveRightsManipulator, 
            IPollerObjectsFinder pollerObjectsFinder)
        {
            Token = TimedTaskToken.PersonGroupAccessToken;

            m_ChangedSharedExceptions = new HashSet<long>();

            m_PersonManipulator = personManipulator;
            m_SharedExceptionPeriodManipulator = sharedExceptionPeriodManipulator;
            m_AccessRightsManipulator = effectiveRightsManipulator;
            m_PollerObjectsFinder = pollerObjectsFinder;

            m_Timing = new IntervalKeeper(TimeSpan.FromSeconds(GroupAccessSurveillanceInterval));

            m_PersonGroupAccesses = new SortedDictionaryWithHashSetElements<DateTime, long>();

            m_DataPossiblyDirty = true;

            ULLicense.AddLicenseFileUpdatedHandler(LicenseUpdated);
            m_PersonManipulator.PersonChanged += PersonHasChanged;
            m_SharedExceptionPeriodManipulator.SharedExceptionPeriodChanged += OnSharedExceptionChanged;
        }

        public void Dispose()
        {
            ULLicense.RemoveLicenseFileUpdatedHandler(LicenseUpdated);
            m_PersonManipulator.PersonChanged -= PersonHasChanged;
            m_SharedExceptionPeriodManipulator.SharedExceptionPeriodChanged -= OnSharedExceptionChanged;
        }

        public event Action<TimedTaskToken, bool> Finished;

        public TimedTaskToken Token { get; }

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        /// <summary>
        /// Steps run in a fixed order: queued shared exceptions, then an optional reload, then
        /// passed boundaries. If any step throws, the finally block still schedules the next run
        /// and raises Finished with false, and the exception still propagates.
        /// </summary>
        public void Execute()
        {
            bool success = false;

            try
            {
                // first handle changed SharedExceptions to ensure the following "MakeControlPointAccessRightsDirty" calls could work
                lock (m_ChangedSharedExceptions)
                {
                    if (m_ChangedSharedExceptions.Any())
                    {
                        MakeControlPointsDirtyForChangedSharedExceptions();
                    }
                }

                if (m_DataPossiblyDirty)
                {
                    ReadNewOrUpdatedData();
                }

                CheckForEnteredExpiredPeriods();

                success = true;
            }
            finally
            {
                m_Timing.SetNextDueTime();
                NotifyFinished(success);
            }
        }

        private void NotifyFinished(bool result)
        {
            Finished?.Invoke(Token, result);
        }

        /// <summary>
        /// Queues the oid for the next run and also forces a reload of the period data.
        /// </summary>
        private void OnSharedExceptionChanged(long sharedExceptionOid)
        {
            m_DataPossiblyDirty = true;
            lock (m_ChangedSharedExceptions)
            {
                m_ChangedSharedExceptions.Add(sharedExceptionOid);
            }
        }

        private void LicenseUpdated()
        {
            m_DataPossiblyDirty = true;
        }

        private void PersonHasChanged(long personOid)
        {
            m_DataPossiblyDirty = true;
        }

        /// <summary>
        /// The queue is copied and cleared under the lock, so changes reported later wait for the
        /// next run. Taking the lock here while Execute already holds it works because C# locks are
        /// re-entrant.
        /// </summary>
        private void MakeControlPointsDirtyForChangedSharedExceptions()
        {
            HashSet<long> controlPointOids;
            lock (m_ChangedSharedExceptions)
            {
                controlPointOids = new HashSet<long>(m_ChangedSharedExceptions);
                m_ChangedSharedExceptions.Clear();
            }

            HashSet<long> controlUnitOids;
            // The set passed in holds shared exception oids, and the out set holds the oids of the
            // control points to dirty. If the load fails, nothing is dirtied for this batch.
            if (m_AccessRightsManipulator.LoadAllPossibleControlPointsForSharedExceptions(controlPointOids.ToList(), out controlUnitOids).IsOk)
            {
                MakeControlPointAccessRightsDirty(controlUnitOids);
            }
        }

        private void ReadNewOrUpdatedData()
        {
            List<ValidityPeriodsChangeForControlPoint> periodsWithControlPoints;

            // The flag is cleared before the load, so a change signalled during the load sets it
            // again and the data is reloaded on the next run.
            m_DataPossiblyDirty = false;
            var result = m_AccessRightsManipulator.LoadFutureValidityPeriodsWithControlPoints(out periodsWithControlPoints);
            if (result == UniLockDBResultEnums.Ok)
            {
                var now = DateTime.Now;

                // The map is rebuilt from scratch on each successful load rather than merged.
                m_PersonGroupAccesses.ClearAll();

                // Each period adds only the boundaries still ahead of now. For example, a period
                // from 08:00 to 17:00 loaded at 12:00 adds just 17:00 for its control point, while
                // one loaded at 07:00 adds both times. Control points sharing a time share one
                // key.
                foreach(var element in periodsWithControlPoints)
                {
                    // only take future changes
                    if (element.FromDateTime > now )
                    {
                        m_PersonGroupAccesses.AddElement(element.FromDateTime, element.ControlPointOid);
                    }

                    if (element.ToDateTime > now)
                    {
                        m_PersonGroupAccesses.AddElement(element.ToDateTime, element.ControlPointOid);
                    }
                }

            }
            else
            {
                // A failed load sets the flag again, so the reload is retried on the next run.
                m_DataPossiblyDirty = true;
            }
        }

        private void CheckForEnteredExpiredPeriods()
        {
            // Read access periods of all persons to recognize effective rights changes on the ControlPoints
            DateTime now = DateTime.Now;

            var keys = m_PersonGroupAccesses.Keys.ToList();

            // The index advances only when a key is kept, because removing a key shifts the rest
            // down. For example, with keys 09:00, 10:00 and 13:00 at 11:00, both earlier keys are
            // removed at index 0 and the loop then stops after 13:00. A key equal to now is
            // handled on the next run.
            for (int index = 0; index < keys.Count;)
            {
                var key = keys[index];
                
                if (key < now)
                {
                    // Dirty the specific ControlPoints of the person
                    HashSet<long> controlPoints;

                    if (m_PersonGroupAccesses.Elements.TryGetValue(key, out controlPoints))
                    {
                        MakeControlPointAccessRightsDirty(controlPoints);
                    }

                    m_PersonGroupAccesses.RemoveKey(key);
                    keys.Remove(key);
                }
                else
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Oids the poller finder cannot resolve are skipped without error.
        /// </summary>
        private void MakeControlPointAccessRightsDirty(HashSet<long> controlPointOids)
        {
            foreach(var controlPointOid in controlPointOids)
            {
                LDControlPoint controlPoint;
                if (m_PollerObjectsFinder.GetControlUnit(controlPointOid, out controlPoint))
                {
                    controlPoint.AccessRightsDirty = true;
                }
            }
        }

    }
}
