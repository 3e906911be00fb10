/*
 * Keeps live data for a locality polled only inside a daily window, holding the start, stop and
 * pause times, call statistics, packet and byte counters and ping times. It computes the next
 * planned poll from the clock in m_TimeController. Fill(Gateway, ...) copies the locality and
 * schedule and then recomputes the plan, while Fill(ILocalityLiveData) copies the whole state from
 * another timed object. An extra check unit, set by AddExtraMessageKPunkt or
 * AddExtraPollingKPunkt, turns off base retry scheduling and call-duration bookkeeping after a
 * failed connection. Resetting retries sets NextPollingTime back to the planned time.
 */
using System;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
    public class LDLocalityTimed : LocalityLiveDataBase, ILiveDataExtraUpdateUnit, ILDLocalityTimed
    {
        public LDLocalityTimed(ILocalityLiveData locality) : this(locality.Locality)
        {
            Init();
        }

        public LDLocalityTimed(ILocality locality)
        {
            Init();
            Locality = locality;
        }

        public LDLocalityTimed(Gateway locality, GatewayConnector connection,
            DomainSecurityV2 security, IPollerObjectsChanged pollerObjectsChanged,
            IControlUnitContainer controlUnitContainer, ModemSetup modemSetup)
            : base(locality, connection, security, pollerObjectsChanged, controlUnitContainer, modemSetup)
        {
            Init();
        }


        #region Implementation of ILocalityLiveData

        /// <summary>
        /// Only the Hour and Minute of the three schedule times are used; DateTime.MinValue means
        /// not set.
        /// </summary>
        public DateTime NextPlannedPollingTime { get; set; }
        public DateTime PollingPauseTid { get; set; }
        public DateTime PollingStartTid { get; set; }
        public DateTime PollingStopTid { get; set; }

        #endregion

        public ushort EthernetSentPackets { get; set; }
        public ushort EthernetReceivedPackets { get; set; }
        public ushort RS485SentPackets { get; set; }
        public ushort RS485ReceivedPackets { get; set; }

        public uint EthernetSentBytes { get; set; }
        public uint EthernetReceivedBytes { get; set; }
        public uint RS485SentBytes { get; set; }
        public uint RS485ReceivedBytes { get; set; }

        /// <summary>
        /// Minimum ping time in ms
        /// </summary>
        public ushort PingtimeMin { get; set; }

        /// <summary>
        /// Maximum ping time in ms
        /// </summary>
        public ushort PingtimeMax { get; set; }

        /// <summary>
        /// Actual ping time in ms
        /// </summary>
        public ushort PingtimeActual { get; set; }

        public DateTime LastChecked { get; set; }

        public string LastCallStatus { get; set; }

        public bool ExtraCheckUnit { get; set; }

        public bool PollingAllDay { get; set; }

        public DateTime LastCallTime { get; set; }

        public int LastCallDurationMS { get; set; }


        /// <summary>
        /// Does nothing until start, stop and pause are all set, and then NextPlannedPollingTime
        /// keeps its old value. Otherwise it anchors start and end on today's date and steps from a
        /// start time by the pause until it reaches now. A result outside the window moves to the
        /// next start.
        /// </summary>
        public override void CalculateNextPlannedPollingTime()
        {
            if (PollingStartTid != DateTime.MinValue && PollingStopTid != DateTime.MinValue &&
                PollingPauseTid != DateTime.MinValue)
            {
                var now = m_TimeController.GetCurrentTime();

                var start = new DateTime(now.Year, now.Month, now.Day,
                    PollingStartTid.Hour, PollingStartTid.Minute, 0);

                DateTime end; 

                // An all-day window ends one second before the next start. A 06:00 start gives an
                // end of 05:59:59 and takes the overnight branch below, while a 00:00 start gives
                // 23:59:59 and the same-day branch.
                if(PollingAllDay)
                {
                    end = start.AddDays(1);
                    end = end.AddSeconds(-1);
                }
                else
                {
                    // dont pick seconds and ms
                    end = new DateTime(now.Year, now.Month, now.Day,
                       PollingStopTid.Hour, PollingStopTid.Minute, 0);
                }

                TimeSpan pause;
                // A pause of 00:00 means one poll per day.
                if (PollingPauseTid.Hour == 0 && PollingPauseTid.Minute == 0)
                    pause = new TimeSpan(1, 0, 0, 0); // 1 day
                else
                    pause = new TimeSpan(PollingPauseTid.Hour, PollingPauseTid.Minute, 0);

                // and 00 seconds
                var candidate = new DateTime(now.Year, now.Month, now.Day, start.Hour, start.Minute, 0);
                // Handles a window inside one day. Example: start 08:00, end 17:00, pause 02:00,
                // now 09:30. The candidate steps from 08:00 to 10:00, which is inside the window,
                // so the plan is 10:00. At now 16:30 it reaches 18:00, past 17:00, so the plan
                // becomes tomorrow at 08:00.
                if (start.TimeOfDay <= end.TimeOfDay)
                {
                    // Start ant End is just set for one day
                    if (start.TimeOfDay > now.TimeOfDay)
                        candidate = candidate.AddDays(-1);

                    // When today's start is still ahead, stepping begins at yesterday's start and
                    // stops at the first step that is before neither today's start nor now.
                    while (candidate < now || candidate < start)
                    {
                        candidate += pause;
                    }

                    // Past the end of the window, or stepped past midnight to before the start,
                    // the next poll moves to tomorrow's start.
                    if (candidate.TimeOfDay > end.TimeOfDay || candidate.TimeOfDay < start.TimeOfDay)
                    {
                        if (end.TimeOfDay.TotalSeconds != 0) // unsolevd bugg start+pause = 0 = new day
                        {
                            candidate = new DateTime(now.Year, now.Month, now.Day, start.Hour, start.Minute, 0);
                            candidate = candidate.AddDays(1);
                        }
                    }
                }
                else
                {
                    // Start and End is set both for today and tommorow (S >= E)
                    if (now.TimeOfDay < start.TimeOfDay)
                        candidate = candidate.AddDays(-1);

                    // Handles a window that crosses midnight. Example: start 22:00, end 06:00,
                    // pause 03:00, now 07:00. The candidate starts at yesterday's 22:00 and steps
                    // through 01:00 and 04:00 to 07:00. That falls between end and start, so it
                    // becomes today's 22:00, which is not before now and stays.
                    while (candidate < now)
                    {
                        candidate += pause;
                    }

                    // Ouside END add + CE Start 
                    if (candidate.TimeOfDay > end.TimeOfDay && candidate.TimeOfDay < start.TimeOfDay)
                    {
                        candidate = new DateTime(now.Year, now.Month, now.Day,
                            start.Hour, start.Minute, 0);
                        // If today's start has already passed, the next start is tomorrow's.
                        if (candidate < now)
                            candidate = candidate.AddDays(1);
                    }
                }

                // Only the final assignment is locked; the computation reads the schedule
                // properties without the lock.
                lock (this)
                {
                    NextPlannedPollingTime = candidate;
                }
            }
        }

        public PollingMethod PollingType
        {
            get { return PollingMethod.TimeLimited; }
        }

        public override void AddExtraMessageKPunkt(long oid)
        {
            base.AddExtraMessageKPunkt(oid);

            // Marks the unit as an extra check, which stops base retry scheduling and
            // call-duration bookkeeping on a failed connection.
            ExtraCheckUnit = true;
        }

        public override void AddExtraPollingKPunkt(long oid)
        {
            base.AddExtraPollingKPunkt(oid);

            ExtraCheckUnit = true;
        }

        /// <summary>
        /// The locality is updated first, and then the schedule is copied and the plan recomputed
        /// from it. A gateway with any of the three times at DateTime.MinValue leaves the previous
        /// plan in place.
        /// </summary>
        public override void Fill(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            Locality.CopyFrom(source, connection, modemSetup, securityV2);

            if (PollingType == PollingMethod.TimeLimited)
            {
                PollingPauseTid = source.PollingIntervalTime;
                PollingStartTid = source.PollingStartTime;
                PollingStopTid = source.PollingEndTime;

                PollingAllDay = source.PollingAllDay;

                CalculateNextPlannedPollingTime();
            }
        }

        /// <summary>
        /// Copies only from another LDLocalityTimed, so any other source leaves everything
        /// unchanged. The Locality itself is never copied here.
        /// </summary>
        public void Fill(ILocalityLiveData source)
        {
            LDLocalityTimed sourceAsTimed = source as LDLocalityTimed;

            if (sourceAsTimed != null)
            {
                PollingPauseTid = sourceAsTimed.PollingPauseTid;
                PollingStartTid = sourceAsTimed.PollingStartTid;
                PollingStopTid = sourceAsTimed.PollingStopTid;

                NextPollingTime = sourceAsTimed.NextPollingTime;
                NextPlannedPollingTime = sourceAsTimed.NextPlannedPollingTime;

                EthernetSentPackets = sourceAsTimed.EthernetSentPackets;
                EthernetReceivedPackets = sourceAsTimed.EthernetReceivedPackets;
                RS485SentPackets = sourceAsTimed.RS485SentPackets;
                RS485ReceivedPackets = sourceAsTimed.RS485ReceivedPackets;

                EthernetSentBytes = sourceAsTimed.EthernetSentBytes;
                EthernetReceivedBytes = sourceAsTimed.EthernetReceivedBytes;
                RS485SentBytes = sourceAsTimed.RS485SentBytes;
                RS485ReceivedBytes = sourceAsTimed.RS485ReceivedBytes;

                PingtimeMin = sourceAsTimed.PingtimeMin;
                PingtimeMax = sourceAsTimed.PingtimeMax;
                PingtimeActual = sourceAsTimed.PingtimeActual;

                LastChecked = sourceAsTimed.LastChecked;
                LastCallStatus = sourceAsTimed.LastCallStatus;

                ExtraCheckUnit = sourceAsTimed.ExtraCheckUnit;
                PollingAllDay = sourceAsTimed.PollingAllDay;

                // Retry stuff....
                NextPollingTime = sourceAsTimed.NextPollingTime;
                NextCallTry = sourceAsTimed.NextCallTry;
                NumberOfRetryCalls = sourceAsTimed.NumberOfRetryCalls;

                LastCallTime = sourceAsTimed.LastCallTime;
                LastCallDurationMS = sourceAsTimed.LastCallDurationMS;
            }
        }

        /// <summary>
        /// A pending retry time takes precedence over the planned poll. With MaxNumbersOfRetryCalls
        /// at 4, zero retries or an offline node give the no-error text with a full date. One to
        /// four retries give the retry text with the count and 4, and five or more give the plain
        /// next-task text with the time only.
        /// </summary>
        public string GetAwaitingNextTask()
        {
            var nextTime = NextCallTry;

            if (nextTime == DateTime.MinValue)
                nextTime = NextPlannedPollingTime;

            string retVal;
            if (NumberOfRetryCalls == 0 || OnlineStatus.OnlineStatus == ULNodeStatus.Offline)
                retVal = string.Format(AWAITING_NEXT_TASK_WITH_LOCALITY_NO_ERROR,
                    Locality.Name, FormatUtils.FormatTime_YMD_HMS(nextTime));
            else if (NumberOfRetryCalls <= MaxNumbersOfRetryCalls)
            {
                retVal = string.Format(AWAITING_NEXT_CALL_TRY_WITH_LOCALITY,
                    Locality.Name, FormatUtils.FormatTime_HMS(nextTime),
                    NumberOfRetryCalls, MaxNumbersOfRetryCalls);
            }
            else
            {
                retVal = string.Format(AWAITING_NEXT_TASK_WITH_LOCALITY,
                    Locality.Name, FormatUtils.FormatTime_HMS(nextTime));
            }

            return retVal;
        }

        /// <summary>
        /// Stores the time since LastCallTime as whole milliseconds: a call started at 10:00:00.000
        /// and ended at 10:00:02.500 gives 2500.
        /// </summary>
        public TimeSpan CalculateCallDuration()
        {
            var callEndTime = m_TimeController.GetCurrentTime();
            TimeSpan tsCallDuration = callEndTime - LastCallTime;
            lock (this)
            {
                LastCallDurationMS = (int)tsCallDuration.TotalMilliseconds;
            }
            return tsCallDuration;
        }

        public override void HandleFailedToOpenConnection(DateTime now)
        {
            base.HandleFailedToOpenConnection(now);

            // For an extra check unit the call duration keeps its previous value.
            if (ExtraCheckUnit)
                return;

            // Not set if failed
            CalculateCallDuration();
        }

        /// <summary>
        /// Extra check units get no retry time from the base logic.
        /// </summary>
        protected override void CalcNextCallTry(DateTime now)
        {
            if (!ExtraCheckUnit)
                base.CalcNextCallTry(now);
        }

        void Init()
        {
            // PingtimeMin starts at ushort.MaxValue. The DateTime.MinValue values below mark the
            // schedule as unset, which CalculateNextPlannedPollingTime checks before computing
            // anything.
            PingtimeMin = 0xFFFF;
            ExtraCheckUnit = false;

            NextPollingTime = DateTime.MinValue;
            NextPlannedPollingTime = DateTime.MinValue;
            PollingPauseTid = DateTime.MinValue;
            PollingStartTid = DateTime.MinValue;
            PollingStopTid = DateTime.MinValue;

            // hard coded since no setup
            SecondsBetweenRetries = 60;
            MaxNumbersOfRetryCalls = 4;
        }

        /// <summary>
        /// After the base resets its retry state, the next poll falls back to the planned schedule
        /// time.
        /// </summary>
        protected override void ResetRetryCalls()
        {
            base.ResetRetryCalls();

            NextPollingTime = NextPlannedPollingTime;
        }
    }
}
