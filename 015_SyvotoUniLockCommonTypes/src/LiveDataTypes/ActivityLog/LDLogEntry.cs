/*
 * Turns an LDLogEntryId into a display snapshot. Ids, flags and category are copied from the log,
 * and the printable text fields come from a PrintablePollerLog built over the same log. Init does
 * this work and is protected, so a subclass can call it again later to refresh the same instance.
 * Equality and hashing use only UniqueId.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.UniqueIndex;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog
{
    public class LDLogEntry : IEquatable<LDLogEntry>
    {
        public LDLogEntry(LDLogEntryId log)
        {
            Init(log);
        }
        public string PCDateTime { get; private set; }
        public string ControlpointDateTime { get; private set; }
        public string LogText { get; private set; }
        public string Info { get; private set; }
        public string Where { get; private set; }
        public string Who { get; private set; }
        public string Empty { get; private set; }

        public UniqueId<DateTime> UniqueId { get; private set; }
        /// <summary>
        /// Protected setter so subclasses can change it; the base sets it only in Init.
        /// </summary>
        public long Oid { get; protected set; }
        public bool IsAlarm { get; private set; }
        public bool IsUnreset { get; private set; }
        public bool SaveToLog { get; private set; }
        public LogType Logtype { get; private set; }
        public PollingLogNumber LogNumber { get; private set; }
        public PollingLogCategory LogCategory { get; private set; }
        public long? ObjectOid { get; private set; }

        #region Iequatable, equal and hashcode overrides


        public bool Equals(LDLogEntry other)
        {
            if (other == null)
                return false;

            // Entries with the same UniqueId count as equal whatever their other fields hold.
            return UniqueId.Equals(other.UniqueId);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LDLogEntry);
        }

        public override int GetHashCode()
        {
            return UniqueId.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Reassigns every property Init sets, except ControlpointDateTime when the log has no
        /// controlpoint time; that property then keeps its earlier value.
        /// </summary>
        protected void Init(LDLogEntryId log)
        {
            UniqueId = log.Id;
            Oid = log.Value.Oid;
            IsAlarm = log.Value.IsAlarm;
            // The alarm counts as reset once OperatorDisarmOID has a value.
            IsUnreset = !log.Value.OperatorDisarmOID.HasValue; //indicates that this alarm has NOT been reset as of yet
            SaveToLog = log.Value.SaveLog;
            Logtype = log.Value.Logtype;
            LogNumber = log.Value.LogNumber;
            LogCategory = log.LogCategory;
            ObjectOid = log.Value.ObjectOidFromLog();

            var printablePollerLog = new PrintablePollerLog(log.Value);
            PCDateTime = printablePollerLog.PCDateTime.ToLogTimeFormat();
            // Years up to 1800 are shown as a zeroed placeholder. Other values are formatted with
            // the PC time passed in for comparison.
            if (printablePollerLog.KPunktDateTime.HasValue)
                ControlpointDateTime = printablePollerLog.KPunktDateTime.Value.Year <= 1800 ? "00-00-00  00:00" : printablePollerLog.KPunktDateTime.Value.GetLogFormatWithSameTimeCheck(printablePollerLog.PCDateTime);

            LogText = printablePollerLog.LogText;
            Where = printablePollerLog.Where;
            Who = printablePollerLog.Who;
            Info = printablePollerLog.Info;
        }
    }
}
