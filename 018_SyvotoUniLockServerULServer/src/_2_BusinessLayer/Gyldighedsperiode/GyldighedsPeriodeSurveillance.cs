/*
 * Runs as a timed task that, after an initial delay and then at a fixed interval, walks a list of
 * pending validity start and stop changes for all persons and raises OnStateChange for each one
 * that has come due. Callers load changes with Add, either as ready-made changes or from a
 * person's validity periods, which are first merged by ValidityPeriodsCleaner and replace that
 * person's earlier entries. While the license is active, due changes are collected in the send
 * buffer and raised in one batch. While it is inactive, they are held in a
 * GyldighedsPeriodeStateChangeBuffer and flushed when SetLicenseActivated switches the license
 * back on. LastChangeDone marks the time covered so far; changes dated at or before it are
 * ignored, and each new value is reported through OnNewLastChange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode
{
    public class GyldighedsPeriodeSurveillance : ITimedTask
    {
        /// <summary>
        /// Initial delay and interval for the IntervalKeeper, both in seconds via
        /// TimeSpan.FromSeconds.
        /// </summary>
        private const int INITIAL_DELAY = 10;
        private const int VALIDITY_PERIODS_SURVEILLANCE_INTERVAL = 10;

        #region Feilds

        /// <summary>
        /// Pending start and stop changes that are not yet due, for all persons.
        /// </summary>
        readonly GyldighedsPeriodeDataList m_DataList;
        /// <summary>
        /// Time up to which changes count as handled; null until it is first read or set, when it
        /// is filled with DateTime.Now.
        /// </summary>
        DateTime? m_LastChangeDone;
        /// <summary>
        /// Set whenever a change is added, so the next run sorts the list before reading its next
        /// item.
        /// </summary>
        bool m_DataUpdatedFlag;
        bool m_DebugMode;
        /// <summary>
        /// Debug-only stopwatches; AddPerformanceCheck returns the index of the one it started.
        /// </summary>
        List<Stopwatch> m_PerformanceTime;
        StringBuilder m_PerformanceInfo;

        /// <summary>
        /// Holds changes that came due while the license was inactive.
        /// </summary>
        readonly GyldighedsPeriodeStateChangeBuffer m_EventBuffer;
        /// <summary>
        /// Changes waiting to be raised through OnStateChange by Send.
        /// </summary>
        readonly GyldighedsperiodeSendBuffer m_SendBuffer;

        readonly IIntervalKeeper m_Timing;
        #endregion

        #region Properties

        public event GyldighedsPeriodeChangeStateDelegate OnStateChange;
        public event GyldighedsPeriodeChangeNewLastChangeDelegate OnNewLastChange;

        public bool DebugMode
        {
            get { return m_DebugMode; }
            // Goes through InitDebugMode so switching on also creates the stopwatch list and the
            // text buffer.
            set { InitDebugMode(value); }
        }

        public string PerformanceInfo
        {
            // Returns the collected timing text and clears it; m_PerformanceInfo exists only after
            // debug mode has been switched on at least once.
            get
            {
                string returnString = m_PerformanceInfo.ToString();
                m_PerformanceInfo.Clear();
                return returnString;
            }
        }

        public int Count
        {
            get
            {
                return m_DataList.Count;
            }
        }

        public DateTime LastChangeDone
        {
            get
            {
                // Fills a null value with DateTime.Now first, which also raises OnNewLastChange.
                CheckLastChangeDone();
                if (m_LastChangeDone == null)
                {
                    SyvotoTrace.Tracer.TraceWarningWithMethodInfo("m_LastChangeDone is null. Returning DateTime.Min");
                    return DateTime.MinValue;
                }
                else
                {
                    return (DateTime)m_LastChangeDone;
                }
            }
            private set
            {
                m_LastChangeDone = value;
                // The handler is copied into a local so an unsubscribe between the null check and
                // the call cannot make the call hit null.
                var vm_LastChangeDelegate = OnNewLastChange;
                if (vm_LastChangeDelegate != null)
                {
                    vm_LastChangeDelegate(m_LastChangeDone.Value);
                }
            }
        }

        public bool LicenseActivated { get; private set; }
        #endregion

        #region ctors
        /// <summary>
        /// A null lastChangeDone is replaced by DateTime.Now on first use; licenseActivated decides
        /// where due changes go until SetLicenseActivated changes it.
        /// </summary>
        public GyldighedsPeriodeSurveillance(DateTime? lastChangeDone, bool licenseActivated, bool debugMode = false)
        {
            Token = TimedTaskToken.ValidityPeriodsSurveillance;
            m_Timing = new IntervalKeeper(TimeSpan.FromSeconds(INITIAL_DELAY), TimeSpan.FromSeconds(VALIDITY_PERIODS_SURVEILLANCE_INTERVAL));

            m_LastChangeDone = lastChangeDone;
            LicenseActivated = licenseActivated;

            m_EventBuffer = new GyldighedsPeriodeStateChangeBuffer();
            m_SendBuffer = new GyldighedsperiodeSendBuffer();
            m_DataList = new GyldighedsPeriodeDataList();
            InitDebugMode(debugMode);

        }
        #endregion

        #region Private Methods

        void CheckLastChangeDone()
        {
            if (m_LastChangeDone == null)
            {
                LastChangeDone = DateTime.Now;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds ready-made changes, dropping any not later than LastChangeDone; in debug mode the
        /// whole loop is timed on one stopwatch.
        /// </summary>
        public void Add(List<GyldighedsPeriodeChange> newData)
        {
            int selectedPerformanceNumber = 0;
            if (m_DebugMode)
            {
                selectedPerformanceNumber = m_PerformanceTime.Count;
                m_PerformanceTime.Add(Stopwatch.StartNew());
            }
            
            foreach (GyldighedsPeriodeChange gyldighedsPeriodeChange in newData)
            {
                AddGyldighedsPeriodeChange(gyldighedsPeriodeChange);

            }

            if (m_DebugMode)
            {
                m_PerformanceTime[selectedPerformanceNumber].Stop();
            }

            // Makes sure LastChangeDone is set even when newData is empty.
            CheckLastChangeDone();
 
        }


        /// <summary>
        /// Replaces rather than merges the person's pending changes: all existing entries for the
        /// OID are removed first, and new ones are added only when the person uses
        /// CardValidityPeriods, so any other setting leaves the person with none.
        /// </summary>
        public void Add(List<dbGyldighedsPeriode> gyldighedsPeriodeList, LDPerson person)
        {
            long personOid;
            ValidityValues gyldighedsStyring;
            // OID and GyldighedsStyring are read together under the person's lock so both come
            // from the same state.
            lock (person)
            {
                personOid = person.OID;
                gyldighedsStyring = person.GyldighedsStyring;
            }

            // Outside debug mode the returned index is -1 and StopPerformanceCheck does nothing,
            // so the index is only used inside m_DebugMode blocks.
            int removePerformanceNumber = AddPerformanceCheck();
            RemovePerson(personOid);
            StopPerformanceCheck(removePerformanceNumber);

            int addPerformanceNumber = AddPerformanceCheck();
            if (gyldighedsStyring == ValidityValues.CardValidityPeriods)
            {
                // Overlapping or touching periods are merged first, so the person gets one start
                // and one stop change per merged period.
                ValidityPeriodsCleaner validityPeriodList = new ValidityPeriodsCleaner(gyldighedsPeriodeList);
                foreach (dbGyldighedsPeriode gyldighedsPeriod in validityPeriodList)
                {
                    AddGyldighedsPeriode(gyldighedsPeriod, personOid);
                }
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo(
                    string.Format("Added person {0} (OID: {1} with {2} validity periods", person.Name,person.OID,
                                  validityPeriodList.Count));
            }
            StopPerformanceCheck(addPerformanceNumber);

            int checkPerformanceNumber = AddPerformanceCheck();
            CheckLastChangeDone();
            StopPerformanceCheck(checkPerformanceNumber);

            if (m_DebugMode)
            {
                AddPerformanceInfo("RemovePerson  for " + m_DataList.Count.ToString() + " entries",
                                m_PerformanceTime[removePerformanceNumber].ElapsedTicks);
                AddPerformanceInfo("AddGyldighedsPeriode for " + m_DataList.Count.ToString() + " entries",
                                m_PerformanceTime[addPerformanceNumber].ElapsedTicks);
                AddPerformanceInfo("CheckLastChangeDone for " + m_DataList.Count.ToString() + " entries",
                                m_PerformanceTime[checkPerformanceNumber].ElapsedTicks);
            }

        }

        public void Execute(DateTime? calculateTime)
        {
            // A null time becomes DateTime.Now; a supplied time throws unless DebugMode is on.
            calculateTime = CheckCalculateTime(calculateTime);
            int selectedPerformanceNumber = AddPerformanceCheck();
            if (calculateTime != null)
            {
                // ReSharper disable once PossibleInvalidOperationException
                ProcessDataList((DateTime)(calculateTime));
            }
            else
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("CalculateTime is null. Unable to check validity periods");
            }
            StopPerformanceCheck(selectedPerformanceNumber);
            if (m_DebugMode)
            {
                AddPerformanceInfo("ProcessDataList for " + m_DataList.Count.ToString() + " entries",
                                m_PerformanceTime[selectedPerformanceNumber].ElapsedTicks);
            }
        }

        /// <summary>
        /// Drops all pending, held and unsent changes; LastChangeDone and LicenseActivated keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            m_SendBuffer.Clear();
            m_DataList.Clear();
            m_EventBuffer.Clear();
        }

        /// <summary>
        /// Does nothing unless the state actually changes. LicenseActivated is set first because
        /// the two helpers after it read it to choose what to queue; Send then raises everything
        /// they queued, and LastChangeDone moves to now.
        /// </summary>
        public void SetLicenseActivated(bool activated, List<long> deactivatedPersons = null) {
            if (activated != LicenseActivated)
            {
                LicenseActivated = activated;
                UpdateDeactivedtedPersons(deactivatedPersons);
                LicenseChanged();
                Send();
                LastChangeDone = DateTime.Now;
            }
        }
        #region private Helpers

        void AddGyldighedsPeriode(dbGyldighedsPeriode period, long personOID) {
            GyldighedsPeriodeChange change;
            GyldighedsPeriodeChange changeStop;

            // Convert splits the period into a start change and a stop change; the person OID is
            // set on both afterwards.
            lock (period)
            {
                period.Convert(out change, out changeStop);
            }
            change.PersonOID = personOID;
            changeStop.PersonOID = personOID;

            AddGyldighedsPeriodeChange(change);
            AddGyldighedsPeriodeChange(changeStop);

        }

        void AddGyldighedsPeriodeChange(GyldighedsPeriodeChange change)
        {
            // Changes dated at or before LastChangeDone are dropped, since licensed runs advance
            // LastChangeDone to their run time and such changes would be due at once.
            if (change.ChangeDate > LastChangeDone)
            {
                m_DataList.Add(change);
                m_DataUpdatedFlag = true;

            }
        }

        /// <summary>
        /// Time from calculateTime to the next item's ChangeDate; zero or negative means it is due,
        /// null means nothing is pending.
        /// </summary>
        TimeSpan? CalculateNextChange(DateTime calculateTime)
        {
            if (m_DataList.Count > 0)
            {
                return m_DataList.NextItem?.ChangeDate.Subtract(calculateTime);
            }
            return null;
        }

        DateTime? CheckCalculateTime(DateTime? calculateTime)
        {

            if (calculateTime == null)
            {
                calculateTime = DateTime.Now;
            }
            else {
                // A caller-supplied time is accepted only in debug mode; otherwise runs always use
                // the current time.
                if (!DebugMode)
                    throw new ArgumentException("Setting the Calculate time is only allowed in debug mode");
            }
            return calculateTime;
        }

        /// <summary>
        /// When licensed, the due change is queued for sending. When unlicensed, it goes to the
        /// event buffer, where a stop is held and a start cancels a held stop. Either way it leaves
        /// the pending list.
        /// </summary>
        void ProcessDataItem()
        {
            if (LicenseActivated)
            {
                m_SendBuffer.Add(m_DataList.NextItem);
            }
            else
            {
                m_EventBuffer.Update(m_DataList.NextItem);
            }

            m_DataList.RemoveNextItem();
        }

        /// <summary>
        /// Example: at calculateTime 12:00:00 with pending changes at 11:59:50, 12:00:00 and
        /// 12:00:05, the first two give -10 s and 0 s and are processed; the third gives +5 s and
        /// ends the loop.
        /// </summary>
        void ProcessDataList(DateTime calculateTime)
        {
            // Sorting must come before CalculateNextChange, which reads NextItem.
            SortDataList();
            TimeSpan? nextStateChange = CalculateNextChange(calculateTime);

            bool sendData = false;

            while (nextStateChange != null && nextStateChange.Value.TotalMilliseconds <= 0)
            {
                ProcessDataItem();
                nextStateChange = CalculateNextChange(calculateTime);
                sendData = true;
            }

            // Send runs only when at least one item was processed; while unlicensed nothing was
            // queued, and Send just traces a count of zero.
            if (sendData)
            {
                Send();
            }

            // LastChangeDone advances only while licensed; while unlicensed it keeps its earlier
            // value.
            if (LicenseActivated)
            {
                LastChangeDone = calculateTime;
            }

        }

        void Send()
        {
            // Without subscribers the loop is skipped, but the buffer is still cleared below, so
            // queued changes are discarded.
            if (OnStateChange != null)
            {
                foreach (GyldighedsPeriodeChange change in m_SendBuffer)
                {
                    OnStateChange(change);
                }

            }

            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(string.Format("Send {0} validity periods", m_SendBuffer.Count));

            m_SendBuffer.Clear();

            
        }

        void SortDataList()
        {
            // Skips sorting when nothing was added since the last sort.
            if (m_DataUpdatedFlag)
            {
                int selectedPerformanceNumber = AddPerformanceCheck();
                m_DataList.Sort();
                m_DataUpdatedFlag = false;
                StopPerformanceCheck(selectedPerformanceNumber);
                if (m_DebugMode)
                {
                    AddPerformanceInfo("Sort DataList for " + m_DataList.Count.ToString() + " entries",
                                       m_PerformanceTime[selectedPerformanceNumber].ElapsedTicks);
                }
            }
        }

        /// <summary>
        /// Removes every pending change of this person from the data list.
        /// </summary>
        void RemovePerson(long personOID) {
            m_DataList.RemovePerson(personOID);
        }

        #region DebugMode
        int AddPerformanceCheck()
        {
            // -1 stands for no stopwatch outside debug mode.
            int selectedPerformanceNumber = -1;
            if (m_DebugMode)
            {
                selectedPerformanceNumber = m_PerformanceTime.Count;
                m_PerformanceTime.Add(Stopwatch.StartNew());
            }
            return selectedPerformanceNumber;
        }

        void StopPerformanceCheck(int stopwatchNumber)
        {
            if (m_DebugMode)
            {
                m_PerformanceTime[stopwatchNumber].Stop();
            }
        }

        /// <summary>
        /// Converts ticks to milliseconds by integer division; for example, 25,000 ticks divided by
        /// 10,000 ticks per millisecond gives 2 mSec, with the fraction dropped.
        /// </summary>
        void AddPerformanceInfo(string testName, long testTime, bool inmSec = true)
        {
            if (m_DebugMode)
            {
                string difference = "ticks";
                if (inmSec)
                {
                    testTime = testTime/TimeSpan.TicksPerMillisecond;
                    difference = "mSec";
                }

                m_PerformanceInfo.Append(string.Format(testName + " : {0} {1}", testTime, difference)).AppendLine();
            }
        }


        void InitDebugMode(bool newDebugMode)
        {
            // Switching on always starts with a fresh stopwatch list and text; switching off
            // clears the text but keeps the stopwatches.
            if (newDebugMode)
            {
                m_DebugMode = true;
                m_PerformanceTime = new List<Stopwatch>();
                m_PerformanceInfo = new StringBuilder();
            }
            else
            {
                if (m_PerformanceInfo != null)
                {
                    m_PerformanceInfo.Length = 0;
                }
                m_DebugMode = false;
            }
        }
        #endregion
        #region LicenseStateChange


        void LicenseChanged()
        {
            if (LicenseActivated)
            {
                OnLicenseActivated();
            }
            else
            {
                OnLicenceDeactivated();
            }
        }

        /// <summary>
        /// Every change held while unlicensed is taken out of the event buffer. They are queued for
        /// sending only when OnStateChange has subscribers, and are otherwise lost because the
        /// buffer has already been emptied.
        /// </summary>
        void OnLicenseActivated()
        {
            var licenceActivatedList = m_EventBuffer.ActivateLicense();
            if (OnStateChange != null)
            {
                foreach (var activatedPerson in licenceActivatedList)
                {
                    m_SendBuffer.Add(activatedPerson);
                }
            }
        }

        /// <summary>
        /// Changes returned by m_DataList.GetPersonsWithFirstState(gpStart) are queued for sending
        /// when there are subscribers. The event buffer then records a gpStop at DateTime.MinValue
        /// for each of their persons, and throws if any returned change is not gpStart.
        /// </summary>
        void OnLicenceDeactivated()
        {
            var concerningEvents = m_DataList.GetPersonsWithFirstState(GyldighedsPeriodeChangeState.gpStart);

            if (OnStateChange != null)
            {
                foreach (var item in concerningEvents)
                {
                    m_SendBuffer.Add(item);
                }
            }
            m_EventBuffer.DeactivateLicense(concerningEvents);
        }

        /// <summary>
        /// Adds one change per listed OID, dated now: gpStop when the license has just been
        /// activated, gpStart when it has just been deactivated. Nothing is queued for a null list
        /// or when there are no subscribers.
        /// </summary>
        void UpdateDeactivedtedPersons(List<long> deactivatedPersons)
        {
            if (deactivatedPersons == null) return;

            if (OnStateChange != null)
            {
                GyldighedsPeriodeChangeState state;
                if (LicenseActivated)
                {
                    state = GyldighedsPeriodeChangeState.gpStop;

                }
                else
                {
                    state = GyldighedsPeriodeChangeState.gpStart;
                }


                foreach (var personOID in deactivatedPersons)
                {
                    m_SendBuffer.Add(new GyldighedsPeriodeChange(DateTime.Now,
                                                      state,
                                                      personOID));
                }
            }
        }

        #endregion

        #endregion

        #endregion

        #region Implement ITimedTask
        public event Action<TimedTaskToken, bool> Finished;

        public TimedTaskToken Token { get; private set; }

        public bool IsDueNow()
        {
            return m_Timing.IsDueNow();
        }

        /// <summary>
        /// The next due time is set before the work, so it is set even when the run throws.
        /// Finished is raised in the finally block, with true only when Execute(null) returned
        /// normally.
        /// </summary>
        public void Execute()
        {
            bool result = false;
            try
            {
                m_Timing.SetNextDueTime();
                Execute(null);
                result = true;
            }
            finally
            {
                NotifyFinished(Token, result);
            }
        }

        public void Dispose()
        {
            
        }
        #endregion

        void NotifyFinished(TimedTaskToken token, bool result)
        {
            // The handler is copied into a local so an unsubscribe between the check and the call
            // cannot make the call hit null.
            var handler = Finished;
            if (handler != null) handler(token, result);
            
        }
    }
}
