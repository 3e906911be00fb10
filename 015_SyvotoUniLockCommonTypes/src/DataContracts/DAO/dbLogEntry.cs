/*
 * Holds one log record whose values mostly live as typed elements (oid, number, string, datetime,
 * bool, guid) in a serializable ElementListContainer, each keyed by a value of its own enum.
 * Nearly every property is a thin pair over the Get…Value and Set…Value helpers: setters remove
 * the old element and add a new one only for a non-null value, and getters return null or a
 * fallback when the element is missing. PcDateTime and LogNumber are instead kept in fields and
 * mirrored into the inherited m_ColumnNameObjects store under names from GetColumnName.
 * Constructors chain from the default one, so defaults are in place before log number, session and
 * affected-object values are applied. Rows from a log search enter through AddElements, and the
 * text form comes from LogEntryFormatter.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System.Data.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// Summary description for dbLogEntry
    /// </summary>
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType(typeof(LogType))]
    [KnownType(typeof(OperatorLogChangeType))]

    // Log entry elements
    [KnownType(typeof(ILogEntryElement))]
    [KnownType(typeof(LogEntryElementOid))]
    [KnownType(typeof(LogEntryElementNumber))]
    [KnownType(typeof(LogEntryElementDatetime))]
    [KnownType(typeof(LogEntryElementString))]
    [KnownType(typeof(LogEntryElementBool))]
    [KnownType(typeof(LogEntryElementGuid))]

    // Log entry element types
    [KnownType(typeof(LogElementTypeOid))]
    [KnownType(typeof(LogElementTypeNumber))]
    [KnownType(typeof(LogElementTypeString))]
    [KnownType(typeof(LogElementTypeDatetime))]
    [KnownType(typeof(LogElementTypeBool))]
    [KnownType(typeof(LogElementTypeGuid))]

    public class dbLogEntry : dbBaseType, ILogEntry
    {
        /// <summary>
        /// These four public fields carry no [DataMember], so the data-contract serializer leaves
        /// them out; they exist only in process memory, and the copy constructor has to carry them
        /// over by hand.
        /// </summary>
        public byte ExpandedLogExpectedNibbles = 0;
        public bool IsExpandedlogSuccessor = false;
        public bool IsFirstExpandedLog = false;
        public ulong OriginalLog = 0;

        /// <summary>
        /// This container is the single serialized store behind all the element-backed properties
        /// below. It can come back null after deserialization if the member is absent, which is why
        /// the Elements property creates it on demand.
        /// </summary>
        [DataMember]
        private ElementListContainer m_Elements = null;
        /// <summary>
        /// Neither backing field is serialized itself; the LogNumber and PcDateTime properties
        /// carry the [DataMember] attributes. Their setters also copy the value into
        /// m_ColumnNameObjects.
        /// </summary>
        private PollingLogNumber m_LogNr;
        private DateTime m_PcTime;

        /// <summary>
        /// The values are keys for GetColumnName, which turns them into the names used to index
        /// m_ColumnNameObjects. Only PCDateTime and LogNumber are written by this class.
        /// </summary>
        public enum ColumnType
        {
            ID,
            PCDateTime,
            LogNumber
        }
        #region PROPERTIES
        /// <summary>
        /// Both flags start true through their initializers, so a new entry is saved and shown
        /// unless a caller turns this off.
        /// </summary>
        [DataMember]
        public bool SaveLog { get; set; } = true;
        [DataMember]
        public bool ShowLog { get; set; } = true;
        [DataMember]
        public long Oid { get; set; }

        [DataMember]
        public DateTime PcDateTime
        {
            get
            {
                return m_PcTime;
            }
            set
            {
                // The chained assignment stores the value in m_PcTime and then puts the same value
                // into m_ColumnNameObjects under "PCDateTime". The field and the column store
                // therefore stay in step as long as writes go through this setter and not the
                // field.
                m_ColumnNameObjects[GetColumnName(ColumnType.PCDateTime)] = this.m_PcTime = value;
            }
        }

        public LogType Logtype
        {
            // Computed on every read by LogEntryFormatter from this entry's current state; nothing
            // is cached, so changing elements can change the reported type.
            get { return LogEntryFormatter.LogTypeFromLog(this); }
        }

        [DataMember]
        public PollingLogNumber LogNumber
        {
            get { return this.m_LogNr; }
            set
            {
                // Same pattern as PcDateTime: the field and the "LogNumber" slot of
                // m_ColumnNameObjects get the same value in one statement.
                m_ColumnNameObjects[GetColumnName(ColumnType.LogNumber)] = this.m_LogNr = value;
            }
        }

        [DataMember]
        public DateTime? ControlPointDateTime
        {
            // Element-backed under ElementDatetimeValues.ControlPoint. Assigning null removes the
            // element, and reading a missing one gives null.
            get { return this.GetDatetimeValue(ElementDatetimeValues.ControlPoint); }
            set { this.SetDatetimeValue(ElementDatetimeValues.ControlPoint, value); }
        }

        [DataMember]
        public AlarmTypes AlarmType { get; set; }

        public bool IsOutReader
        {
            get
            {
                // A missing element and an explicit false both read as false, so callers cannot
                // tell them apart through this property.
                var val = this.GetBoolValue(ElementBoolValues.IsOutReader);
                return val.HasValue && val.Value;
            }
            set { this.SetBoolValue(ElementBoolValues.IsOutReader, value); }
        }

        public uint? KeyCode
        {
            get
            {
                // The long-to-uint cast runs unchecked by default, so a stored value outside uint
                // range wraps; for example 4294967296 reads back as 0. The other uint? getters
                // below use the same cast.
                var val = this.GetNumberValue(ElementNumberValues.KeyCode);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.KeyCode, value); }
        }

        public long? KeyNumber
        {
            // Passing 0 as the fallback means this nullable property never returns null: a missing
            // KeyNumber reads as 0. Assigning null still removes the element.
            get { return this.GetNumberValue(ElementNumberValues.KeyNumber, 0); }
            set { this.SetNumberValue(ElementNumberValues.KeyNumber, value); }
        }

        public long? ControlPointOid
        {
            get { return this.GetOidValue(ElementOidValues.ControlPoint); }
            set { this.SetOidValue(ElementOidValues.ControlPoint, value); }
        }

        public string ControlPointName
        {
            // The fallback here is string.Empty, whereas most string properties in this class
            // return null when their element is missing.
            get { return this.GetStringValue(ElementStringValues.ControlPointName, string.Empty); }
            set { this.SetStringValue(ElementStringValues.ControlPointName, value); }
        }

        public Guid? ControlPointGuid
        {
            get { return this.GetGuidValue(ElementGuidValues.ControlPoint); }
            // Guid setters also tag the element with an object type, KPunkt here, which is stored
            // alongside the guid in the LogEntryElementGuid.
            set { this.SetGuidValue(ElementGuidValues.ControlPoint, value, UniLockObjectType.KPunkt); }
        }

        public uint? ControlPointLid
        {
            get
            {
                // A missing element gives null; otherwise the stored long is narrowed to uint.
                var val = this.GetNumberValue(ElementNumberValues.ControlPointLid);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ControlPointLid, value); }
        }

        public uint? KPunktLogNumberOfOverruns
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.NumberOfOverruns);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.NumberOfOverruns, value); }
        }

        public long? RarelyUsedKeyTimes
        {
            get { return this.GetNumberValue(ElementNumberValues.RarelyUsedKey); }
            set { this.SetNumberValue(ElementNumberValues.RarelyUsedKey, value); }
        }

        public uint? DASTimerTime
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.KPunktLogDASTimerTime);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.KPunktLogDASTimerTime, value); }
        }

        public uint? KPunktLogInputNumber
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.ControlPointInputNumber);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ControlPointInputNumber, value); }
        }

        public uint? StarNumber
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.StarNumber);
                // A missing element reads as 0 rather than null, unlike the neighbouring uint?
                // getters that return null.
                return val.HasValue ? (uint?)val.Value : 0;
            }
            set { this.SetNumberValue(ElementNumberValues.StarNumber, value); }
        }

        public long? OperatorGroupOid
        {
            get { return this.GetOidValue(ElementOidValues.OperatorGroup); }
            set { this.SetOidValue(ElementOidValues.OperatorGroup, value); }
        }

        public string OperatorGroupName
        {
            get { return this.GetStringValue(ElementStringValues.OperatorGroupName); }
            set { this.SetStringValue(ElementStringValues.OperatorGroupName, value); }
        }

        public long? OperatorOid
        {
            get { return this.GetOidValue(ElementOidValues.Operator); }
            set { this.SetOidValue(ElementOidValues.Operator, value); }
        }

        public string OperatorName
        {
            get { return this.GetStringValue(ElementStringValues.OperatorName); }
            set { this.SetStringValue(ElementStringValues.OperatorName, value); }
        }

        public string ComputerName
        {
            get { return this.GetStringValue(ElementStringValues.ClientMachineName); }
            set { this.SetStringValue(ElementStringValues.ClientMachineName, value); }
        }

        public string ProgramRevision
        {
            get { return this.GetStringValue(ElementStringValues.ProgramRevision); }
            set { this.SetStringValue(ElementStringValues.ProgramRevision, value); }
        }

        /// <summary>
        /// Returns the license state.
        /// If we cannot find a logEntryElement then 0 is returned.
        /// </summary>
        public long LicenseState
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.LicenseState);
                return val.HasValue ? val.Value : 0;
            }
            set { this.SetNumberValue(ElementNumberValues.LicenseState, value); }
        }

        public byte? SecurityLevel
        {
            get
            {
                long val;
                // Reads through the private TryGetElementNumber wrapper and narrows to byte
                // without a range check, so a stored 300 reads back as 44 (300 − 256).
                if (this.TryGetElementNumber(ElementNumberValues.SecurityLevel, out val))
                    return (byte)val;
                return null;
            }
            set
            {
                // A null value is ignored here, so assigning null does not clear a stored level. A
                // value goes straight to AddElement and is not passed through SetNumberValue.
                if (value != null)
                {
                    AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.SecurityLevel), value.Value));
                }
            }

        }

        public long? OperatorDisarmOID
        {
            get { return this.GetOidValue(ElementOidValues.AlarmDisarmOperator); }
            set { this.SetOidValue(ElementOidValues.AlarmDisarmOperator, value); }
        }

        public string OperatorDisarmName
        {
            get { return this.GetStringValue(ElementStringValues.AlarmDisarmOperatorName); }
            set { this.SetStringValue(ElementStringValues.AlarmDisarmOperatorName, value); }
        }

        public DateTime? OperatorDisarmTime
        {
            get { return this.GetDatetimeValue(ElementDatetimeValues.OperatorDisarmTime); }
            set { this.SetDatetimeValue(ElementDatetimeValues.OperatorDisarmTime, value); }
        }

        public bool IsAlarm
        {
            // Derived only from AlarmType. The default constructor sets NotAlarm, so every new
            // entry reports false until AlarmType is changed.
            get { return this.AlarmType != AlarmTypes.NotAlarm; }
        }

        public long PersonOid
        {
            // A missing element reads as 0. The long value converts implicitly to long?, so every
            // assignment stores an element, including 0.
            get { return this.GetOidValue(ElementOidValues.Person, 0); }
            set { this.SetOidValue(ElementOidValues.Person, value); }
        }

        public string PersonName
        {
            get { return this.GetStringValue(ElementStringValues.PersonName); }
            set { this.SetStringValue(ElementStringValues.PersonName, value); }
        }

        public Guid? PersonGuid
        {
            get { return this.GetGuidValue(ElementGuidValues.Person); }
            set { this.SetGuidValue(ElementGuidValues.Person, value, UniLockObjectType.Person); }
        }

        public long? PersonGroupOid
        {
            get { return this.GetOidValue(ElementOidValues.Group); }
            set { this.SetOidValue(ElementOidValues.Group, value); }
        }

        public string PersonGroupName
        {
            get { return this.GetStringValue(ElementStringValues.GroupName); }
            set { this.SetStringValue(ElementStringValues.GroupName, value); }
        }

        public Guid? PersonGroupGuid
        {
            get { return this.GetGuidValue(ElementGuidValues.PersonGroup); }
            set { this.SetGuidValue(ElementGuidValues.PersonGroup, value, UniLockObjectType.PersonGruppe); }
        }

        public long? LocalityOid
        {
            get { return this.GetOidValue(ElementOidValues.Locality); }
            set { this.SetOidValue(ElementOidValues.Locality, value); }
        }

        public string LocalityName
        {
            get { return this.GetStringValue(ElementStringValues.LocalityName); }
            set { this.SetStringValue(ElementStringValues.LocalityName, value); }
        }

        public Guid? LocalityGuid
        {
            // Reads and writes the Gateway guid slot, and the setter tags the element as
            // Lokalitet.
            get { return this.GetGuidValue(ElementGuidValues.Gateway); }
            set { this.SetGuidValue(ElementGuidValues.Gateway, value, UniLockObjectType.Lokalitet); }
        }

        public string TimeTableName
        {
            get { return this.GetStringValue(ElementStringValues.TimeTableName); }
            set { this.SetStringValue(ElementStringValues.TimeTableName, value); }
        }

        public string ObjectName
        {
            get { return this.GetStringValue(ElementStringValues.ObjectName); }
            set { this.SetStringValue(ElementStringValues.ObjectName, value); }
        }

        public string OutputName
        {
            get { return this.GetStringValue(ElementStringValues.OutputName); }
            set { this.SetStringValue(ElementStringValues.OutputName, value); }
        }

        public string ImportPath
        {
            get { return this.GetStringValue(ElementStringValues.ImportPath); }
            set { this.SetStringValue(ElementStringValues.ImportPath, value); }
        }

        public uint? OutputNumber
        {
            get
            {
                var val = this.GetNumberValue(ElementNumberValues.ControlPointOutputNumber);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ControlPointOutputNumber, value); }
        }

        /// <summary>
        /// Gets and sets the control park arm time in seconds.
        /// </summary>
        public uint? ArmTime
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.ArmTime);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ArmTime, value); }
        }

        public uint? ChecksumValueBefore
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.ChecksumValueBefore);
                // The value is narrowed to ushort before it is widened to uint, so only the low 16
                // bits survive: a stored 0x12345 (74565) reads back as 0x2345 (9029).
                return val.HasValue ? (uint?)((ushort)val.Value) : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ChecksumValueBefore, value); }
        }

        public ushort? ChecksumValueAfter
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.ChecksumValueAfter);
                // The ushort? cast keeps the low 16 bits of the stored long. The ushort? setter
                // value widens implicitly to the long? that SetNumberValue takes.
                return val.HasValue ? (ushort?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ChecksumValueAfter, value); }
        }

        public ushort? ChecksumControlPoint
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.ChecksumControlPoint);
                return val.HasValue ? (ushort?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ChecksumControlPoint, value); }
        }

        public ushort? ChecksumPc
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.ChecksumPC);
                return val.HasValue ? (ushort?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.ChecksumPC, value); }
        }

        public long? OperatorLogObjectType
        {
            get
            {
                // Holds a UniLockObjectType as a plain number; the constructors and
                // AddAffectedObject cast the enum into it before storing.
                return this.GetNumberValue(ElementNumberValues.OperatorLogObjectType);
            }
            set
            {
                this.SetNumberValue(ElementNumberValues.OperatorLogObjectType, value);
            }
        }

        public long? ObjectOID
        {
            get { return this.GetOidValue(ElementOidValues.ObjectOid); }
            set { this.SetOidValue(ElementOidValues.ObjectOid, value); }
        }

        public uint? MaxAlarms
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.MaxAlarms);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.MaxAlarms, value); }
        }

        public string DeleteTimeTableName
        {
            get { return this.GetStringValue(ElementStringValues.DeleteTimeTableName); }
            set { this.SetStringValue(ElementStringValues.DeleteTimeTableName, value); }
        }

        public long? ExchangeChannelOID
        {
            get { return this.GetOidValue(ElementOidValues.ExchangeChannelOID); }
            set { this.SetOidValue(ElementOidValues.ExchangeChannelOID, value); }
        }

        public string ExchangeChannelName
        {
            get { return this.GetStringValue(ElementStringValues.ExchangeChannelName); }
            set { this.SetStringValue(ElementStringValues.ExchangeChannelName, value); }
        }

        public string SecurityLevelTimeTableName
        {
            get { return this.GetStringValue(ElementStringValues.SecurityLevelTimeTableName); }
            set { this.SetStringValue(ElementStringValues.SecurityLevelTimeTableName, value); }
        }

        public long? BackupProgressResult
        {
            get { return this.GetNumberValue(ElementNumberValues.BackupProgressResult); }
            set { this.SetNumberValue(ElementNumberValues.BackupProgressResult, value); }
        }

        public long NumberOfImportHandled
        {
            get { return this.GetNumberValue(ElementNumberValues.NumberOfImportHandled, 0); }
            set { this.SetNumberValue(ElementNumberValues.NumberOfImportHandled, value); }
        }

        public long NumberOfImportErrors
        {
            get { return this.GetNumberValue(ElementNumberValues.NumberOfImportErrors, 0); }
            set { this.SetNumberValue(ElementNumberValues.NumberOfImportErrors, value); }
        }

        public long NumberOfImportWarnings
        {
            get { return this.GetNumberValue(ElementNumberValues.NumberOfImportWarnings, 0); }
            set { this.SetNumberValue(ElementNumberValues.NumberOfImportWarnings, value); }
        }

        public string DriveLetter
        {
            // Falls back to "-" when no DriveLetter element exists, so callers always get a
            // printable value.
            get { return this.GetStringValue(ElementStringValues.DriveLetter, "-"); }
            set { this.SetStringValue(ElementStringValues.DriveLetter, value); }
        }

        public long? AreaOid
        {
            get { return this.GetOidValue(ElementOidValues.Area); }
            set { this.SetOidValue(ElementOidValues.Area, value); }
        }

        public string AreaName
        {
            get { return this.GetStringValue(ElementStringValues.Area); }
            set { this.SetStringValue(ElementStringValues.Area, value); }
        }

        public Guid? AreaGuid
        {
            get { return this.GetGuidValue(ElementGuidValues.Area); }
            set { this.SetGuidValue(ElementGuidValues.Area, value, UniLockObjectType.Area); }
        }

        public long? TaskOid
        {
            get { return this.GetOidValue(ElementOidValues.Task); }
            set { this.SetOidValue(ElementOidValues.Task, value); }
        }

        public string TaskName
        {
            get { return this.GetStringValue(ElementStringValues.TaskName); }
            set { this.SetStringValue(ElementStringValues.TaskName, value); }
        }

        public long KeyState
        {
            get { return this.GetNumberValue(ElementNumberValues.KeyState, 0); }
            // A missing element reads as 0 through the fallback overload.
            set { this.SetNumberValue(ElementNumberValues.KeyState, value); }
        }

        public long? LogCount
        {
            get { return this.GetNumberValue(ElementNumberValues.LogCount); }
            set { this.SetNumberValue(ElementNumberValues.LogCount, value); }
        }

        public uint? Minutes
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.Minutes);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.Minutes, value); }
        }

        public uint? DisarmedAlarms
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.NumberOfDisarmedAlarms);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.NumberOfDisarmedAlarms, value); }
        }

        public uint? WebserverPort
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.WebServerPort);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.WebServerPort, value); }
        }

        public LiveDataTypes.LDBaseType OriginalObject { get; set; }

        public LiveDataTypes.LDBaseType UpdatedObject { get; set; }

        public ElementListContainer Elements
        {
            get
            {
                // Constructors already create a container, but deserialization does not run
                // constructors. This lazy creation covers an entry that arrived without
                // m_Elements.
                if (this.m_Elements == null)
                {
                    // create and init a new container
                    this.m_Elements = new ElementListContainer();
                }
                return this.m_Elements;
            }
        }

        public uint? PreviousSecurityLevel
        {
            get
            {
                long? val = this.GetNumberValue(ElementNumberValues.PreviousSecurityLevel);
                return val.HasValue ? (uint?)val.Value : null;
            }
            set { this.SetNumberValue(ElementNumberValues.PreviousSecurityLevel, value); }
        }

        public bool ContainsAnyElements
        { get { return this.Elements.Elements.Count > 0; } }

        public bool LicenseIsDemo
        {
            // A missing element reads as false via the fallback overload.
            get { return this.GetBoolValue(ElementBoolValues.LicenseIsDemo, false); }
            set { this.SetBoolValue(ElementBoolValues.LicenseIsDemo, value); }
        }

        public long? SecurityLevelTimeTableOid
        {
            get { return this.GetOidValue(ElementOidValues.SecurityLevelTimeTable); }
            set { this.SetOidValue(ElementOidValues.SecurityLevelTimeTable, value); }
        }

        public Guid? SecurityLevelTimeTableGuid
        {
            get { return this.GetGuidValue(ElementGuidValues.SecurityLevelTimeTable); }
            set { this.SetGuidValue(ElementGuidValues.SecurityLevelTimeTable, value, UniLockObjectType.SikkerhedsniveauTidstabel); }
        }

        /// <summary>
        /// Sets the session information, this setter will place its values
        /// in a unknown operator, group.
        /// </summary>
        public dbSessionInfo Session
        {
            set
            {
                // Write-only. With a null session, zero oids and empty strings are stored as real
                // elements, because 0 and "" are non-null; the fields are not cleared.
                if (value != null)
                {
                    this.OperatorOid = value.OperatorOID;
                    this.OperatorName = value.OperatorName;
                    this.OperatorGroupOid = value.OperatorGroupOID;
                    this.OperatorGroupName = value.OperatorGroupName;
                    this.ComputerName = value.ComputerName;
                }
                else
                {
                    this.OperatorOid = 0;
                    this.OperatorName = "";
                    this.OperatorGroupOid = 0;
                    this.OperatorGroupName = "";
                    this.ComputerName = "";
                }
            }
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public dbLogEntry()
            : base()
        {
            // Setting PcDateTime through its property also records it in m_ColumnNameObjects.
            // AlarmType starts at NotAlarm, so IsAlarm is false until someone changes it.
            TypeName = "Logning";
            this.PcDateTime = System.DateTime.Now;
            this.ObjectType = UniLockObjectType.LogEntry;
            this.m_Elements = new ElementListContainer();
            this.AlarmType = AlarmTypes.NotAlarm;
        }

        public dbLogEntry(PollingLogNumber logNumber)
            : this()
        {
            // this() runs first, so the timestamp, the container and the alarm default exist
            // before the log number is written and mirrored.
            this.LogNumber = logNumber;
        }

        public dbLogEntry(PollingLogNumber logNumber, dbSessionInfo sessionInfo)
            : this(logNumber)
        {
            // The session is applied after the log number. A null sessionInfo leaves zero and
            // empty operator and computer values in the element list.
            this.Session = sessionInfo;
        }

        public dbLogEntry(PollingLogNumber logNumber, dbSessionInfo sessionInfo, UniLockObjectType objectType, long objectOID, string objectName)
            : this(logNumber, sessionInfo)
        {
            // The enum is cast to uint and then widened to the long? the number setter stores, so
            // it reads back through OperatorLogObjectType as a number.
            this.OperatorLogObjectType = (uint)objectType;
            this.ObjectOID = objectOID;
            this.ObjectName = objectName;
        }

        public dbLogEntry(dbOperatorAction operatorAction, dbSessionInfo sessionInfo, string objectName)
            : this(operatorAction.Action, sessionInfo)
        {
            // operatorAction.Action has already been used as the log number by the chained
            // constructor. Its object type, oid and name are recorded here the same way as in the
            // constructor above.
            this.OperatorLogObjectType = (uint)operatorAction.ObjectType;
            this.ObjectOID = operatorAction.ObjectOID;
            this.ObjectName = objectName;

            if (operatorAction.ObjectGuid != Guid.Empty)
            {
                this.SetGuidValue(ElementGuidValues.AffectedObject, operatorAction.ObjectGuid, operatorAction.ObjectType);                
            }
        }

        protected dbLogEntry(dbLogEntry source)
            : this()
        {
            // Refer to the copy constructor that would also take care of the logEntryLog
            this.m_Elements = new ElementListContainer(source.m_Elements);

            // this() runs before this body, so a fresh timestamp and container are created and
            // then replaced. The element container is copied before the property assignments, and
            // each element-backed assignment that follows removes and re-adds a value the copy
            // already holds.
            this.Oid = source.Oid;
            // Assigning through the property also writes the copied time into this instance's
            // m_ColumnNameObjects.
            this.PcDateTime = source.PcDateTime;
            this.AlarmType = source.AlarmType;

            this.SaveLog = source.SaveLog;
            this.LogNumber = source.LogNumber;
            this.ControlPointDateTime = source.ControlPointDateTime;
            this.SecurityLevel = source.SecurityLevel;

            this.OperatorDisarmOID = source.OperatorDisarmOID;
            this.OperatorDisarmName = source.OperatorDisarmName;
            this.OperatorDisarmTime = source.OperatorDisarmTime;

            // These fields are not data members, so copying them here is the only way they reach
            // the new instance.
            this.IsFirstExpandedLog = source.IsFirstExpandedLog;
            this.IsExpandedlogSuccessor = source.IsExpandedlogSuccessor;
            this.ExpandedLogExpectedNibbles = source.ExpandedLogExpectedNibbles;
            this.OriginalLog = source.OriginalLog;
            this.AlarmType = source.AlarmType;
        }

        public static string GetColumnName(ColumnType column)
        {
            // A value outside the three cases, such as (ColumnType)7, falls through the switch and
            // returns the empty string.
            string name = string.Empty;

            switch (column)
            {
                case ColumnType.ID:
                    name = "ID"; break;
                case ColumnType.PCDateTime:
                    name = "PCDateTime"; break;
                case ColumnType.LogNumber:
                    name = "LogNumber"; break;
            }

            return name;
        }

        public IEnumerable<ILogEntryElement> GetElementListFromType(Type elementType)
        {
            // Compares the exact runtime type, so elements of a subclass of elementType are not
            // returned. The query is deferred and reads the list when it is enumerated, not when
            // it is called.
            return this.Elements.Elements.Where(x => x.GetType() == elementType);
        }

        #region OidElement Accessors
        public long GetOidValue(ElementOidValues elementType, long notFoundValue)
        {
            // Fallback overload: wraps the nullable lookup and replaces a missing value with
            // notFoundValue. The number, string, datetime, bool and guid regions follow the same
            // shape.
            var val = GetOidValue(elementType);
            return val.HasValue ? val.Value : notFoundValue;
        }

        public long? GetOidValue(ElementOidValues oidElementValue)
        {
            long val;
            // Goes to the container directly. The two-argument string, datetime, bool and guid
            // overloads go through the private TryGet wrappers instead, which reach the same
            // container methods.
            if (this.Elements.TryGetElementOid(oidElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetOidValue(ElementOidValues oidElementValue, long? value)
        {
            // Cleanup first
            this.Elements.RemoveElementOid(oidElementValue);

            // Removing before adding stops a repeated set from leaving the old value beside the
            // new one, and passing null simply clears the entry.
            if (value.HasValue)
            {
                this.AddElement(new LogEntryElementOid(new LogElementTypeOid(oidElementValue), value.Value));
            }
        } 
        #endregion

        #region NumberElement Accessors
        public long GetNumberValue(ElementNumberValues elementType, long notFoundValue)
        {
            // Every number-backed property funnels through here. uint, ushort and byte values
            // widen to long on the way in and are narrowed again by the individual getters.
            var val = GetNumberValue(elementType);
            return val.HasValue ? val.Value : notFoundValue;
        }

        public long? GetNumberValue(ElementNumberValues numberElementValue)
        {
            long val;
            if (this.Elements.TryGetElementNumber(numberElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetNumberValue(ElementNumberValues numberElementValue, long? value)
        {
            // Cleanup first
            this.Elements.RemoveElementNumber(numberElementValue);

            // Same remove-then-add rule as the oid setter: a null value leaves the number cleared.
            if (value.HasValue)
            {
                this.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(numberElementValue), value.Value));
            }
        }
        #endregion

        #region StringElement Accessors
        public string GetStringValue(ElementStringValues elementType, string notFoundValue)
        {
            string val;
            // Uses the private wrapper; the effect matches the one-argument overload except that a
            // miss returns notFoundValue instead of null.
            if (!this.TryGetElementString(elementType, out val))
            {
                return notFoundValue;
            }
            return val;
        }

        public string GetStringValue(ElementStringValues stringElementValue)
        {
            string val;
            if (this.Elements.TryGetElementString(stringElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetStringValue(ElementStringValues stringElementValue, string value)
        {
            // Cleanup first
            this.Elements.RemoveElementString(stringElementValue);

            // Only null clears the entry. An empty string is stored as an element and reads back
            // as "", not as the fallback.
            if (value != null)
            {
                this.AddElement(new LogEntryElementString(new LogElementTypeString(stringElementValue), value));
            }
        }
        #endregion

        #region DatetimeElement Accessors
        public DateTime GetDatetimeValue(ElementDatetimeValues elementType, DateTime notFoundValue)
        {
            DateTime val;
            // A missing datetime returns the caller's fallback; no overload in this class supplies
            // one of its own.
            if (!this.TryGetElementDatetime(elementType, out val))
            {
                return notFoundValue;
            }
            return val;
        }

        public DateTime? GetDatetimeValue(ElementDatetimeValues datetimeElementValue)
        {
            DateTime val;
            if (this.Elements.TryGetElementDatetime(datetimeElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetDatetimeValue(ElementDatetimeValues datetimeElementValue, DateTime? value)
        {
            // Cleanup first
            this.Elements.RemoveElementDatetime(datetimeElementValue);

            // Clearing first means ControlPointDateTime = null removes the element entirely rather
            // than storing an empty date.
            if (value.HasValue)
            {
                this.AddElement(new LogEntryElementDatetime(new LogElementTypeDatetime(datetimeElementValue), value.Value));
            }
        }
        #endregion

        #region BoolElement Accessors
        public bool GetBoolValue(ElementBoolValues elementType, bool notFoundValue)
        {
            bool val;
            // Used by IsOutReader-style reads that need a plain bool; LicenseIsDemo passes false
            // here.
            if (!this.TryGetElementBool(elementType, out val))
            {
                return notFoundValue;
            }
            return val;
        }

        public bool? GetBoolValue(ElementBoolValues boolElementValue)
        {
            bool val;
            if (this.Elements.TryGetElementBool(boolElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetBoolValue(ElementBoolValues boolElementValue, bool? value)
        {
            // Cleanup first
            this.Elements.RemoveElementBool(boolElementValue);

            if (value.HasValue)
            {
                // The stored bool is wrapped with its LogElementTypeBool key so the container can
                // find and remove it by ElementBoolValues later.
                this.AddElement(new LogEntryElementBool(new LogElementTypeBool(boolElementValue), value.Value));
            }
        }

        #endregion

        #region GuidElement Accessors

        public Guid GetGuidValue(ElementGuidValues elementType, Guid notFoundValue)
        {
            Guid val;
            // Returns notFoundValue when no element for this guid key exists.
            if (!this.TryGetElementGuid(elementType, out val))
            {
                return notFoundValue;
            }
            return val;
        }

        public Guid? GetGuidValue(ElementGuidValues guidElementValue)
        {
            Guid val;
            if (this.Elements.TryGetElementGuid(guidElementValue, out val))
            {
                return val;
            }
            return null;
        }

        public void SetGuidValue(ElementGuidValues guidElementValue, Guid? value, UniLockObjectType objectType)
        {
            // Cleanup first
            this.Elements.RemoveElementGuid(guidElementValue);

            if (value.HasValue)
            {
                // The objectType travels with the guid into the element, so each typed guid
                // property supplies its own UniLockObjectType.
                this.AddElement(new LogEntryElementGuid(new LogElementTypeGuid(guidElementValue), value.Value, objectType));
            }
        } 
        #endregion

        #region AddElements
        /// <summary>
        /// Adds the group information to the log element
        /// </summary>
        /// <param name="group">The group to add.</param>
        public void AddPersonGroup(dbPersonGruppe group)
        {
            // Records only the group name and oid; PersonGroupGuid is left as it was.
            this.PersonGroupName = group.ObjectName;
            this.PersonGroupOid = group.OID;
        }

        public void AddPersonGroup(PersonGroupMembership personGroupMembership)
        {
            // Same two values as the dbPersonGruppe overload, taken from a membership record.
            this.PersonGroupName = personGroupMembership.GroupName;
            this.PersonGroupOid = personGroupMembership.GroupOid;
        }

        /// <summary>
        /// Adds the person information to the log element
        /// </summary>
        /// <param name="person">The person element to add</param>
        public void AddPerson(LiveDataTypes.Person.LDPerson person)
        {
            // PersonOid is a non-nullable long, so an oid element is always written, even when
            // person.OID is 0.
            this.PersonName = person.Name;
            this.PersonOid = person.OID;
        }

        /// <summary>
        /// Adds the controlpoint information to the log element
        /// </summary>
        /// <param name="controlPoint">The controlpoint to add.</param>
        public void AddControlPoint(LiveDataTypes.ControlPoint.LDControlPoint controlPoint)
        {
            this.ControlPointOid = controlPoint.OID;
            // LID is narrowed to uint before storing; the name and oid go in as given.
            this.ControlPointLid = (uint)controlPoint.LID;
            this.ControlPointName = controlPoint.Name;
        }

        /// <summary>
        /// Adds generic information to the logEntryElement.
        /// OID, GUID, and name.
        /// </summary>
        /// <param name="oid">The oid to add</param>
        /// <param name="guid">The guid to add</param>
        /// <param name="name">The name to add</param>
        /// <param name="objectType">Optional objecttype, when defaults to None. The objectType will then be calculated.</param>
        public void AddAffectedObject(long oid, Guid guid, string name, UniLockObjectType objectType = UniLockObjectType.None)
        {
            // With the default None, the type is derived from the oid itself through
            // UniLockOID.GetTypeFromOID, so callers can pass just an oid.
            if (objectType == UniLockObjectType.None)
            {
                objectType = UniLockOID.GetTypeFromOID(oid);
            }

            this.ObjectOID = oid;
            this.ObjectName = name;
            // The enum is cast to int and widened to long? for storage, matching how the
            // constructors fill the same value.
            this.OperatorLogObjectType = (int)objectType;
            // The Guid argument converts to a non-null Guid?, so a guid element is written on
            // every call, tagged with the resolved object type.
            this.SetGuidValue(ElementGuidValues.AffectedObject, guid, objectType);
        }

        public void AddGateway(LiveDataTypes.Locality.ILocality gateway)
        {
            // Both AddGateway overloads fill only the locality name and oid; LocalityGuid is
            // untouched.
            this.LocalityName = gateway.Name;
            this.LocalityOid = gateway.OID;
        }

        public void AddGateway(PLLocality gateway)
        {
            this.LocalityName = gateway.Name;
            this.LocalityOid = gateway.OID;
        }
        #endregion

        /// <summary>
        /// Formats the string representing the change of SecurityLevel
        /// </summary>
        /// <returns></returns>
        public string GetSecurityLevelString()
        {
            // SecurityLevel is a byte, so the ">= 0" part always holds once a value exists and the
            // test amounts to HasValue. Without a level the result is the empty string.
            if (this.SecurityLevel.HasValue && this.SecurityLevel >= 0)
            {
                string prevString = string.Empty;
                // The previous level becomes a prefix only when present; for example previous 3
                // and current 5 give the hex text of 3, then " -> ", then the hex text of 5.
                if (PreviousSecurityLevel.HasValue && PreviousSecurityLevel >= 0)
                    prevString = ConvertUtil.ConvertToHexString(PreviousSecurityLevel.Value) + " -> ";

                return prevString + ConvertUtil.ConvertToHexString(this.SecurityLevel.Value);
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the correct value of a null or not value.
        /// </summary>
        /// <param name="intValue">The integer value to write.</param>
        /// <returns>The safe integer value.</returns>
        public long GetSafeValue(long? intValue)
        {
            // A missing number becomes 0, so output code can write the value without a null check.
            if (intValue.HasValue)
            {
                return intValue.Value;
            }

            return 0;
        }

        /// <summary>
        /// Writes the correct value of a null or not value.
        /// </summary>
        /// <param name="value">The string value to write.</param>
        /// <returns>The safe string value.</returns>
        public string GetSafeValue(string value)
        {
            // Null and empty both come back as string.Empty, so callers never receive null from
            // this overload.
            if (String.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return value;
        }

        public override string ToString()
        {
            // The display text comes entirely from LogEntryFormatter, so changing the formatter
            // changes what ToString and logs show.
            return LogEntryFormatter.LogTextFromLog(this);
        }

        public void AddElements(LogSearchElement element)
        {
            // The six calls are independent: a search row can carry at most one value of each
            // kind, and each kind that is defined and not None replaces the matching element on
            // this entry.
            this.AddOidElement(element);
            this.AddNumberElement(element);
            this.AddStringElement(element);
            this.AddDatetimeElement(element);
            this.AddBoolElement(element);
            this.AddGuidElement(element);
        }

        public void AddSecurityLevelTimeTable(SecurityTimetable securitylevelTimetable)
        {
            // Sets name, guid and oid together so all three timetable values describe the same
            // SecurityTimetable.
            this.SecurityLevelTimeTableName = securitylevelTimetable.ObjectName;
            this.SecurityLevelTimeTableGuid = securitylevelTimetable.Guid;
            this.SecurityLevelTimeTableOid = securitylevelTimetable.OID;
        }

        protected string UnknownLogTypeText(bool skipAssert = false)
        {
            // The warning is written only when skipAssert is false and a tracer exists. Building
            // it reads Logtype, which runs LogEntryFormatter again on this entry.
            if (!skipAssert && SyvotoTrace.Tracer != null)
            {
                SyvotoTrace.Tracer.TraceWarning("DataContract.DAO::UnknownLogTypeText - UnknownLogTypeText for lognumber {0} in LogType {1}", LogNumber.ToString(), Logtype.ToString());
            }
            // The same fixed text is returned whether or not a warning was traced.
            return "Ukendt log-type";
        }

        protected string UndefinedLogTypeText()
        {
            return "Udefineret";
        }

        #region Log search methods

        private void AddElement(ILogEntryElement element)
        {
            // All private wrappers go through the Elements property, so they also trigger lazy
            // creation of the container.
            this.Elements.AddElement(element);
        }

        private bool TryGetElementOid(ElementOidValues elementType, out long value)
        {
            return this.Elements.TryGetElementOid(elementType, out value);
        }

        private bool TryGetElementNumber(ElementNumberValues elementType, out long value)
        {
            return this.Elements.TryGetElementNumber(elementType, out value);
        }

        private bool TryGetElementString(ElementStringValues elementType, out string value)
        {
            return this.Elements.TryGetElementString(elementType, out value);
        }

        private bool TryGetElementDatetime(ElementDatetimeValues elementType, out DateTime value)
        {
            return this.Elements.TryGetElementDatetime(elementType, out value);
        }

        private bool TryGetElementBool(ElementBoolValues elementType, out bool value)
        {
            return this.Elements.TryGetElementBool(elementType, out value);
        }

        private bool TryGetElementGuid(ElementGuidValues elementType, out Guid value)
        {
            return this.Elements.TryGetElementGuid(elementType, out value);
        }

        /// <summary>
        /// Adds a demo reason description to a demo reason string
        /// If demoReasonUnknown is true the first reason added will replace the "unknown"
        /// </summary>
        /// <param name="demoReasonUnknown"></param>
        /// <param name="demoReasonMessage"></param>
        /// <param name="demoReasonFlag"></param>
        /// <param name="testFlag"></param>
        /// <param name="demoReasonText"></param>
        private void AddDemoReason(ref bool demoReasonUnknown, StringBuilder demoReasonMessage, uint? demoReasonFlag, uint testFlag, string demoReasonText)
        {
            // demoReasonFlag is nullable, so the & is lifted: a null flag gives null, the
            // comparison is false and nothing is appended. For example, flag 6 with testFlag 4
            // gives 4 == 4 and appends; a testFlag of 0 matches any non-null flag.
            if ((demoReasonFlag & testFlag) == (uint)testFlag)
            {
                // The first match only drops the ", " separator and clears demoReasonUnknown; the
                // builder's existing text is not removed. Every later match is preceded by ", ".
                if (demoReasonUnknown)
                    demoReasonUnknown = false;
                else
                    demoReasonMessage.Append(", ");

                demoReasonMessage.Append(demoReasonText);
            }
        }

        private void AddOidElement(LogSearchElement element)
        {
            // Item type numbers that name no member of ElementOidValues are skipped silently, so
            // unknown kinds from a search row add nothing.
            if (Enum.IsDefined(typeof(ElementOidValues), element.OidItemType))
            {
                var enumType = (ElementOidValues)element.OidItemType;

                // None marks a row with no oid value; skipping it keeps a placeholder element out
                // of the list.
                if (enumType != ElementOidValues.None)
                {
                    // Going through SetOidValue means an existing oid of the same kind is
                    // replaced, so when several rows are applied the last one wins.
                    SetOidValue(enumType, element.OidValue);
                }
            }
        }

        private void AddNumberElement(LogSearchElement element)
        {
            if (Enum.IsDefined(typeof(ElementNumberValues), element.NumberItemType))
            {
                var enumType = (ElementNumberValues)element.NumberItemType;

                if (enumType != ElementNumberValues.None)
                {
                    // Same rule for numbers: a defined, non-None kind replaces any stored value of
                    // that kind.
                    SetNumberValue(enumType, element.NumberValue);
                }
            }
        }

        private void AddStringElement(LogSearchElement element)
        {
            if (Enum.IsDefined(typeof(ElementStringValues), element.StringItemType))
            {
                var enumType = (ElementStringValues)element.StringItemType;

                if (enumType != ElementStringValues.None)
                {
                    // A null StringValue would clear the element, because SetStringValue adds only
                    // non-null text.
                    SetStringValue(enumType, element.StringValue);
                }
            }
        }

        private void AddDatetimeElement(LogSearchElement element)
        {
            if (Enum.IsDefined(typeof(ElementDatetimeValues), element.DateTimeItemType))
            {
                var enumType = (ElementDatetimeValues)element.DateTimeItemType;

                if (enumType != ElementDatetimeValues.None)
                {
                    // Stored through SetDatetimeValue, so the remove-then-add rule applies as it
                    // does for the other kinds.
                    SetDatetimeValue(enumType, element.DateTimeValue);
                }
            }
        }

        private void AddBoolElement(LogSearchElement element)
        {
            if (Enum.IsDefined(typeof(ElementBoolValues), element.BoolItemType))
            {
                var enumType = (ElementBoolValues)element.BoolItemType;

                if (enumType != ElementBoolValues.None)
                {
                    // The bool value goes through SetBoolValue, which removes any earlier value of
                    // that kind first.
                    SetBoolValue(enumType, element.BoolValue);
                }
            }
        }

        private void AddGuidElement(LogSearchElement element)
        {
            if (Enum.IsDefined(typeof(ElementGuidValues), element.GuidItemType))
            {
                var enumType = (ElementGuidValues)element.GuidItemType;

                if (enumType != ElementGuidValues.None)
                {
                    // Only GuidItemType is checked with Enum.IsDefined; GuidObjectType is cast to
                    // UniLockObjectType as it stands and stored with the guid.
                    SetGuidValue(enumType, element.GuidValue, (UniLockObjectType)element.GuidObjectType);
                }
            }
        }

        #endregion
    }
}
