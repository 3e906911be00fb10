/*
 * A timed task, driven by a 10-second interval keeper, that marks live control points' access
 * rights dirty when effective access may have changed. Event handlers for license updates, person
 * changes and created or updated shared exceptions set a dirty flag and queue changed
 * shared-exception oids. Execute first handles the queued exceptions, then, if dirty, reloads
 * future validity periods into a time-sorted map of control point oids, and finally fires every
 * map entry whose time has passed. Firing sets AccessRightsDirty on the control point and sends an
 * access-right-changed message to clients. Dispose unhooks all handlers it registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands
{
    public class PersonGroupAccessSurveillance : ITimedTask, IDisposable
    {
        /// <summary>
        /// In seconds; used as the interval of the timing keeper.
        /// </summary>
        private const int GroupAccessSurveillanceInterval = 10;
        /// <summary>
        /// Starts true so the first Execute loads the schedule; set by the event handlers and
        /// cleared only after a successful reload.
        /// </summary>
        private bool m_DataPossiblyDirty;

        /// <summary>
        /// Queued shared-exception oids, guarded by locking on the set itself.
        /// </summary>
        private readonly HashSet<long> m_ChangedSharedExceptions;
        private readonly IPersonManipulator m_PersonManipulator;
        private readonly ISharedExceptionPeriodManipulator m_SharedExceptionPeriodManipulator;
        private readonly IEffectiveAccessRightsManipulator m_AccessRightsManipulator;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
        private readonly IIntervalKeeper m_Timing;
        /// <summary>
        /// Maps each future moment when a person enters or leaves a group to the control point oids
        /// affected at that moment.
        /// </summary>
        private readonly SortedDictionaryWithHashSetElements<DateTime, long> m_PersonGroupAccesses;

        public PersonGroupAccessSurveillance(
            IPersonManipulator personManipulator,
            ISharedExceptionPeriodManipulator sharedExceptionPeriodManipulator,
            IEffectiveAccessRightsManipulator effectiveRightsManipulator,
            IPollerObjectsFinder pollerObjectsFinder,
            IServerToClientMessageHandler serverToClientMessageHandler
            )
        {
            m_PersonManipulator = personManipulator ?? throw new ArgumentNullException(nameof(personManipulator));
            m_SharedExceptionPeriodManipulator = sharedExceptionPeriodManipulator ?? throw new ArgumentNullException(nameof(sharedExceptionPeriodManipulator));
            m_AccessRightsManipulator = effectiveRightsManipulator ?? throw new ArgumentNullException(nameof(effectiveRightsManipulator));
            m_PollerObjectsFinder = pollerObjectsFinder ?? throw new ArgumentNullException(nameof(pollerObjectsFinder));
            m_ServerToClientMessageHandler = serverToClientMessageHandler ?? throw new ArgumentNullException(nameof(serverToClientMessageHandler));
            Token = TimedTaskToken.PersonGroupAccessToken;
            m_ChangedSharedExceptions = new HashSet<long>();
            m_Timing = new IntervalKeeper(TimeSpan.FromSeconds(GroupAccessSurveillanceInterval));
            m_PersonGroupAccesses = new SortedDictionaryWithHashSetElements<DateTime, long>();
            m_DataPossiblyDirty = true;

            // Set up events to update when the license changes
            ULLicense.AddLicenseFileUpdatedHandler(LicenseUpdated);

            // Set up events to update when personal data changes
            m_PersonManipulator.PersonChanged += PersonHasChanged;

            // Set up events to update when shared exceptions have been changed
            m_SharedExceptionPeriodManipulator.Created += OnSharedExceptionChanged;
            m_SharedExceptionPeriodManipulator.Updated += OnSharedExceptionChanged;
        }

        /// <summary>
        /// Removes exactly the handlers added in the constructor, so the sources stop calling into
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            // Cleanup event handlers
            ULLicense.RemoveLicenseFileUpdatedHandler(LicenseUpdated);
            m_PersonManipulator.PersonChanged -= PersonHasChanged;
            m_SharedExceptionPeriodManipulator.Created -= OnSharedExceptionChanged;
            m_SharedExceptionPeriodManipulator.Updated -= OnSharedExceptionChanged;
        }

        #region ITimedTask Members

        #region Instance Properties

        public TimedTaskToken Token { get; }
        public event Action<TimedTaskToken, bool> Finished;

        #endregion

        #region Instance Methods

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        public void Execute()
        {
            var result = false;
            try
            {
                // Look for control points making control point access rights dirty after shared exceptions have changed
                lock (m_ChangedSharedExceptions)
                {
                    // MakeControlPointsDirtyForChangedSharedExceptions locks the same set again;
                    // this works because Monitor locks are re-entrant for the same thread.
                    if (m_ChangedSharedExceptions.Any())
                        MakeControlPointsDirtyForChangedSharedExceptions();
                }

                // Look for control points making control point access rights dirty after validity period changes or person data changes (e.g. organization reference)
                if (m_DataPossiblyDirty)
                    ReadNewOrUpdatedData();

                // Look for entered expired period in person data
                CheckForEnteredExpiredPeriods();
                result = true;
            }
            finally
            {
                // Rescheduling sits in finally so an exception in any step still keeps the
                // 10-second cadence, with false reported to listeners.
                m_Timing.SetNextDueTime();
                NotifyFinished(result);
            }
        }

        #endregion

        #endregion

        private void NotifyFinished(bool result)
        {
            Finished?.Invoke(Token, result);
        }

        #region Events

        /// <summary>
        /// Only the oid is used; the guid is ignored.
        /// </summary>
        private void OnSharedExceptionChanged(long sharedExceptionOid, Guid sharedExceptionGuid)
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
        /// Load control points and make affected control point access rights dirty.
        /// </summary>
        private void MakeControlPointsDirtyForChangedSharedExceptions()
        {
            HashSet<long> changedExceptions;
            lock (m_ChangedSharedExceptions)
            {
                // Copy and clear under the lock, so oids added while the database query runs stay
                // queued for the next Execute instead of being lost.
                changedExceptions = new HashSet<long>(m_ChangedSharedExceptions);
                m_ChangedSharedExceptions.Clear();
                
            }

            HashSet<long> controlPointOidList;
            // Control points are marked only when the load succeeds.
            if (m_AccessRightsManipulator.LoadAllPossibleControlPointsForSharedExceptions(changedExceptions.ToList(), out controlPointOidList).IsOk)
            {
                MakeControlPointAccessRightsDirty(controlPointOidList);
            }
        }

        /// <summary>
        /// Load control points and make affected control point access rights dirty.
        /// </summary>
        private void ReadNewOrUpdatedData()
        {
            List<ValidityPeriodsChangeForControlPoint> personGroupAccessesAffectedList;
            // On failure the dirty flag stays set, so the next Execute tries again, and the
            // existing schedule is kept.
            if (m_AccessRightsManipulator.LoadFutureValidityPeriodsWithControlPoints(out personGroupAccessesAffectedList) != UniLockDBResultEnums.DBActionSuccessful)
            {
                // Reading validity periods failed
                return;
            }

            // The schedule is rebuilt from scratch, so entries from earlier loads that no longer
            // exist in the data are dropped.
            var currentTime = DateTime.Now;
            // Clear existing surveillance timings before populating them again
            m_PersonGroupAccesses.ClearAll();

            // Only moments still in the future are kept: at 10:00, a period from 09:00 to 12:00
            // adds only 12:00, while 11:00 to 12:00 adds both.
            foreach (var entry in personGroupAccessesAffectedList)
            {
                // Add the moment a person enters a group to the surveillance 
                if (entry.FromDateTime > currentTime)
                {
                    m_PersonGroupAccesses.AddElement(entry.FromDateTime, entry.ControlPointOid);
                }

                // Add the moment a person leaves a group to the surveillance 
                if (entry.ToDateTime > currentTime)
                {
                    m_PersonGroupAccesses.AddElement(entry.ToDateTime, entry.ControlPointOid);
                }
            }

            // Cleared only after the whole list was added; a change event raised during the reload
            // sets it again and triggers another reload.
            m_DataPossiblyDirty = false;
        }

        /// <summary>
        /// Check if the moment a person has entered or left a group access time has been reached and make control point access right dirty if necessary.
        /// </summary>
        private void CheckForEnteredExpiredPeriods()
        {
            var currentTime = DateTime.Now;
            // A snapshot of the keys lets entries be removed from the map while looping.
            var expiredTimings = m_PersonGroupAccesses.Keys.ToList();

            // The counter advances only when an entry stays, because removing the current item
            // shifts the next one into its index. The comparison is strict, so a moment equal to
            // now waits for the next run.
            for (var counter = 0; counter < expiredTimings.Count;)
            {
                var personGroupAccessTime = expiredTimings[counter];
                if (personGroupAccessTime < currentTime)
                {
                    HashSet<long> controlPointOidList;
                    if (m_PersonGroupAccesses.Elements.TryGetValue(personGroupAccessTime, out controlPointOidList))
                    {
                        MakeControlPointAccessRightsDirty(controlPointOidList);
                    }

                    m_PersonGroupAccesses.RemoveKey(personGroupAccessTime);
                    // Keys are unique, so this removes exactly the item at the current index.
                    expiredTimings.Remove(personGroupAccessTime);
                }
                else
                {
                    counter++;
                }
            }
        }

       
        private void MakeControlPointAccessRightsDirty(HashSet<long> controlPointOidList )
        {
            foreach (var controlPointOid in controlPointOidList)
            {
                // Make control point access right refreshed and notify control point to reload data
                LDControlPoint controlPoint;
                // Oids with no live control point are skipped without sending a message.
                if (m_PollerObjectsFinder.GetControlUnit(controlPointOid, out controlPoint))
                {
                    controlPoint.AccessRightsDirty = true;
                    m_ServerToClientMessageHandler.SendObjectChangedMessage(controlPointOid, ObjectChangedEvent.AccessrightChanged);
                }
            }
        }

        #endregion
    }
}
