/*
 * Holds the live state of one control point: identity, software version details, stored checksums,
 * alarm setup, eight input and eight output ports, and a set of timetable OIDs. Instances are
 * built from a database record plus an optional alarm setup, from defaults, or by Clone. The first
 * two paths run Init, which sets defaults and creates the ports before any database values are
 * copied over. The checksum helpers compare a value the control point reported against the stored
 * parts and pick which sum to use. CheckExpandedLogs joins a run of consecutive log entries into
 * one hex string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes {
    /// <summary>
    ///     A control point.
    ///     Original name KPunkt.
    /// </summary>
    public class LDKPunkt : LDNodeType {
        /// <summary>
        ///     Control point identifier
        /// </summary>
        public Guid Guid;

        /// <summary>
        ///     Control point ID
        /// </summary>
        public ushort LID;

        /// <summary>
        /// Init zeroes these (Revision becomes DateTime.MinValue), and FromdbKPunkt loads them from
        /// the record's LS10 fields. A Version of 12 or higher is one condition of both exceptions
        /// support-issue checks.
        /// </summary>
        public ushort SoftwareNumber;
        public byte Version;
        public DateTime Revision;

        /// <summary>
        /// Bit 0x80 marks a found RAM module unless the whole byte is 0xFC; see IsRamModuleFound.
        /// </summary>
        public byte PALVersion;
        public ushort NumberOfKeysReserved;
        public ushort NumberOfKeysUsed;
        /// <summary>
        /// These are base checksums. The security level pair is combined by
        /// GetChecksumSecurityLevelTimeTables and the related support-issue check.
        /// </summary>
        public ushort ChecksumDriftPoller;
        public ushort ChecksumKeys;
        public ushort ChecksumSecuritylevel;
        public ushort ChecksumSecuritylevelExceptions;
        public ushort ChecksumDriftLS10;

        public bool PINUnderstoettet;
        public byte DoorUnlockTime;

        public bool TidsstyretSikkerhedsNiveauAktiv;
        public byte SecurityLevelTableNumber;
        public byte DefaultSecurityLevel;
        public ushort PINCode;
        public byte Status;
        public SpecialDayValue SpecialDayActual;
        public ushort LogsMax;
        public bool LogsPending;
        public bool KarmkontaktMonteret;
        public byte TimeBeforeAlert;
        public byte TimeBeforeAlarm;
        public long DASGruppeOID;
        public uint AlarmOutput;
        public bool AlarmOutputActive;
        public DASType DasKind;
        public bool PollingAktiv;
        public bool NeedChecksumDrift;
        public long LocalityOID;
        /// <summary>
        /// Holds the pieces of a multi-entry log record until CheckExpandedLogs has gathered all
        /// expected nibbles. It is cleared only when that succeeds.
        /// </summary>
        public List<dbLogEntry> ExpandedLogEntries;
        public long SecurityLevelTimetableOID;
        public bool AlarmForTooManyTimeTables;
        public ScreenAlarmContainer ScreenAlarms;

        /// <summary>
        /// Backing field for AccessRightsDirty. Neither Init nor the copy constructor sets it, so
        /// every new instance, clones included, starts with false.
        /// </summary>
        private bool m_AccessRightsDirty;

        /// <summary>
        ///     This is Checksum T - doesnt include excpetionstimetables
        /// </summary>
        public ushort ChecksumTimetables { get; set; }

        /// <summary>
        /// The properties below sum the three timetable parts with a cast to ushort, so sums wrap
        /// modulo 65536: 0xFFF0 + 0x0020 + 0 gives 0x0010.
        /// </summary>
        public ushort ChecksumTimetableExceptions { get; set; }
        public ushort ChecksumSpecialdays { get; set; }

        /// <summary>
        ///     This is Check sum T + E + P (handles older controlPoints)
        /// </summary>
        public ushort ChecksumTimetablesTotal => (ushort) (ChecksumTimetables +
                                                           ChecksumSpecialdays +
                                                           ChecksumTimetableExceptions);

        /// <summary>
        ///     This is T2 without exceptionTimetables (handles older controlPoints)
        /// </summary>
        public ushort ChecksumTimetablesWithoutException => (ushort) (ChecksumTimetables + ChecksumSpecialdays);

        /// <summary>
        /// Distinct timetable OIDs. AddTimeTableOID caps the set at 50 entries, while
        /// RefillTimetables replaces it whole with no cap.
        /// </summary>
        public HashSet<long> TimeTableOIDList { get; private set; }


        /// <summary>
        ///     Checks whether the access rights need refreshing
        /// </summary>
        public bool AccessRightsDirty {
            // Only the setter takes the lock; the getter reads the field directly.
            get => m_AccessRightsDirty;
            set {
                lock (m_AccessRightDirtyLock) {
                    m_AccessRightsDirty = value;
                }
            }
        }

        /// <summary>Control point Online status</summary>
        public IObjectOnlineStatus OnlineStatus => m_OnlineStatus;

        // Control point status
        private IObjectOnlineStatus m_OnlineStatus = new LDObjectOnlineStatus();
        /// <summary>
        /// Init fills each with eight new entries, and FromdbKPunkt then replaces both with the
        /// database record's own lists.
        /// </summary>
        public List<dbInputOpsaetning> InputSetup { get; private set; }
        public List<dbOutputOpsaetning> OutputSetup { get; private set; }

        private readonly object m_AccessRightDirtyLock = new object();

        /// <summary>
        /// The field initializers create these empty lists and Init fills them with eight ports
        /// each. The copy constructor replaces them with the source's lists, so a clone shares
        /// these port objects with its original.
        /// </summary>
        public List<IOPort>
            InputPorts = new List<IOPort>();

        public List<IOPort> OutputPorts = new List<IOPort>();
        
        public ControlPointSetupValues SetupValues { get; set; }

        /// <summary>Instance a new instance of a KPunkt.</summary>
        public LDKPunkt() {
            Init();
        }

        /// <summary>
        /// Makes a shallow copy through the protected constructor. List and HashSet fields are
        /// assigned by reference, so the clone and the original share InputPorts, OutputPorts,
        /// ExpandedLogEntries and TimeTableOIDList.
        /// </summary>
        public LDKPunkt Clone() {
            return new LDKPunkt(this);
        }

        /// <summary>
        ///     Instance a new instance of a KPunkt
        /// </summary>
        /// <param name="controlPoint">Data Base object</param>
        /// <param name="dasSetup"></param>
        public LDKPunkt(dbKPunkt controlPoint, dbAlarmSetup dasSetup) {
            FromdbKPunkt(controlPoint, dasSetup);
        }

        /// <summary>
        /// Does not run Init, so the clone's online status is the new object from the field
        /// initializer rather than a copy of the source's status.
        /// </summary>
        protected LDKPunkt(LDKPunkt other) {
            Guid = other.Guid;
            OID = other.OID;
            Name = other.Name;
            LID = other.LID;

            SoftwareNumber = other.SoftwareNumber;
            Version = other.Version;
            Revision = other.Revision;
            PALVersion = other.PALVersion;

            NumberOfKeysReserved = other.NumberOfKeysReserved;
            NumberOfKeysUsed = other.NumberOfKeysUsed;
            ChecksumDriftPoller = other.ChecksumDriftPoller;
            ChecksumKeys = other.ChecksumKeys;
            ChecksumSecuritylevel = other.ChecksumSecuritylevel;
            ChecksumSecuritylevelExceptions = other.ChecksumSecuritylevelExceptions;
            ChecksumDriftLS10 = other.ChecksumDriftLS10;

            PINUnderstoettet = other.PINUnderstoettet;
            DoorUnlockTime = other.DoorUnlockTime;
            
            TidsstyretSikkerhedsNiveauAktiv = other.TidsstyretSikkerhedsNiveauAktiv;
            SecurityLevelTableNumber = other.SecurityLevelTableNumber;
            DefaultSecurityLevel = other.DefaultSecurityLevel;
            PINCode = other.PINCode;
            Status = other.Status;
            SpecialDayActual = other.SpecialDayActual;
            LogsMax = other.LogsMax;
            LogsPending = other.LogsPending;
            KarmkontaktMonteret = other.KarmkontaktMonteret;
            TimeBeforeAlert = other.TimeBeforeAlert;
            TimeBeforeAlarm = other.TimeBeforeAlarm;
            DASGruppeOID = other.DASGruppeOID;
            AlarmOutput = other.AlarmOutput;
            AlarmOutputActive = other.AlarmOutputActive;
            DasKind = other.DasKind;
            InputPorts = other.InputPorts;
            OutputPorts = other.OutputPorts;



            PollingAktiv = other.PollingAktiv;
            NeedChecksumDrift = other.NeedChecksumDrift;
            LocalityOID = other.LocalityOID;
            ExpandedLogEntries = other.ExpandedLogEntries;
            SecurityLevelTimetableOID = other.SecurityLevelTimetableOID;
            AlarmForTooManyTimeTables = other.AlarmForTooManyTimeTables;
            TimeTableOIDList = other.TimeTableOIDList;
            ScreenAlarms = other.ScreenAlarms;
            ChecksumTimetables = other.ChecksumTimetables;
            ChecksumTimetableExceptions = other.ChecksumTimetableExceptions;
            ChecksumSpecialdays = other.ChecksumSpecialdays;

            SetupValues = other.SetupValues;
        }


        /// <summary>
        ///     Returns whether a RAM module is installed
        /// </summary>
        public bool IsRamModuleInstalled() {
            // Decided from NumberOfKeysReserved by the static helper on dbKPunkt, unlike
            // IsRamModuleFound, which looks at PALVersion.
            return dbKPunkt.IsRAMModuleInstalled(NumberOfKeysReserved);
        }

        /// <summary>
        ///     Determines the ram moduel found.
        /// </summary>
        /// <param name="palVersion">The pal version.</param>
        /// <returns></returns>
        public static bool IsRamModuleFound(byte palVersion) {
            // Example: 0x85 has bit 0x80 set and is not 0xFC, so true; 0x05 lacks the bit, so
            // false; 0xFC has the bit but is excluded, so false.
            var ramModuleFound = ((palVersion & 0x80) == 0x80) && (palVersion != 0xFC);
            return ramModuleFound;
        }

        /// <summary>
        ///     (Overloass RamModule) Returns whether a RAM module is found
        /// </summary>
        public bool IsRamModuleFound() {
            return IsRamModuleFound(PALVersion);
        }


        /// <summary>
        /// Rebuilds one expanded log record from consecutive entries. The first entry supplies the
        /// result entry and the expected nibble count. The second ORs byte 6 of its raw value into
        /// KeyCode and contributes bytes 5 down to 0, and later entries contribute bytes 6 down to
        /// 0. Returns true and clears the list only when at least one nibble was read and the
        /// expected count was reached. Otherwise the entries stay for a later call and expandedName
        /// holds whatever was assembled.
        /// </summary>
        public bool CheckExpandedLogs(out dbLogEntry logEntry, out string expandedName) {
            var ret = false;
            // With a null or empty list the caller gets a newly constructed dbLogEntry and an
            // empty name.
            logEntry = new dbLogEntry();

            var extendedString = new StringBuilder();

            if (ExpandedLogEntries != null) {
                byte expectedNibbleCount = 0;
                byte nibbleCount = 0;

                for (var i = 0; i < ExpandedLogEntries.Count; i++) {
                    var entry = ExpandedLogEntries[i];
                    if (i == 0)
                    {
                        expectedNibbleCount = entry.ExpandedLogExpectedNibbles;
                        logEntry = entry;
                    }
                    else
                    {
                        // Bytes are indexed as BitConverter returns them, which follows the
                        // machine's byte order.
                        var content = BitConverter.GetBytes(entry.OriginalLog);
                        int j;
                        if (i == 1) {
                            logEntry.KeyCode |= (content[6]);
                            j = 5;
                        }
                        else
                            j = 6;
                            
                        // Each byte yields its high nibble, then its low nibble, and stops
                        // mid-byte once the expected count is reached. Example: an expected count
                        // of 5 reaches the target within the second entry, taking both nibbles of
                        // bytes 5 and 4 and only the high nibble of byte 3.
                        while ((nibbleCount < expectedNibbleCount) && (j >= 0)) {
                            byte nibble = (content[j]);
                            var nipple = (byte) (nibble >> 4);
                            extendedString.AppendFormat(ConvertUtil.ConvertToHexString(nipple));
                            nibbleCount++;

                            if (nibbleCount < expectedNibbleCount) {
                                nipple = (byte) (nibble & 0x0F);
                                extendedString.AppendFormat(ConvertUtil.ConvertToHexString(nipple));
                                nibbleCount++;
                            }

                            j--;
                        }
                    }
                }

                // A single-entry list, or an expected count of 0, reads no nibbles and so returns
                // false.
                if ((nibbleCount >= expectedNibbleCount) && (nibbleCount > 0)) {
                    ret = true;
                    ExpandedLogEntries.Clear();
                }
            }

            expandedName = extendedString.ToString();
            return ret;
        }

        /// <summary>
        ///     Adds a timetable OID to the list. If the list is full it returns false
        /// </summary>
        public bool AddTimeTableOID(long oid) {
            // Returns true both when the OID is already present and when it is newly added. It
            // returns false only for a new OID while 50 are already held.
            var addSuccesfull = true;
            if (!TimeTableOIDList.Contains(oid)) {
                if (TimeTableOIDList.Count < 50)
                    addSuccesfull = TimeTableOIDList.Add(oid);
                else
                    addSuccesfull = false; //List is full
            }


            return addSuccesfull;
        }

        public void RefillTimetables(IEnumerable<long> timeTableOids) {
            // Duplicates in the input collapse into one entry, and the 50-entry limit of
            // AddTimeTableOID is not applied here.
            TimeTableOIDList = new HashSet<long>(timeTableOids);
        }

        /// <summary>
        /// Sets which security level checksum to send. 
        /// <para>certain versions do not have the exceptions checksum and therefore must use the 'security LEvel Timetable checksum without exceptions'</para>
        /// </summary>
        /// <param name="checksumSecurityLevelLS10"></param>
        /// <returns></returns>
        public ushort GetChecksumSecurityLevelTimeTables(ushort checksumSecurityLevelLS10) 
        {
            // Uses the sum of base and exceptions when it matches what the control point reported,
            // and otherwise falls back to the base alone. Example: with base 0x1000 and exceptions
            // 0x0020, a report of 0x1020 returns 0x1020, and any other report returns 0x1000.
            var localChecksumSecurityLevel = (ushort) (ChecksumSecuritylevel + ChecksumSecuritylevelExceptions);

            if (localChecksumSecurityLevel != checksumSecurityLevelLS10)
                localChecksumSecurityLevel = ChecksumSecuritylevel;

            return localChecksumSecurityLevel;
        }

        /// <summary>
        /// Checks if control point has used the wrong checksum for its security level.
        /// </summary>
        /// <param name="checksumSecurityLevelLS10">Security level Control point last sent</param>
        /// <returns></returns>
        public bool GetSecuritylevelTimetableExceptionsSupportIssue(ushort checksumSecurityLevelLS10 = 0)
        {
            // True only for Version 12 or higher when the reported value matches the base checksum
            // but not the sum. With exceptions at 0 the two are equal, so it is false.
            return Version >= 12 && checksumSecurityLevelLS10 == ChecksumSecuritylevel && checksumSecurityLevelLS10 != (ushort)(ChecksumSecuritylevel + ChecksumSecuritylevelExceptions);
        }

        /// <summary>
        /// Sets which security level checksum to send. 
        /// <para>certain versions do not have the exceptions checksum and therefore must use the 'security LEvel Timetable checksum without exceptions'</para>
        /// </summary>
        /// <param name="checksumTimetablesLS10"></param>
        /// <returns></returns>
        public ushort GetChecksumTimetable(ushort checksumTimetablesLS10 = 0) 
        {
            // Falls back the opposite way to the security level method: it keeps the sum without
            // exceptions only when that matches the report, and otherwise returns the total.
            // Example: with timetables 0x0100, special days 0x0010 and exceptions 0x0005, a report
            // of 0x0110 returns 0x0110, and other reports return 0x0115.
            var localChecksumSecurityLevel = ChecksumTimetablesWithoutException;
            if (localChecksumSecurityLevel != checksumTimetablesLS10)
                localChecksumSecurityLevel = ChecksumTimetablesTotal;

            return localChecksumSecurityLevel;
        }

        /// <summary>
        /// Checks if control point has used the wrong checksum for its security level.
        /// </summary>
        /// <param name="checksumTimetablesLS10"></param>
        /// <returns></returns>
        public bool GetTimetableExceptionsSupportIssue(ushort checksumTimetablesLS10 = 0) 
        {
            var localChecksumSecurityLevel = ChecksumTimetablesWithoutException;
            // Needs Version 12 or higher, a report equal to the sum without exceptions, and a
            // nonzero exceptions part so that this sum and the total differ.
            return Version >= 12 && checksumTimetablesLS10 == localChecksumSecurityLevel && checksumTimetablesLS10 != ChecksumTimetablesTotal;
        }


        /// <summary>
        ///     Reset_s the checksums recieved from the poller
        /// </summary>
        public void ResetPollerChecksums() {
            ChecksumDriftPoller = 0xFFFF;
            ChecksumKeys = 0xFFFF;
            ChecksumSecuritylevel = 0xFFFF;
            // The additive parts go to 0, so after a reset both timetable sums and the security
            // level sum equal the 0xFFFF base values.
            ChecksumSecuritylevelExceptions = 0;
            ChecksumSpecialdays = 0;
            ChecksumTimetableExceptions = 0;
            ChecksumTimetables = 0xFFFF;
        }

        /// <summary>
        ///     Resets the checksums from the old LS10 format
        /// </summary>
        public void ResetLS10Checksums() {
            // Kept separate from ResetPollerChecksums; Init calls both, the poller reset first.
            ChecksumDriftLS10 = 0xFFFF;
        }

        private void FromdbKPunkt(dbKPunkt controlPoint, dbAlarmSetup alarmSetup) {
            // Init runs first, so fields the record does not supply keep their defaults. When
            // alarmSetup is null, the DAS fields also stay at DASType.None, 0, 0 and false.
            Init();

            Guid = controlPoint.Guid;

            OID = controlPoint.OID;
            Name = controlPoint.Navn;
            // Casts to ushort and byte are unchecked by default, so an out-of-range value from a
            // wider source keeps only its low bits; for example, 300 cast to byte gives 44.
            LID = (ushort) controlPoint.IDNummer;

            PINUnderstoettet = controlPoint.PINUnderstoettet;
            DoorUnlockTime = (byte) controlPoint.DoerOplaasningsTid;
            DefaultSecurityLevel = (byte) controlPoint.DefaultSikkerhedsNiveau;

            NumberOfKeysReserved = (ushort) controlPoint.AntalNoeglerReserveret;
            PINCode = (ushort) controlPoint.FaellesPIN;
            KarmkontaktMonteret = controlPoint.OvervaagningAktiv;
            TimeBeforeAlert = (byte) controlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse;
            TimeBeforeAlarm = (byte) controlPoint.OvervaagningsAlarmsignalForsinkelse;

            if (alarmSetup!=null) {
                DasKind = alarmSetup.DASType;
                DASGruppeOID = alarmSetup.DASGruppe_OID;
                AlarmOutput = alarmSetup.AlarmUdgang;
                AlarmOutputActive = alarmSetup.AlarmUdgangAktiv;
            }

            // A missing timetable OID is stored as 0, the same value Init uses.
            SecurityLevelTimetableOID = controlPoint.SikkerhedsNiveauTidstabel_OID ?? 0;
            TidsstyretSikkerhedsNiveauAktiv = controlPoint.TidsstyretSikkerhedsNiveauAktiv;
            PollingAktiv = controlPoint.PollingAktiv;
            LocalityOID = controlPoint.LocalityOID;

            SoftwareNumber = controlPoint.LS10SoftwareNr;
            Version = (byte) controlPoint.LS10Version;

            Revision = controlPoint.LS10Revision;
            PALVersion = (byte) controlPoint.LS10PalVersion;
            // These assign the record's own lists, replacing Init's eight placeholders, so later
            // changes to these lists are seen through both objects.
            InputSetup = controlPoint.InputSetup;
            OutputSetup = controlPoint.OutputSetup;

            ScreenAlarms = controlPoint.ScreenAlarms;

            SetupValues = new ControlPointSetupValues(controlPoint);
        }

        private void Init() {
            m_OnlineStatus = new LDObjectOnlineStatus();
            OnlineStatus.Clear();

            ChecksumTimetables = 0xFFFF;
            ChecksumTimetableExceptions = 0;

            TidsstyretSikkerhedsNiveauAktiv = false;
            NumberOfKeysReserved = 0;
            SecurityLevelTimetableOID = 0;
            AlarmForTooManyTimeTables = false;

            InputSetup = new List<dbInputOpsaetning>();
            OutputSetup = new List<dbOutputOpsaetning>();

            // Ports and setup entries are appended, not replaced, so this relies on the port lists
            // still being empty from the field initializers. Each constructor that reaches Init
            // does so once. IOPort.CreateInput and CreateOutput receive the numbers 1 to 8.
            for (var i = 0; i < 8; i++) {
                var ip = IOPort.CreateInput(new ControlPointPort(true), (i + 1));
                InputPorts.Add(ip);
                InputSetup.Add(new dbInputOpsaetning());
            }

            for (var i = 0; i < 8; i++) {
                var op = IOPort.CreateOutput(new ControlPointPort(false), (i + 1));
                OutputPorts.Add(op);
                OutputSetup.Add(new dbOutputOpsaetning());
            }

            DasKind = DASType.None;
            DASGruppeOID = 0;
            AlarmOutput = 0;
            AlarmOutputActive = false;


            SoftwareNumber = 0;
            Version = 0;
            Revision = DateTime.MinValue;
            PALVersion = 0;
            NumberOfKeysUsed = 0;
            SecurityLevelTableNumber = 0;
            Status = 0;
            SpecialDayActual.PCValue = 0;
            LogsMax = 0;
            LogsPending = false;
            NeedChecksumDrift = false;
            LocalityOID = 0;
            ExpandedLogEntries = new List<dbLogEntry>();
            TimeTableOIDList = new HashSet<long>();


            // Leaves the base checksums at 0xFFFF and the additive parts at 0, then sets the LS10
            // drift checksum to 0xFFFF.
            ResetPollerChecksums();
            ResetLS10Checksums();

            SetupValues = new ControlPointSetupValues();
        }

        /// <summary>
        ///     Returns wheter the control point indicates Online status.
        /// </summary>
        public bool IsOnline() {
            return OnlineStatus.OnlineStatus == ULNodeStatus.Online;
        }

        /// <summary>
        ///     Returns wheter the control point indicates Unkown status.
        /// </summary>
        public bool IsStatusUnknown() {
            return OnlineStatus.OnlineStatus == ULNodeStatus.Unknown;
        }


        /// <summary>
        ///     Returns wheter the control point indicates Offline status.
        /// </summary>
        public bool IsOffline() {
            return OnlineStatus.OnlineStatus == ULNodeStatus.Offline;
        }

        /// <summary>
        ///     Gets the input port count.
        /// </summary>
        /// <param name="inputPortNumber">The input port number.</param>
        /// <returns></returns>
        public uint GetInputPortCount(byte inputPortNumber) {
            uint temp = 0;

            // Returns the Counter of the last port whose PortNo matches, cast to uint, or 0 when
            // no port matches.
            foreach (var item in InputPorts.Where(item => item.PortNo == inputPortNumber))
            {
                temp = (uint) item.Counter;
            }

            return temp;
        }

        /// <summary>
        ///     Gets the output port count.
        /// </summary>
        /// <param name="outputPortNumber">The output port number.</param>
        /// <returns></returns>
        public uint GetOutputPortCount(byte outputPortNumber) {
            uint temp = 0;

            // Runs the same scan over OutputPorts: the last match wins, and 0 is returned when
            // none matches.
            foreach (var item in OutputPorts.Where(item => item.PortNo == outputPortNumber))
            {
                temp = (uint) item.Counter;
            }

            return temp;
        }

        /// <summary>
        ///     Gets the port.
        /// </summary>
        /// <param name="isInput">if set to <c>true</c> [is input].</param>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        public IOPort GetIOPort(bool isInput, byte portNumber) {
            // Unlike the count methods, this returns the first matching port, and null when none
            // matches, so callers must check for null.
            if (isInput) {
                foreach (var item in InputPorts.Where(item => item.PortNo == portNumber))
                {
                    return item;
                }
            }
            else {
                foreach (var item in OutputPorts.Where(item => item.PortNo == portNumber))
                {
                    return item;
                }
            }

            return null;
        }
    }
}
