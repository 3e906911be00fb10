using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint
{
    /// <summary>
    /// Live state of one door controller. Fields marked DataMember are serialized; plain fields and
    /// auto-properties without the attribute are not sent.
    /// </summary>
    [DataContract]
    public class LDControlPoint : LDNodeType
    {
        #region kind of NormalProperties

        public ushort SoftwareNumber { get; set; }

        public bool ChecksumsAreDirty { get; set; }

        #endregion

        #region Normal Properties

        /// <summary>
        /// GUID
        /// </summary>
        [DataMember]
        public Guid Guid;
        /// <summary>
        /// Kontrolpunktets lokale ID's kode
        /// </summary>
        [DataMember]
        public UInt16 LID;
        /// <summary>
        /// LS10 Software version
        /// </summary>
        [DataMember]
        public byte Version;
        /// <summary>
        /// LS10 Software revision
        /// </summary>
        [DataMember]
        public DateTime Revision;
        /// <summary>
        /// LS10 PAL version
        /// </summary>
        [DataMember]
        public byte PALVersion;
        /// <summary>
        /// Number of keys stored. The database, gets value from eaacces.
        /// </summary>
        [DataMember]
        public UInt16 NumberOfKeysReserved;
        /// <summary>
        /// Used keys. gets value from eaacess
        /// </summary>
        [DataMember]
        public UInt16 NumberOfKeysUsed;

        /// <summary>
        /// According to new LS10 software controlpoint checksums shall be devided into three checksums.
        /// This checksum is for Drift tab
        /// </summary>
        [DataMember]
        public ushort ChecksumDriftPoller;
        /// <summary>
        /// Checksum for normal keys, excluding master and service keys
        /// </summary> 
        [DataMember]
        public ushort ChecksumKeys;
        /// <summary>
        /// Checksum for Adgangsretningstabellen as it is defined in ULandroenhedAdgangsrettigheder.pdf
        /// and for normal kontrolpunkter, exluded tidsstyrede kontrolpunkter
        /// </summary>
        [DataMember]
        public ushort ChecksumSecuritylevel;
        [DataMember]
        public ushort ChecksumSecurityLevelExceptions { get; set; }
        /// <summary>
        /// Checksum for the timetable and ECU that is stored locally in the poller.
        /// </summary>
        [DataMember]
        public ushort ChecksumDriftLS10;

        [DataMember]
        public bool PINUnderstoettet;
        /// <summary>
        /// Door unlock time. gets value from eaacess. converted from milli sec using formular tid= (DoerOplaasningsTid & 31) * 10^((DoerOplaasningstid >> 5) & 3)
        /// </summary>
        [DataMember]
        public Byte DoorUnlockTime;
        /// <summary>
        /// Tidsstyret sikkerhed aktiv (time table controled access is enable)
        /// </summary>
        [DataMember]
        public bool TidsstyretSikkerhedsNiveauAktiv;
        /// <summary>
        /// Sikkerhedsniveautabelnr (gruppenr. med stor tabel) 
        /// </summary>
        [DataMember]
        public Byte SecurityLevelTableNumber;
        /// <summary>
        /// Bruges kun ved "Generel alarm"
        /// </summary>
        [DataMember]
        public Byte DefaultSecurityLevel;
        /// <summary>
        /// Added to credential authentication in client
        /// </summary>
        [DataMember]
        public UInt16 PINCode;
        /// <summary>
        /// Used for determining the control point status
        /// </summary>
        [DataMember]
        public Byte Status;
        /// <summary>
        /// Special day = index to timetable (when active). newly recieved from LS10 software 2.13+. Used to determine weather
        /// TVL/ECU tab or live log tab to be use in screen.
        /// </summary>
        [DataMember]
        public SpecialDayValue SpecialDayActual;
        /// <summary>
        /// Logs at Aflaasningsstatusansat byte (recieved) 
        /// LS10.15 has has values between 175 to 177
        /// </summary>
        [DataMember]
        public UInt16 LogsMax;
        /// <summary>
        /// Logs at Aflaasningsstatusansat byte (recieved)
        /// LS10.15 has values between 175 to 177
        /// </summary>
        [DataMember]
        public Boolean LogsPending;
       
        /// <summary>
        /// Karmkontakt tabyn viser ikke overvågning og dsk tab vises ikke, men Has dsk er yes. 
        /// We have created new property in dbKpunkt, in database to store the DSK config, and on saving it into the database
        /// via link application, status window will properly display the tabs.
        /// </summary>
        public bool KarmkontaktMonteret;
        /// <summary>
        /// Overvågning opmærksomhedssignal fsk. 
        /// </summary>
        [DataMember]
        public byte TimeBeforeAlert;

        /// <summary>
        /// Overvågning alarmsignal  fsk. 
        /// </summary>
        [DataMember]
        public byte TimeBeforeAlarm;

        public long DASGruppeOID;
        public uint AlarmOutput;
        public bool AlarmOutputActive;
        public DASType DasKind;
        public bool PollingAktiv;
        public bool NeedChecksumDrift;
        public long LocalityOID;

        /// <summary>
        /// Expanded log = only has values when we are getting logs form ls10 poller. Setting values to 0, will affect
        /// "log allready read from kp" function.
        /// </summary>
        [DataMember]
        public List<dbLogEntry> ExpandedLogEntries;
        /// <summary>
        ///  Determine by checkson in LinkApp.DataAccess/Ls10SQLDAO, by the values of:
        /// SikkerhedsNiveauTidstabel_OID  and TidsstyretSikkerhedsNiveauAktiv
        /// </summary>
        [DataMember]
        public long SecurityLevelTimetableOID;
        [DataMember]
        public bool AlarmForTooManyTimeTables;
        [DataMember]
        public ScreenAlarmContainer ScreenAlarms;
        [DataMember]
        public ushort ChecksumTimetables { get; set; }
        [DataMember]
        public ushort ChecksumTimetableExceptions { get; set; }
        [DataMember]
        public ushort ChecksumSpecialdays { get; set; }
        /// <summary>
        /// ChecksumTimetable with timetableException
        /// </summary>
        public ushort ChecksumTimetablesTotal => (ushort)(ChecksumTimetables + ChecksumSpecialdays + ChecksumTimetableExceptions);
        /// <summary>
        /// ChecksumTimetable without timetableException (legacy support)
        /// </summary>
        public ushort ChecksumTimetablesWithoutException => (ushort)(ChecksumTimetables + ChecksumSpecialdays);

        /// <summary>
        /// Capped at 50 entries by AddTimeTableOID. RefillTimetables replaces the set without that
        /// cap.
        /// </summary>
        public HashSet<long> TimeTableOIDList { get; private set; }

        #endregion

        #region Special/Edgecase Properties

        private bool m_AccessRightsDirty;
        private readonly object m_AccessRightDirtyLock = new object();
        /// <summary>
        /// access rights inconsistencies flag:
        ///  1. One or more groups have not been assigned with security level (integrety check)
        ///  2. Groups has been modified after last upload to controlpoint
        /// </summary>
        public bool AccessRightsDirty
        {
            // The read takes no lock, so a reader may see a value just before a concurrent write
            // completes. Only writes are serialized.
            get { return m_AccessRightsDirty; }
            set { lock (m_AccessRightDirtyLock) { m_AccessRightsDirty = value; } }
        }

        /// <summary>
        /// Replaced again in Init, so every constructor that calls Init starts with a fresh,
        /// cleared status.
        /// </summary>
        private IObjectOnlineStatus m_OnlineStatus = new LDObjectOnlineStatus();
        public IObjectOnlineStatus OnlineStatus { get { return m_OnlineStatus; } }

        /// <summary>
        /// Inputopsaetning
        /// </summary>
        public List<dbInputOpsaetning> InputSetup { get; private set; }
        /// <summary>
        /// Outopsaetning
        /// </summary>
        public List<dbOutputOpsaetning> OutputSetup { get; private set; }
        /// <summary>
        /// EventObjects setup values that it the "Installation" tab
        /// </summary>
        public ControlPointSetupValues SetupValues { get; set; }

        /// <summary>
        /// Initialized here and then filled by Init, which appends eight ports to each list.
        /// Callers must not call Init twice on one instance, or the port lists would hold 16
        /// entries.
        /// </summary>
        public List<IOPort> InputPorts = new List<IOPort>();
        public List<IOPort> OutputPorts = new List<IOPort>();

        #endregion

        #region Constructors

        public LDControlPoint()
        {
            Init();
        }

        public LDControlPoint Clone()
        {
            return new LDControlPoint(this);
        }

        /// <summary>
        /// Constructor to be used by Ls10SqlDAO
        /// </summary>
        /// <param name="controlPoint"></param>
        /// <param name="dasSetup"></param>
        public LDControlPoint(dbKPunkt controlPoint, dbAlarmSetup dasSetup)
        {
            FromdbKPunkt(controlPoint, dasSetup);
        }

        /// <summary>
        /// The copy is shallow. Port lists, log list, timetable set, ScreenAlarms and SetupValues
        /// are shared with the source object. InputSetup, OutputSetup and OnlineStatus are not
        /// copied, so the clone keeps the default status object and null setup lists.
        /// </summary>
        protected LDControlPoint(LDControlPoint other)
        {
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
            ChecksumSecurityLevelExceptions = other.ChecksumSecurityLevelExceptions;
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
            // The same list instance is shared, so port counters changed through the clone also
            // show in the original.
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
        #endregion

        #region Methodes
        /// <summary>
        /// Checks if the RAM module is installed
        /// </summary>
        public bool IsRamModuleInstalled()
        {
            return dbKPunkt.IsRAMModuleInstalled(NumberOfKeysReserved);
        }

        /// <summary>
        /// Determines if a RAM module is found using PAL Version. if the 7 bit is 1 and the PALVersion isnt 252 person found a RAM Module.  
        /// PAL version does not return lower 4 bits of the PALVersion. If the 7th bit is 1 Ram module is installed else not.  
        /// </summary>
        public static bool IsRamModuleFound(byte palVersion)
        {
            // Needs bit 7 set and the value not equal to 252, for example 0x81 returns true and
            // 0xFC returns false.
            return ((palVersion & 0x80) == 0x80) && (palVersion != 252);
        }

        public bool IsRamModuleFound()
        {
            return IsRamModuleFound(PALVersion);
        }

        /// <summary>
        /// Checks the expanded logs for completeness and generates a name of the expanded log
        /// </summary>
        /// <param name="logEntry">First logEntry in the expanded log</param>
        /// <param name="expandedName">Name used to lookup the expanded log file</param>
        /// <returns>if the log is complete or not</returns>
        public bool CheckExpandedLogs(out dbLogEntry logEntry, out string expandedName)
        {
            // Joins a multi-entry expanded log. Entry 0 supplies the first log entry and the
            // expected nibble count. The later entries supply hex nibbles, taken from the high
            // byte down, to build the name.
            bool result = false;
            // The caller gets an empty entry when the list is null or empty.
            logEntry = new dbLogEntry();

            StringBuilder sb = new StringBuilder();            
            if (ExpandedLogEntries != null)
            {
                byte expectedNumberOfNibbles = 0;
                byte currentNumberOfNibbles = 0;                
                for (int index1 = 0; index1 < ExpandedLogEntries.Count; index1++)
                {
                    dbLogEntry log = ExpandedLogEntries[index1];
                    if (index1 == 0)
                    {
                        expectedNumberOfNibbles = log.ExpandedLogExpectedNibbles;
                        logEntry = log;
                    }
                    else
                    {
                        // BitConverter uses the machine's byte order, which is little-endian on
                        // .NET Framework, so a higher index means a more significant byte.
                        byte[] data = BitConverter.GetBytes(log.OriginalLog);
                        // For 2rd entry keyCode is at [5..7]. For others at [6..7]. 
                        int startIndex = 5;
                        if (index1 == 1)
                        {
                            // Only the second entry adds its byte 6 into the key code of the first
                            // entry. Its nibbles then start at byte 5, while later entries start
                            // at byte 6.
                            logEntry.KeyCode = logEntry.KeyCode | data[6];
                        }
                        else
                        {
                            startIndex = 6;
                        }

                        for (int index2 = startIndex; index2 >= 0 && currentNumberOfNibbles < expectedNumberOfNibbles; index2--)
                        {
                            byte val = data[index2];
                            // upper nibble
                            byte upperNibble = (byte)(val >> 4);
                            // Each byte gives its upper nibble first, then its lower nibble. For
                            // example, 0xA3 appends "A" and then "3".
                            sb.AppendFormat(ConvertUtil.ConvertToHexString(upperNibble));
                            currentNumberOfNibbles++;
                            if (currentNumberOfNibbles >= expectedNumberOfNibbles)
                            {
                                break;
                            }
                            // lower nibble
                            upperNibble = (byte)(val & 0x0F);
                            sb.AppendFormat(ConvertUtil.ConvertToHexString(upperNibble));
                            currentNumberOfNibbles++;
                            if (currentNumberOfNibbles >= expectedNumberOfNibbles)
                            {
                                break;
                            }
                        }
                    }
                }
                // Complete only when at least one nibble was expected and all of them were read.
                // The list is cleared only in that case, so a partial log keeps gathering entries
                // across calls.
                if (currentNumberOfNibbles >= expectedNumberOfNibbles && currentNumberOfNibbles > 0)
                {
                    result = true;
                    ExpandedLogEntries.Clear();
                }
            }
            expandedName = sb.ToString();
            return result;
        }

        public bool AddTimeTableOID(long oid)
        {
            bool res = true;
            if (!TimeTableOIDList.Contains(oid))
            {
                // Hard limit of 50 timetables. A new OID beyond this limit returns false, and an
                // OID already in the set returns true.
                if (TimeTableOIDList.Count < 50)
                {
                    res = TimeTableOIDList.Add(oid);
                }
                else
                {
                    res = false;
                }
            }
            return res;
        }

        public void RefillTimetables(IEnumerable<long> timeTableOids)
        {
            TimeTableOIDList = new HashSet<long>(timeTableOids);
        }
        /// <summary>
        /// Get as example the current controllers timetables checksum, as this is updated on access rights is changed (and uploaded).
        /// Timetable read only checksum is also updated for implicit way, but its not possible to see on pollerchecksums !
        /// </summary>
        /// <param name="checksumTimetablesLS10"></param>
        /// <returns></returns>
        public ushort GetChecksumTimetable(ushort checksumTimetablesLS10 = 0)
        {
            ushort checksumTimetable = ChecksumTimetablesTotal;            
            // Older controllers may store the checksum without the exceptions. Use the legacy sum
            // only when the total does not match the controller. Software 101 version 12 or newer
            // always uses the total.
            if (checksumTimetable != checksumTimetablesLS10 && !IsSoftwareNis101Version12OrNewer)
            {
                checksumTimetable = ChecksumTimetablesWithoutException;
            }

            return checksumTimetable;
        }
        
        /// <summary>
        /// Is the controlpoint software from 12 and up, then use total checksum for security level timetable.
        /// otherwise use secLvlTableLS10 checksum for checking
        /// </summary>
        /// <param name="checksumSecurityLevelLS10"></param>
        /// <returns></returns>
        public ushort GetChecksumSecurityLevelTimeTables(ushort checksumSecurityLevelLS10)
        {
            // Wraps modulo 65536 in the same way as the timetable checksums.
            var checksumSecurityLevel = (ushort)(ChecksumSecuritylevel + ChecksumSecurityLevelExceptions);            
            if (checksumSecurityLevel != checksumSecurityLevelLS10 && !IsSoftwareNis101Version12OrNewer)
            {
                // is controllers current checksumSecurityLevel+Exception matching checksumSecLevLS10
                // if not do checksum use SecLev only
                checksumSecurityLevel = ChecksumSecuritylevel;
            }

            return checksumSecurityLevel;
        }

        public bool IsSoftwareNis101Version12OrNewer => (Version >= 12) && (SoftwareNumber == 101);

        /// <summary>
        /// Check if are we in legacy support state, and the db entries are saved using new supported total checksum.
        /// if yes then do a update in Controlpointsetup, with the calculated old checksum.
        /// </summary>
        /// <param name="checksumTimetablesLS10">read from LS10</param>
        /// <returns>true replace wrong support</returns>
        public bool GetTimetableExceptionsSupportIssue(ushort checksumTimetablesLS10 = 0)
        {
            // True when a pre-12 controller matches the legacy sum but not the total, meaning
            // stored data uses the wrong checksum form.
            return !IsSoftwareNis101Version12OrNewer
                   && (checksumTimetablesLS10 != ChecksumTimetablesTotal)
                   && (checksumTimetablesLS10 == ChecksumTimetablesWithoutException);
        }

        public bool GetSecurityLevelExceptionsSupportIssue(ushort checksumSecurityLevelLS10 = 0)
        {
            return !IsSoftwareNis101Version12OrNewer
                   && (checksumSecurityLevelLS10 != (ushort)(ChecksumSecuritylevel + ChecksumSecurityLevelExceptions))
                   && (checksumSecurityLevelLS10 == ChecksumSecuritylevel);
        }

        private void ResetLS10Checksums()
        {
            // MaxValue marks the controller checksum as unknown, so it will not match a computed
            // checksum until the controller reports its real value.
            ChecksumDriftLS10 = ushort.MaxValue;
        }

        /// <summary>
        /// This methode is called by the Constructor, and setup the control points various properties
        /// </summary>
        /// <param name="controlPoint"></param>
        /// <param name="alarmSetup"></param>
        private void FromdbKPunkt(dbKPunkt controlPoint, dbAlarmSetup alarmSetup)
        {
            // Init must run first, because the assignments below overwrite its defaults. It also
            // creates the port lists, which are not field-initialized on this path.
            Init();

            Guid = controlPoint.Guid;
            OID = controlPoint.OID;
            Name = controlPoint.ObjectName;
            // These casts truncate without checking. Database values outside the target range wrap
            // around.
            LID = (UInt16)controlPoint.IDNummer;
            PINUnderstoettet = controlPoint.PINUnderstoettet;
            DoorUnlockTime = (byte)controlPoint.DoerOplaasningsTid;
            DefaultSecurityLevel = (byte)controlPoint.DefaultSikkerhedsNiveau;
            NumberOfKeysReserved = (UInt16)controlPoint.AntalNoeglerReserveret;
            PINCode = (UInt16)controlPoint.FaellesPIN;
            KarmkontaktMonteret = controlPoint.OvervaagningAktiv; // used in "Modification Of controlpoint"/"Overvågning" tab
            TimeBeforeAlert = (byte)controlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse;
            TimeBeforeAlarm = (byte) controlPoint.OvervaagningsAlarmsignalForsinkelse;
            // With no alarm setup, the DAS fields keep the defaults set by Init.
            if (alarmSetup != null)
            {
                DasKind = alarmSetup.DASType;
                DASGruppeOID = alarmSetup.DASGruppe_OID;
                AlarmOutput = alarmSetup.AlarmUdgang;
                AlarmOutputActive = alarmSetup.AlarmUdgangAktiv;
            }
            // A null timetable OID becomes 0, which Init also uses to mean no timetable.
            SecurityLevelTimetableOID = (controlPoint.SikkerhedsNiveauTidstabel_OID).GetValueOrDefault();
            TidsstyretSikkerhedsNiveauAktiv = controlPoint.TidsstyretSikkerhedsNiveauAktiv;
            PollingAktiv = controlPoint.PollingAktiv;
            LocalityOID = controlPoint.LocalityOID;
            SoftwareNumber = controlPoint.LS10SoftwareNr;
            Version = (byte)controlPoint.LS10Version;
            Revision = controlPoint.LS10Revision;
            PALVersion = (byte)controlPoint.LS10PalVersion;
            // Replaces the eight default setup entries that Init created with the database lists,
            // whose length may differ.
            InputSetup = controlPoint.InputSetup;
            OutputSetup = controlPoint.OutputSetup;
            ScreenAlarms = controlPoint.ScreenAlarms;
            SetupValues = new ControlPointSetupValues(controlPoint);
        }
       
        private void Init()
        {
            m_OnlineStatus = new LDObjectOnlineStatus();
            OnlineStatus.Clear();
            ChecksumsAreDirty = true;
            TidsstyretSikkerhedsNiveauAktiv = false;
            NumberOfKeysReserved = 0;
            SecurityLevelTimetableOID = 0;
            AlarmForTooManyTimeTables = false;
            InputSetup = new List<dbInputOpsaetning>();
            OutputSetup = new List<dbOutputOpsaetning>();
            for (int i = 0; i < 8; i++)
            {
                IOPort input = IOPort.CreateInput(new ControlPointPort(true), i + 1);
                InputPorts.Add(input);

                dbInputOpsaetning dbinput = new dbInputOpsaetning();
                InputSetup.Add(dbinput);
            }
            for (int i = 0; i < 8; i++)
            {
                IOPort output = IOPort.CreateOutput(new ControlPointPort(false), i + 1);
                OutputPorts.Add(output);
                OutputSetup.Add(new dbOutputOpsaetning());
            }

            DasKind = DASType.None;
            DASGruppeOID = 0x00;
            AlarmOutput = 0x00;
            AlarmOutputActive = false;
            SoftwareNumber = 0;
            Version = 0x00;
            Revision = DateTime.MinValue;
            PALVersion = 0x00;
            NumberOfKeysUsed = 0;
            SecurityLevelTableNumber = 0;
            Status = 0x00;
            // Mutates a field of the SpecialDayActual value in place. This compiles only because
            // SpecialDayActual is a field, not a property.
            SpecialDayActual.PCValue = 0x00;
            LogsMax = 0;
            LogsPending = false;
            NeedChecksumDrift = false;
            LocalityOID = 0;
            ExpandedLogEntries = new List<dbLogEntry>();
            TimeTableOIDList = new HashSet<long>();
            ResetLS10Checksums();
            SetupValues = new ControlPointSetupValues();
        }

        public bool IsOnline()
        {
            return (OnlineStatus.OnlineStatus == ULNodeStatus.Online);
        }

        public bool IsStatusUnknown()
        {
            return (OnlineStatus.OnlineStatus == ULNodeStatus.Unknown);
        }

        public bool IsOffline()
        {
            return (OnlineStatus.OnlineStatus == ULNodeStatus.Offline);
        }
        /// <summary>
        /// Gets the number of counted inputs on this port
        /// </summary>
        /// <param name="inputPortNumber">Port number 1..8</param>
        /// <returns>Count</returns>
        public UInt32 GetInputPortCount(byte inputPortNumber)
        {
            var res = 0u;
            foreach (IOPort port in InputPorts)
            {
                if (port.PortNo == inputPortNumber)
                {
                    // Does not stop at the first match, so the last port with that number wins.
                    // Returns 0 when no port matches.
                    res = (uint)port.Counter;
                }
            }
            return res;
        }
        /// <summary>
        /// Gets the number of counted outputs on this port
        /// </summary>
        /// <param name="outputPortNumber">Port number 1..8</param>
        /// <returns>Count</returns>
        public UInt32 GetOutputPortCount(byte outputPortNumber)
        {
            var res = 0u;
            foreach (IOPort port in OutputPorts)
            {
                if (port.PortNo == outputPortNumber)
                {
                    res = (uint)port.Counter;
                }
            }
            return res;
        }

        public IOPort GetIOPort(bool isInput, byte portNumber)
        {
            if (isInput)
            {
                foreach (IOPort port in InputPorts)
                {
                    if (port.PortNo == portNumber)
                    {
                        return port;
                    }
                }
            }
            else
            {
                foreach (IOPort port in OutputPorts)
                {
                    if (port.PortNo == portNumber)
                    {
                        return port;
                    }
                }
            }
            // Returns null for a port number that has no port, such as 0 or 9.
            return null;
        }

        #endregion
    }
}
