/*
 * Holds the displayed state of one control point. It is first filled from an LDKPunkt record and
 * from lookup lists of security-level timetables and special days. After that it is refreshed by
 * poller results, IO bit events and DAS checks. Each refresh writes into shared state (checksum
 * pairs, counters, the eight input and eight output ports, the DAS message), then recomputes the
 * door texts and colours from port states, then calls NotifyUpdated. Init_exe must run before any
 * fill or copy, because it creates the port lists, checksum objects and the two table objects
 * whose DataDirty events set a private flag. CheckDataDirty turns that flag into a single
 * DataDirty event at the end of a polling result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.Properties;
using System.Diagnostics;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Implements a Controlpoint.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class PLControlpoint : PLPollerObject, IPLControlpoint
    {
        #region Constructors / Destructors

        /// <summary>
        /// Protected constructor for internal use.
        /// </summary>
        /// <param name="orig">The object to make a deep copy of.</param>
        protected PLControlpoint(PLControlpoint orig)
            : base(orig)
        {
            // CopyFrom_exe calls CopyFrom on SecurityLevelTable and CurrentSpecialDay and clears
            // the port lists, so Init_exe has to create those objects first.
            Init_exe();
            CopyFrom_exe(orig);
        }

        /// <summary>
        /// Constructs a new controlpoint with the specified polling method.
        /// </summary>
        /// <param name="pollingType">The polling method.</param>
        /// <param name="oid">The OID.</param>
        /// <param name="name">The name.</param>
        public PLControlpoint(PollingMethod pollingType, long oid, string name)
            : base(pollingType, oid, name)
        {
            // Creates the ports, checksums, DAS message and table objects that every other member
            // reads.
            Init_exe();
        }

        /// <summary>
        /// Constructs a new controlpoint with the specified polling method.
        /// </summary>
        /// <param name="source">The LDKPunkt to fill from.</param>
        /// <param name="localityOID">The locality OID.</param>
        /// <param name="pollingType">The polling method.</param>
        /// <param name="securityLevels">The security level timetables.</param>
        /// <param name="specialDays">The special days.</param>
        public PLControlpoint(LDKPunkt source, long localityOID, PollingMethod pollingType, List<dbSikkerhedsniveauTidstabel> securityLevels, List<dbPeriodeType> specialDays)
            : this(pollingType, source.OID, source.Name)
        {
            /// Juster felterne der ikke initialiseres med konstruktøren
            Init_exe();
            // The chained constructor has already run Init_exe once. The call above replaces those
            // objects with fresh ones, and Fill_exe then writes the record's values into them.
            Fill_exe(source, securityLevels, specialDays, localityOID);

            // Database value raising
            this.OnUpdateStatus(new ObjectOnlineStatus(source.OID, source.OnlineStatus, source.PollingAktiv, 0, source.LocalityOID, 0));
        }

        #endregion

        #region Variables

        /// <summary>
        /// Set by OnDataDirty when a table object reports a change, and reset by CheckDataDirty.
        /// DataDirty therefore fires at most once per polling result. This field is not serialized.
        /// </summary>
        private bool m_FlagDataDirty;

        /// <summary>
        /// Taken from KarmkontaktMonteret. While false, UpdateDoorStatus shows the no-surveillance
        /// text whatever the port states are.
        /// </summary>
        [DataMember]
        private bool m_SurveillanceEnabled;

        /// <summary>
        /// These raw counters are exposed as text by the string properties of the same names. They
        /// are written by OnPollingResult and CopyFrom, and zeroed by Clear.
        /// </summary>
        [DataMember]
        private uint m_LogCountMax = 0;
        [DataMember]
        private uint m_LogCount = 0;
        [DataMember]
        private uint m_DoorOpenTime = 0;
        [DataMember]
        private uint m_KeyCount = 0;
        [DataMember]
        private uint m_KeyCountMax = 0;
        /// <summary>
        /// Backs CurrentSecurityLevelRaw, the unformatted level byte from the last polling result.
        /// It is not a DataMember, so serialization does not carry it.
        /// </summary>
        private byte m_CurrentSecurityLevelRaw;

        #endregion

        #region Admin Properties

        /// <summary>
        /// Gets or sets the locality OID.
        /// </summary>
        [DataMember]
        public long LocalityOID { get; protected set; }

        /// <summary>
        /// Gets or sets the controlpoint logical ID.
        /// </summary>
        /// <value>The logical ID.</value>
        [DataMember]
        public ushort IDNumber { get; set; }

        /// <summary>
        /// Gets or sets the unify name for searching.
        /// </summary>
        /// <value>The search name.</value>
        [DataMember]
        public string SearchName { get; set; }

        /// <summary>
        /// Gets the last update of control point checkup information
        /// </summary>
        /// <value>Last updated.</value>
        [DataMember]
        public DateTime LastUpdateControlpointCheck { get; set; }

        /// <summary>
        /// Created in Init_exe. OnPollingResult sets its number and OID, and OnUpdateSpecialTables
        /// sets its Name by looking that OID up. Its DataDirty event sets m_FlagDataDirty.
        /// </summary>
        [DataMember]
        public SecurityLevelTimetableInfo SecurityLevelTable { get; private set; }

        /// <summary>
        /// OnPollingResult sets TableID. Name is looked up by DagsType only in
        /// OnUpdateSpecialTables, and is "Ingen" when nothing matches.
        /// </summary>
        [DataMember]
        public SpecialDayInfo CurrentSpecialDay { get; private set; }

        /// <summary>
        /// The default security level as dotted hex digits produced by FormatSecurityLevel.
        /// </summary>
        [DataMember]
        public string SecLevelDefault { get; private set; }

        /// <summary>
        /// Holds the Danish text "Ja" or "Nej", derived from KeyboardAttached in the polling
        /// result.
        /// </summary>
        [DataMember]
        public string PincodeKeypadPresent { get; private set; }

        [DataMember]
        public string CommonPincode { get; private set; }

        /// <summary>
        /// Built by ULSoftwareVersion.CreateForLS10 from the software number, version, revision and
        /// PAL version in each polling result.
        /// </summary>
        [DataMember]
        public ULSoftwareVersion Software { get; private set; }

        /// <summary>
        /// The lock's own clock, built from the tick count in the polling result.
        /// </summary>
        [DataMember]
        public DateTime ControlpointLocalTime { get; private set; }

        [DataMember]
        public string CurrentSecurityLevel { get; private set; }

        /// <summary>
        /// Starts as NotAvailable from Init_exe. Later results update this object in place through
        /// UpdateMessage. The one exception is the old-revision check in OnPollingResult, which
        /// assigns a new value.
        /// </summary>
        [DataMember]
        public DASMessage DASStatus { get; private set; }
        /// <summary>
        /// Relies on DASStatus being non-null, which Init_exe and CopyFrom_exe ensure.
        /// </summary>
        public string DASStatusText
        {
            get { return DASStatus.ToString(); }
        }

        /// <summary>
        /// Each PLChecksum pairs the lock's value (the LS10 field of the result) with the PC field.
        /// Init_exe starts both halves at -1 until a polling result arrives.
        /// </summary>
        [DataMember]
        public PLChecksum ChecksumKeytable { get; private set; }

        [DataMember]
        public PLChecksum ChecksumTimeNSpecCalendar { get; private set; }

        /// <summary>
        /// Copied straight from the polling result alongside the timetable and special-day calendar
        /// checksum pair.
        /// </summary>
        [DataMember]
        public bool TimetableExceptionsSupportIssue { get; private set; }

        [DataMember]
        public PLChecksum ChecksumSecLevelTimetable { get; private set; }

        [DataMember]
        public bool SecuritylevelTimetableExceptionsSupportIssue { get; private set; }

        [DataMember]
        public PLChecksum ChecksumOperationsStatus { get; private set; }

        /// <summary>
        /// MinValue until the first update. It is then set from poller ticks in OnPollingResult, or
        /// to DateTime.Now when OnIOEvent sets the bits.
        /// </summary>
        [DataMember]
        public DateTime LastUpdateIOPorts { get; private set; }

        /// <summary>
        /// Holds eight ports after Init_exe, where index 0 is port 1. InputPort1 to InputPort8 and
        /// UpdatePorts index this list directly.
        /// </summary>
        [DataMember]
        public List<IOPort> InputPorts { get; private set; }

        /// <summary>
        /// Same layout as InputPorts. OutputPort1 decides the locked status, and OutputPort4
        /// together with InputPort2 decides the door status.
        /// </summary>
        [DataMember]
        public List<IOPort> OutputPorts { get; private set; }

        /// <summary>
        /// Init_exe sets this to null. IsDASUpdateControlPoint, AlarmInputPort and DASOutputPort
        /// dereference it, so they throw until it is assigned. CopyFrom_exe copies the reference
        /// rather than rebuilding it.
        /// </summary>
        [DataMember]
        public DASPortStatus DASPortSettings { get; set; }

        [DataMember]
        public bool IsRamModuleInstalled { get; private set; }

        /// <summary>
        /// Fill_exe takes this from the record. OnPollingResult derives it from the PAL version
        /// through LDKPunkt.IsRamModuleFound.
        /// </summary>
        [DataMember]
        public bool IsRamModuleFound { get; private set; }

        /// <summary>
        /// Text and colour are written only by UpdateDoorStatus.
        /// </summary>
        [DataMember]
        public string DoorStatusText { get; private set; }
        [DataMember]
        public Color DoorStatusColor { get; private set; }

        /// <summary>
        /// Text and colour are written only by UpdateDoorLockedStatus, which IsDoorLocked also
        /// calls.
        /// </summary>
        [DataMember]
        public string DoorLockedStatusText { get; private set; }
        [DataMember]
        public Color DoorLockedStatusColor { get; private set; }

        #endregion

        #region Operation of Properties and Events

        /// <summary>
        /// Gets Controlpoint ID in hex string format.
        /// </summary>
        /// <value>Controlpoint ID as hex string.</value>
        public string IDNumberHexString
        {
            // Four uppercase hex digits, zero-padded. For example, IDNumber 300 gives "012C".
            get { return String.Format("{0:X4}", IDNumber); }
        }

        /// <summary>
        /// The amount of entries the control point log can hold
        /// </summary>
        public string LogCountMax
        {
            // The five count properties turn the uint fields into display strings through
            // FormatNumber, and nothing else changes them.
            get
            {
                return FormatNumber(m_LogCountMax, 0);
            }
        }

        /// <summary>
        /// The number of entries in the control point log
        /// </summary>
        public string LogCount
        {
            get
            {
                return FormatNumber(m_LogCount, 0);
            }
        }

        /// <summary>
        /// Defines how long the door may stay open.
        /// </summary>
        public string DoorOpenTime
        {
            get
            {
                return FormatNumber(m_DoorOpenTime, 0);
            }
        }

        /// <summary>
        /// The number of registered keys
        /// </summary>
        public string KeyCount
        {
            get
            {
                return FormatNumber(m_KeyCount, 0);
            }
        }

        /// <summary>
        /// The maximum number of keys the lock can hold
        /// </summary>
        public string KeyCountMax
        {
            get
            {
                return FormatNumber(m_KeyCountMax, 0);
            }
        }

        /// <summary>
        /// With a Local DAS, this is true only when this control point is the LocalDASOID. With a
        /// DASGroup, it is true when this control point is either the input or the output control
        /// point. Any other type gives false. It throws while DASPortSettings is null.
        /// </summary>
        public bool IsDASUpdateControlPoint
        {
            get
            {
                if (DASPortSettings.Type == DASType.Local)
                {
                    return DASPortSettings.LocalDASOID == OID;
                }
                else if (DASPortSettings.Type == DASType.DASGroup)
                {
                    if (DASPortSettings.ControlPointOIDInput == OID || DASPortSettings.ControlPointOIDOutput == OID)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// AlarmInput is a 1-based port number. For example, 3 gives InputPorts[2], the same port
        /// as InputPort3. A value of 0 or above the list size throws ArgumentOutOfRangeException.
        /// </summary>
        public IOPort AlarmInputPort
        {
            get { return this.InputPorts[this.DASPortSettings.AlarmInput - 1]; }
        }

        /// <summary>
        /// DASOutput is 1-based in the same way, so 1 gives OutputPort1.
        /// </summary>
        public IOPort DASOutputPort
        {
            get { return this.OutputPorts[this.DASPortSettings.DASOutput - 1]; }
        }

        /// <summary>
        /// Tells the caller which detail window shows this object.
        /// </summary>
        public override DetailWindowType ObjectType
        { 
            get { return DetailWindowType.Controlpoint; }
        }

        /// <summary>
        /// The eight fixed accessors depend on the eight ports Init_exe adds. After a CopyFrom from
        /// a source with fewer ports, the higher ones throw.
        /// </summary>
        public IOPort InputPort1
        {
            get { return this.InputPorts[0]; }
        }

        public IOPort InputPort2
        {
            get { return this.InputPorts[1]; }
        }

        public IOPort InputPort3
        {
            get { return this.InputPorts[2]; }
        }

        public IOPort InputPort4
        {
            get { return this.InputPorts[3]; }
        }

        public IOPort InputPort5
        {
            get { return this.InputPorts[4]; }
        }

        public IOPort InputPort6
        {
            get { return this.InputPorts[5]; }
        }

        public IOPort InputPort7
        {
            get { return this.InputPorts[6]; }
        }

        public IOPort InputPort8
        {
            get { return this.InputPorts[7]; }
        }

        /// <summary>
        /// Output accessors use the same 0-based index for 1-based port numbers.
        /// </summary>
        public IOPort OutputPort1
        {
            get { return this.OutputPorts[0]; }
        }

        public IOPort OutputPort2
        {
            get { return this.OutputPorts[1]; }
        }

        public IOPort OutputPort3
        {
            get { return this.OutputPorts[2]; }
        }

        public IOPort OutputPort4
        {
            get { return this.OutputPorts[3]; }
        }

        public IOPort OutputPort5
        {
            get { return this.OutputPorts[4]; }
        }

        public IOPort OutputPort6
        {
            get { return this.OutputPorts[5]; }
        }

        public IOPort OutputPort7
        {
            get { return this.OutputPorts[6]; }
        }

        public IOPort OutputPort8
        {
            get { return this.OutputPorts[7]; }
        }

        #endregion

        #region Event and Event Operations

        /// <summary>
        /// A cloneable object has been changed
        /// </summary>
        public event Action<long> DataDirty;

        #endregion

        #region Methods for external events

        /// <summary>
        /// Fill event for controlpoint object.
        /// </summary>
        /// <param name="source">The LDKPunkt to update from.</param>
        public void Fill(LDKPunkt source, List<dbSikkerhedsniveauTidstabel> securityLevels, List<dbPeriodeType> specialDays, long localityOID)
        {
            // Call parent
            base.Fill(source);
            // Base fields are filled first, then this class's fields.
            Fill_exe(source, securityLevels, specialDays, localityOID);
            // Fill_exe has already notified once through OnUpdateSpecialTables. This second
            // notification comes after the ports and door texts are set.
            NotifyUpdated();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies record fields, refreshes the two table names, swaps in port objects from the
        /// record, and recomputes door texts. OnUpdateSpecialTables is its only notification.
        /// </summary>
        private void Fill_exe(LDKPunkt source, List<dbSikkerhedsniveauTidstabel> securityLevels, List<dbPeriodeType> specialDays, long localityOID)
        {
            // Set fields
            this.Polled = source.PollingAktiv;
            this.LocalityOID = localityOID;
            // The LID from the record becomes the logical ID that IDNumberHexString shows.
            this.IDNumber = source.LID;
            this.SearchName = source.Name;
            IsRamModuleInstalled = source.IsRamModuleInstalled();
            IsRamModuleFound = source.IsRamModuleFound();

            // Update special tables
            this.OnUpdateSpecialTables(securityLevels, specialDays);

            /// Update portbeskrivelserne
            for (int i = 0; i < this.InputPorts.Count; i++)
            {
                // henter relevante sidstne information til porten
                var port = source.GetIOPort(true, (byte)(i + 1));
                // When GetIOPort returns null for a port number, the existing port object stays.
                // Port numbers are 1-based, while the InputSetup index i is 0-based.
                if (port != null)
                {
                    port.SetPortDescriptions(source.InputSetup[i].GaarHoejBeskrivelse, source.InputSetup[i].GaarLavBeskrivelse);
                    // The list slot is replaced, not updated. Anyone still holding the old IOPort
                    // from InputPort1 and the like keeps the stale object.
                    this.InputPorts[i] = port;
                }
            }

            for (int i = 0; i < this.OutputPorts.Count; i++)
            {
                // henter relevante sidstne information til porten
                var port = source.GetIOPort(false, (byte)(i + 1));
                if (port != null)
                {
                    // The output setup supplies the high and low descriptions from its own fields,
                    // in that order.
                    port.SetPortDescriptions(source.OutputSetup[i].BeskrivelseHoej, source.OutputSetup[i].BeskrivelseLav);
                    this.OutputPorts[i] = port;
                }
            }

            // Set values
            m_SurveillanceEnabled = source.KarmkontaktMonteret;
            // Must come after m_SurveillanceEnabled and the ports are set, because
            // UpdateDoorStatus reads all of them.
            UpdateDoorStatusText();
        }

        /// <summary>
        /// Recomputes both door text and colour pairs. It is called after every path that changes
        /// port states.
        /// </summary>
        private void UpdateDoorStatusText()
        {
            this.UpdateDoorStatus(m_SurveillanceEnabled);
            this.UpdateDoorLockedStatus();
        }

        /// <summary>
        /// Looks names up using the OID and TableID already stored, so callers can refresh names
        /// when the lookup lists change without a new poll.
        /// </summary>
        public void OnUpdateSpecialTables(List<dbSikkerhedsniveauTidstabel> securityLevels, List<dbPeriodeType> specialDays)
        {
            // Update from new tables
            this.SecurityLevelTable.Name = GetSecLevelTimetableName(securityLevels, this.SecurityLevelTable.OIDTable);
            // TableID is compared with each entry's DagsType as a uint.
            this.CurrentSpecialDay.Name = GetSpecialdayName(specialDays, this.CurrentSpecialDay.TableID);

            NotifyUpdated();
        }

        /// <summary>
        /// Informs the active object an event has occurred on the poller.
        /// Generic way of passing ALL information from the poller.
        /// </summary>
        /// <param name="pollerObjectEventData">The poller event.</param>
        public override void OnPollingResult(Common.Types.DataContracts.EventObjects.IPollerObjectEventData pollerObjectEventData)
        {
            // A result of any other IPollerObjectEventData type throws InvalidCastException.
            ResultDataControlpoint data = (ResultDataControlpoint)pollerObjectEventData;

            // A result for another OID leaves this object entirely unchanged.
            if (OID == data.OID)
            {
                // Setup active data from the result data
                this.OID = data.OID;
                this.ParentOID = data.ParentOID;

                /// Update checksums.
                this.ChecksumKeytable.ChecksumControlPoint = data.ChecksumKeyTableLS10;
                // Checksum objects are updated in place, so the PLChecksum instances made by
                // Init_exe or CopyFrom_exe stay the same objects.
                this.ChecksumKeytable.ChecksumPC = data.ChecksumKeyTablePC;

                this.ChecksumOperationsStatus.ChecksumControlPoint = data.ChecksumOperationLS10;
                this.ChecksumOperationsStatus.ChecksumPC = data.ChecksumOperationPC;

                this.ChecksumSecLevelTimetable.ChecksumControlPoint = data.ChecksumSecLevelTableLS10;
                this.ChecksumSecLevelTimetable.ChecksumPC = data.ChecksumSecLevelTablePC;
                this.SecuritylevelTimetableExceptionsSupportIssue = data.SecuritylevelTimetableExceptionsSupportIssue;

                this.ChecksumTimeNSpecCalendar.ChecksumControlPoint = data.ChecksumTimeTableAndSpecDayCalendarLS10;
                this.ChecksumTimeNSpecCalendar.ChecksumPC = data.ChecksumTimeTableAndSpecDayCalendarPC;
                this.TimetableExceptionsSupportIssue = data.TimetableExceptionsSupportIssue;

                // Only the raw counters change here; their string properties format them when
                // read.
                m_LogCountMax = data.MaxLogCount;
                m_LogCount = data.LogCount;
                m_KeyCount = data.KeyCount;
                m_KeyCountMax = data.KeyCountMAX;

                this.CommonPincode = data.CommonPinCode.ToString();
                // Stores the Danish text "Ja" or "Nej".
                this.PincodeKeypadPresent = data.KeyboardAttached ? "Ja" : "Nej";
                // new DateTime(ticks) yields DateTimeKind.Unspecified and throws
                // ArgumentOutOfRangeException for ticks outside the DateTime range.
                this.ControlpointLocalTime = new DateTime(data.ControlPointTimeTicks);
                this.LastUpdateControlpointCheck = new DateTime(data.LastestCheckTicks);
                this.m_DoorOpenTime = data.DoorOpenTime;

                // For example, level 0x12 becomes "1.2" and level 5 becomes "0.5".
                this.CurrentSecurityLevel = FormatSecurityLevel(data.CurrentSecurityLevel);
                // Keeps the same level unformatted for internal use.
                CurrentSecurityLevelRaw = data.CurrentSecurityLevel;
                // Only the ID changes here. CurrentSpecialDay.Name keeps its old text until
                // OnUpdateSpecialTables runs.
                this.CurrentSpecialDay.TableID = data.CurrentSpecialDay;
                this.SecLevelDefault = FormatSecurityLevel(data.DefaultSecurityLevel);
                // SecurityLevelTable's Name is likewise left as it was until OnUpdateSpecialTables
                // runs.
                this.SecurityLevelTable.SetValues(data.SecurityLevelTimetableNumber, data.SecurityLevelTimetableOID);

                // Update general information
                UpdateDASStatus(data.DASStatus);

                // Software is set before the revision check, and that check may then overwrite the
                // DAS status just assigned.
                this.Software = ULSoftwareVersion.CreateForLS10(data.SoftwareNumber, data.SoftwareVersion, data.SoftwareRevision, data.PALVersion);
                // Treats SoftwareRevision as DateTime ticks; revisions dated before 2005-09-29 get
                // the NewFunction DAS status (code 0) in place of the value just set.
                if (new DateTime(data.SoftwareRevision) < new DateTime(2005, 09, 29))
                {
                    this.DASStatus = (DASMessage)0;
                }

                // Ports are updated in place by index through UpdatePortRange, unlike Fill_exe,
                // which swaps in new port objects.
                this.LastUpdateIOPorts = new DateTime(data.LastIOPortUpdateTicks);
                this.UpdatePortRange(data.InputPorts, true);
                this.UpdatePortRange(data.OutputPorts, false);
                // Runs after both port ranges so the door texts reflect this result.
                this.UpdateDoorStatusText();
                this.IsRamModuleInstalled = data.SetupValues.IsRamModuleInstalled;
                this.IsRamModuleFound = LDKPunkt.IsRamModuleFound(data.PALVersion);

                // Listeners see the complete new state first. DataDirty, if flagged, is raised
                // afterwards by CheckDataDirty.
                this.NotifyUpdated();
                // Raises DataDirty only if SecurityLevelTable or CurrentSpecialDay reported a
                // change since the last check.
                this.CheckDataDirty();
            }
        }

        #region Special fields

        /// <summary>
        /// For internal use only
        /// Represents the current security level described in raw internal data
        /// </summary>
        public byte CurrentSecurityLevelRaw
        {
            get { return m_CurrentSecurityLevelRaw; }
            set { m_CurrentSecurityLevelRaw = value; }
        }

        #endregion

        #region Methods from IPLControlpoint

        /// <summary>
        /// IO event occured
        /// </summary>
        /// <param name="input">The input port bits</param>
        /// <param name="output">The output port bits</param>
        public void OnIOEvent(byte input, byte output)
        {
            // Bits map to ports: bit 0 is port 1, up to bit 7 for port 8.
            UpdatePorts(input, output);
            NotifyUpdated();
        }

        public void OnDASCheckResult(DASStatusCompactCheck dasStatusCheck)
        {
            // Goes through the same null-or-update logic as a polling result.
            UpdateDASStatus(dasStatusCheck.DasStatus);
            NotifyUpdated();
        }

        /// <summary>
        /// With no message yet, one is created through DASMessage's explicit conversion from int.
        /// Otherwise the existing object is updated, so every holder of that reference sees the new
        /// status.
        /// </summary>
        private void UpdateDASStatus(int status)
        {
            if (this.DASStatus == null)
            {
                this.DASStatus = (DASMessage)status;
            }
            else
            {
                this.DASStatus.UpdateMessage(status);
            }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>A freshly allocated deep copy of the object.</returns>
        public object Clone()
        {
            // Uses the protected copy constructor, which copies the port, checksum and DAS message
            // objects, so a clone and its original are updated apart.
            return new PLControlpoint(this);
        }

        /// <summary>
        /// Refreshes the locked text first, then returns true only when OutputPort1 is Low. High,
        /// Unknown and Waiting all return false but still set strDescription.
        /// </summary>
        public bool IsDoorLocked(out string strDescription)
        {
            this.UpdateDoorLockedStatus();
            strDescription = this.DoorLockedStatusText;

            return (OutputPort1.Status == IOPortStatus.Low);
        }

        /// <summary>
        /// Copies from other instance.
        /// </summary>
        /// <param name="source">The object to make the copy from.</param>
        public override void CopyFrom(PLBase source)
        {
            // A null source clears this object. A PLBase of another type copies only the base
            // part.
            if (source != null)
            {
                PLControlpoint typedSource = source as PLControlpoint;
                if (typedSource != null)
                {
                    CopyFrom_exe(typedSource);
                }

                // Call parent
                base.CopyFrom(source);
            }
            else
            {
                // Clear zeroes the counters, which are only part of this class's state.
                this.Clear();
            }
        }

        /// <summary>
        /// Checksums and the DAS message are rebuilt as new objects. The two table objects are
        /// copied into the existing instances. Software and DASPortSettings are assigned directly.
        /// </summary>
        private void CopyFrom_exe(PLControlpoint source)
        {
            this.LocalityOID = source.LocalityOID;
            this.IDNumber = source.IDNumber;
            this.SearchName = source.SearchName;
            this.LastUpdateControlpointCheck = source.LastUpdateControlpointCheck;
            // Copying into the existing objects keeps the DataDirty handlers attached by
            // SubscribeToEvents.
            this.SecurityLevelTable.CopyFrom(source.SecurityLevelTable);
            this.CurrentSpecialDay.CopyFrom(source.CurrentSpecialDay);
            this.SecLevelDefault = source.SecLevelDefault;
            this.PincodeKeypadPresent = source.PincodeKeypadPresent;
            this.CommonPincode = source.CommonPincode;
            this.Software = source.Software;
            this.ControlpointLocalTime = source.ControlpointLocalTime;
            this.CurrentSecurityLevel = source.CurrentSecurityLevel;
            // Rebuilt from the source's status code and argument. This throws if source.DASStatus
            // is null.
            this.DASStatus = new DASMessage((DASMessage.DASStatusCodes)source.DASStatus.DASStatus, source.DASStatus.Argument);
            this.ChecksumKeytable = new PLChecksum(source.ChecksumKeytable.ChecksumControlPoint, source.ChecksumKeytable.ChecksumPC);
            this.ChecksumTimeNSpecCalendar = new PLChecksum(source.ChecksumTimeNSpecCalendar.ChecksumControlPoint, source.ChecksumTimeNSpecCalendar.ChecksumPC);
            this.TimetableExceptionsSupportIssue = source.TimetableExceptionsSupportIssue;
            this.ChecksumSecLevelTimetable = new PLChecksum(source.ChecksumSecLevelTimetable.ChecksumControlPoint, source.ChecksumSecLevelTimetable.ChecksumPC);
            this.SecuritylevelTimetableExceptionsSupportIssue = source.SecuritylevelTimetableExceptionsSupportIssue;
            this.ChecksumOperationsStatus = new PLChecksum(source.ChecksumOperationsStatus.ChecksumControlPoint, source.ChecksumOperationsStatus.ChecksumPC);
            this.LastUpdateIOPorts = source.LastUpdateIOPorts;
            this.DASPortSettings = source.DASPortSettings;

            this.m_LogCountMax = source.m_LogCountMax;
            this.m_LogCount = source.m_LogCount;
            this.m_DoorOpenTime = source.m_DoorOpenTime;
            this.m_KeyCount = source.m_KeyCount;
            this.m_KeyCountMax = source.m_KeyCountMax;

            this.IsRamModuleInstalled = source.IsRamModuleInstalled;
            this.IsRamModuleFound = source.IsRamModuleFound;

            // Clears and refills the existing lists so that outside references to InputPorts and
            // OutputPorts stay valid; each port is a copy of the source's port.
            this.InputPorts.Clear();
            foreach (IOPort port in source.InputPorts)
            {
                this.InputPorts.Add(port.Clone());
            }

            this.OutputPorts.Clear();
            foreach (IOPort port in source.OutputPorts)
            {
                this.OutputPorts.Add(port.Clone());
            }
        }

        /// <summary>
        /// Copies the events from other instance.
        /// </summary>
        /// <param name="source">The object to make the copy from.</param>
        public override void CopyEventsFrom(PLBase source)
        {
            // Copies the delegate. The target then calls the same handlers, and because delegates
            // are immutable, later subscriptions on either object do not reach the other.
            if (source != null)
            {
                PLControlpoint typedSource = source as PLControlpoint;
                if (typedSource != null)
                {
                    // A non-PLControlpoint source leaves DataDirty as it was.
                    this.DataDirty = typedSource.DataDirty;
                }

                // Call parent
                base.CopyEventsFrom(source);
            }
        }

        /// <summary>
        /// Tom data
        /// </summary>
        public override void Clear()
        {
            // Ports, checksums, tables and DAS state are left as they are; only the counters below
            // reset.
            base.Clear();

            m_KeyCount = 0;
            m_KeyCountMax = 0;

            m_LogCountMax = 0;
            m_LogCount = 0;
            m_DoorOpenTime = 0;
        }

        /// <summary>
        /// Removes all subscribers.
        /// </summary>
        public override void RemoveAllSubscribers()
        {
            base.RemoveAllSubscribers();
            // Only external subscribers are dropped. The table objects still call OnDataDirty.
            DataDirty = null;
        }

        #endregion

        /// <summary>
        /// Init_exe calls this right after creating the two table objects, so each call attaches to
        /// the new instances.
        /// </summary>
        private void SubscribeToEvents()
        {
            SecurityLevelTable.DataDirty += OnDataDirty;
            CurrentSpecialDay.DataDirty += OnDataDirty;
        }

        private void UpdatePorts(byte input, byte output)
        {
            // Widens the byte so BitMask.IsBitSet can test bits 0 to 7.
            int intInput = Convert.ToInt32(input);

            // For example, input 0x05 sets ports 1 and 3 High and the other six Low. This needs at
            // least eight ports in each list.
            for (int i = 0; i < 8; i++)
            {
                this.InputPorts[i].Status = BitMask.IsBitSet(intInput, i) ? IOPortStatus.High : IOPortStatus.Low;
            }

            int intOutput = Convert.ToInt32(output);

            for (int i = 0; i < 8; i++)
            {
                this.OutputPorts[i].Status = BitMask.IsBitSet(intOutput, i) ? IOPortStatus.High : IOPortStatus.Low;
            }

            // Uses the PC's local time, whereas OnPollingResult uses ticks from the result.
            this.LastUpdateIOPorts = DateTime.Now;

            UpdateDoorStatusText();
        }

        /// <summary>
        /// Decision table on InputPort2 and OutputPort4: Low with High means alert (red), Low with
        /// Low means open (green), and High with Low means closed (black). Every other pair,
        /// including High with High or any Unknown status, gives the unknown text.
        /// </summary>
        private void UpdateDoorStatus(bool surveillanceEnabled)
        {
            if (!surveillanceEnabled)
            {
                this.DoorStatusText = Resources.DOORSTATUS_NOSURVEILLANCE;
                this.DoorStatusColor = Color.Black;
                return;
            }

            if (this.InputPort2.Status == IOPortStatus.Low && this.OutputPort4.Status == IOPortStatus.High)
            {
                // Alert
                this.DoorStatusText = Resources.DOORSTATUS_ALERT;
                this.DoorStatusColor = Color.Red;
                return;
            }

            if (this.InputPort2.Status == IOPortStatus.Low && this.OutputPort4.Status == IOPortStatus.Low)
            {
                // Open
                this.DoorStatusText = Resources.DOORSTATUS_OPEN;
                this.DoorStatusColor = Color.Green;
                return;
            }

            if (this.InputPort2.Status == IOPortStatus.High && this.OutputPort4.Status == IOPortStatus.Low)
            {
                // Closed
                this.DoorStatusText = Resources.DOORSTATUS_CLOSED;
                this.DoorStatusColor = Color.Black;
                return;
            }

            // Unknown
            this.DoorStatusText = Resources.DOORSTATUS_UNKNOWN;
            this.DoorStatusColor = Color.Black;
        }

        /// <summary>
        /// Update the door locked status description
        /// </summary>
        private void UpdateDoorLockedStatus()
        {
            // A status not listed below leaves the previous text and colour unchanged.
            switch (this.OutputPort1.Status)
            {
                case IOPortStatus.Unknown:
                    this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_UNKNOWN;
                    this.DoorLockedStatusColor = Color.Black;
                    break;
                case IOPortStatus.Low:
                    this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_LOCKED;
                    this.DoorLockedStatusColor = Color.Black;
                    break;
                case IOPortStatus.High:
                    this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_UNLOCKED;
                    this.DoorLockedStatusColor = Color.Green;
                    break;
                case IOPortStatus.Waiting:
                    this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_WAIT;
                    this.DoorLockedStatusColor = Color.Black;
                    break;
            }
        }

        /// <summary>
        /// Returns "Ingen" for a null list or no match. SingleOrDefault throws
        /// InvalidOperationException when two entries share the same DagsType.
        /// </summary>
        private string GetSpecialdayName(List<dbPeriodeType> specialDays, uint dagsType)
        {
            dbPeriodeType timegruppe = null;
            if (specialDays != null)
            {
                timegruppe = specialDays.SingleOrDefault(i => (uint)i.DagsType == dagsType);
            }

            if (timegruppe != null)
            {
                return timegruppe.Navn;
            }
            else
            {
                return "Ingen";
            }
        }

        /// <summary>
        /// Works the same way, keyed on the timetable OID. Two entries with one OID throw, and no
        /// match gives "Ingen".
        /// </summary>
        private string GetSecLevelTimetableName(List<dbSikkerhedsniveauTidstabel> securityLevels, long secLevelTimetableOID)
        {
            dbSikkerhedsniveauTidstabel result = null;
            if (securityLevels != null)
            {
                result = securityLevels.SingleOrDefault(i => i.OID == secLevelTimetableOID);
            }

            if (result != null)
            {
                return result.Navn;
            }
            else
            {
                return "Ingen";
            }
        }

        /// <summary>
        /// Updates existing port objects by index. If ports holds more entries than the list, the
        /// out-of-range index throws after the earlier ports are already updated. Any exception is
        /// written with Trace.TraceError and not rethrown.
        /// </summary>
        private void UpdatePortRange(IList<ControlPointPort> ports, bool input)
        {
            try
            {
                // The input flag selects which list is updated.
                List<IOPort> portRange = input ? this.InputPorts : this.OutputPorts;

                if (portRange != null && ports != null)
                {
                    for (int i = 0; i < ports.Count; i++)
                        portRange[i].Update(ports[i]);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message + "\r\n" + ex.StackTrace);

            }
        }

        /// <summary>
        /// Base state is set up first, then this class's objects are built, then Clear zeroes the
        /// counters.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_exe();
            Clear();
        }

        /// <summary>
        /// Order matters: the lists must exist before ports are added, and the table objects must
        /// exist before SubscribeToEvents attaches to them.
        /// </summary>
        private void Init_exe()
        {
            LocalityOID = 0;
            this.InputPorts = new List<IOPort>();
            this.OutputPorts = new List<IOPort>();
            // All four checksum pairs start at -1 on both sides until a polling result arrives.
            this.ChecksumKeytable = new PLChecksum(-1, -1);
            this.ChecksumOperationsStatus = new PLChecksum(-1, -1);
            this.ChecksumSecLevelTimetable = new PLChecksum(-1, -1);
            this.SecuritylevelTimetableExceptionsSupportIssue = false;
            this.ChecksumTimeNSpecCalendar = new PLChecksum(-1, -1);
            this.TimetableExceptionsSupportIssue = false;
            this.LastUpdateIOPorts = DateTime.MinValue;
            this.LastUpdateControlpointCheck = DateTime.MinValue;
            this.SecurityLevelTable = new SecurityLevelTimetableInfo(this.DeserializingInProgress);
            this.CurrentSpecialDay = new SpecialDayInfo(this.DeserializingInProgress);

            SubscribeToEvents();

            DASPortSettings = null;
            // Guarantees DASStatus is non-null, so UpdateDASStatus normally takes its
            // update-in-place branch.
            this.DASStatus = new DASMessage(DASMessage.DASStatusCodes.NotAvailable, 0);

            for (int i = 1; i <= 8; i++)
            {
                // Each port gets its 1-based number and Unknown status, so door texts show unknown
                // until real states arrive.
                this.OutputPorts.Add(IOPort.CreateOutput(new ControlPointPort { Status = IOPortStatus.Unknown }, i));
            }

            for (int i = 1; i <= 8; i++)
            {
                this.InputPorts.Add(IOPort.CreateInput(new ControlPointPort { Status = IOPortStatus.Unknown }, i));
            }
        }

        #region Notify Handling

        /// <summary>
        /// Ignores the OID it is given and only records that a change happened.
        /// </summary>
        private void OnDataDirty(long oid)
        {
            // Notify after finished updating the data
            m_FlagDataDirty = true;
        }

        /// <summary>
        /// The flag is reset after the invoke. If a handler throws, the flag stays set and
        /// DataDirty fires again at the next check.
        /// </summary>
        private void CheckDataDirty()
        {
            if (m_FlagDataDirty)
            {
                DataDirty?.Invoke(this.OID);
                m_FlagDataDirty = false;
            }
        }

        #endregion

        /// <summary>
        /// The level is formatted as at least two uppercase hex digits with a dot between each
        /// digit. For example, 0x1AB becomes "1.A.B".
        /// </summary>
        private static string FormatSecurityLevel(uint level)
        {
            string levelString = level.ToString("X2");

            // Runs from the last index down to 1 so each insertion leaves the earlier positions
            // unshifted.
            for (int i = levelString.Length - 1; i > 0; i--)
            {
                levelString = levelString.Insert(i, ".");
            }

            return levelString;
        }

        #endregion
    }
}
