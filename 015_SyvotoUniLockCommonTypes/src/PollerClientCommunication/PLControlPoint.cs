/*
 * Keeps the client-side state of one polled control point and turns raw poller data into display
 * values. Setup data comes from a stored LDControlPoint through the constructor or Fill. Live data
 * arrives through OnPollingResult, OnIOEvent and OnDASCheckResult, and each of these ends with
 * NotifyUpdated. Init_exe creates eight input and eight output IOPorts, and their High/Low states
 * decide the door and lock texts and colours. A DataDirty report from SecurityLevelTable only sets
 * a flag, which is raised as DataDirty after the next polling result. DASMessage unpacks a status
 * int into a code and a 16-bit argument and formats them as text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.Properties;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Serialized as a data contract, so only DataMember members are carried. The dirty flag, the
    /// raw security level, the DataDirty event and the computed string properties get default
    /// values on a deserialized copy.
    /// </summary>
    [DataContract(Namespace = "http://lockvendor.example/datacontracts/2010/02/03")]
    public class PLControlPoint : PLPollerObject
#region IPLControlpoint Members

        , IPLControlpoint

#endregion

    {
        #region Private and internal Members

        /// <summary>
        /// OnDataDirty sets this and CheckDataDirty clears it. Several reports between two polling
        /// results therefore give a single DataDirty event.
        /// </summary>
        private bool m_FlagDataDirty;

        #region Serialized Members

        /// <summary>
        /// Set from m_SurveillanceEnabled in Fill_exe and read by UpdateDoorStatus, which shows the
        /// no-surveillance text while it is false.
        /// </summary>
        [DataMember]
        private bool m_SurveillanceEnabled;
        /// <summary>
        /// The counters below are kept as uint. The public string properties with matching names
        /// format them through FormatNumber.
        /// </summary>
        [DataMember]
        private uint m_LogCountMax;
        [DataMember]
        private uint m_LogCount;
        [DataMember]
        private uint m_DoorOpenTime;
        [DataMember]
        private uint m_KeyCount;
        [DataMember]
        private uint m_KeyCountMax;

        /// <summary>
        /// Not a DataMember, so a deserialized copy holds 0. Each polling result sets it next to
        /// its formatted text in CurrentSecurityLevel.
        /// </summary>
        private byte m_CurrentSecurityLevelRaw;
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Used by Clone. Init_exe first creates new port lists, checksums and a
        /// SecurityLevelTable, so that CopyFrom_exe fills objects owned by this instance and not by
        /// the original.
        /// </summary>
        protected PLControlPoint(PLControlPoint orig)
            : base(orig)
        {
            Init_exe();
            CopyFrom_exe(orig);
        }

        /// <summary>
        /// Init_exe leaves unknown ports, checksums of -1 and a NotAvailable DAS status.
        /// DASPortSettings stays null until it is assigned.
        /// </summary>
        public PLControlPoint( Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingMethod pollingType, long oid, string name )
            : base( pollingType, oid, name )
        {
            Init_exe();
        }

        public PLControlPoint( LDControlPoint source, long localityOID, Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingMethod pollingType,
            List<SecurityTimetable> securityLevels )
            : this( pollingType, source.OID, source.Name )
        {
            Init_exe();

            // Fill_exe replaces port slots by index, so it needs the eight ports that Init_exe has
            // just created.
            Fill_exe( source, securityLevels, localityOID );

            // Seeds the online status from the stored source before any poll. The remaining
            // arguments are passed as 0.
            OnUpdateStatus( new Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ObjectOnlineStatus(source.OID, source.OnlineStatus,
                                                                          source.PollingAktiv, 0, source.LocalityOID, 0) );
        }

        #endregion

        #region Public Member Functions

        #region IPLControlpoint Members

        /// <summary>
        /// Raised with this OID by CheckDataDirty. It is not serialized; CopyEventsFrom copies its
        /// handlers and RemoveAllSubscribers drops them.
        /// </summary>
        public event Action<long> DataDirty;

        [DataMember ]
        public long LocalityOID
        {
            get; protected set;
        }


        [DataMember]
        public ushort IdNumber
        {
            get; set;
        }

        [DataMember ]
        public string SearchName
        {
            get; set;
        }

        [DataMember ]
        public DateTime LastUpdateControlPointCheck
        {
            get; set;
        }

        [DataMember]
        public SecurityLevelTimetableInfo SecurityLevelTable
        {
            get; private set;
        }

        [DataMember]
        public string SecLevelDefault
        {
            get; private set;
        }

        [DataMember]
        public string PinCodeKeypadPresent
        {
            get; private set;
        }

        [DataMember]
        public string CommonPinCode
        {
            get; private set;
        }

        [DataMember]
        public ULSoftwareVersion Software
        {
            get; private set;
        }

        [DataMember ]
        public DateTime ControlPointLocalTime
        {
            get; private set;
        }

        [DataMember]
        public string CurrentSecurityLevel
        {
            get; private set;
        }

        [DataMember]
        public DASMessage DASStatus
        {
            get; private set;
        }

        /// <summary>
        /// Text comes from DASMessage.ToString, which chooses a template by status code and fills
        /// in the formatted argument.
        /// </summary>
        public string DASStatusText
        {
            get
            {
                return this.DASStatus.ToString();
            }
        }

        [DataMember ]
        public PLChecksum ChecksumKeyTable
        {
            get; private set;
        }

        [DataMember ]
        public PLChecksum ChecksumTimeNSpecCalendar
        {
            get; private set;
        }

        [DataMember ]
        public bool TimetableExceptionsSupportIssue
        {
            get; private set;
        }

        [DataMember ]
        public PLChecksum ChecksumSecLevelTimetable
        {
            get; private set;
        }

        [DataMember ]
        public bool SecurityLevelTimetableExceptionsSupportIssue
        {
            get; private set;
        }

        [DataMember ]
        public PLChecksum ChecksumOperationsStatus
        {
            get; private set;
        }

        [DataMember ]
        public DateTime LastUpdateIOPorts
        {
            get; private set;
        }

        [DataMember()]
        public List<IOPort> InputPorts
        {
            get; private set;
        }

        [DataMember()]
        public List<IOPort> OutputPorts
        {
            get; private set;
        }

        [DataMember ]
        public DASPortStatus DASPortSettings
        {
            get; set;
        }

        [DataMember ]
        public bool IsRamModuleInstalled
        {
            get;
            private set;
        }


        [DataMember]
        public bool IsRamModuleFound
        {
            get;
            private set;
        }

        /// <summary>
        /// Gives four uppercase hex digits with leading zeros; for example, IdNumber 255 becomes
        /// "00FF".
        /// </summary>
        public string IdNumberHexString
        {
            get
            {
                return string.Format( "{0:X4}", this.IdNumber );
            }
        }

        public string LogCountMax
        {
            get
            {
                return FormatNumber( this.m_LogCountMax, 0 );
            }
        }

        public string LogCount
        {
            get
            {
                return FormatNumber( this.m_LogCount, 0 );
            }
        }

        public string DoorOpenTime
        {
            get
            {
                return FormatNumber( this.m_DoorOpenTime, 0 );
            }
        }

        public string KeyCount
        {
            get
            {
                return FormatNumber( this.m_KeyCount, 0 );
            }
        }

        public string KeyCountMax
        {
            get
            {
                return FormatNumber( this.m_KeyCountMax, 0 );
            }
        }

        /// <summary>
        /// For a Local DAS, LocalDASOID must equal this OID cast to ulong. For a DASGroup, either
        /// the input or the output control point OID may match. Any other type gives false.
        /// DASPortSettings must be assigned first, because Init_exe sets it to null.
        /// </summary>
        public bool IsDASUpdateControlPoint
        {
            get
            {
                if( this.DASPortSettings.Type == Syvoto.UniLock.Common.Types.DataContracts.Enums.DASType.Local )
                {
                    return this.DASPortSettings.LocalDASOID == (ulong)this.OID;
                }
                else if( this.DASPortSettings.Type == Syvoto.UniLock.Common.Types.DataContracts.Enums.DASType.DASGroup )
                {
                    return this.DASPortSettings.ControlPointOIDInput == this.OID
                            || this.DASPortSettings.ControlPointOIDOutput == this.OID;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// AlarmInput is a port number counted from 1, so AlarmInput 3 reads InputPorts[2]. A value
        /// of 0 or above 8 falls outside the eight-entry list.
        /// </summary>
        public IOPort AlarmInputPort
        {
            get
            {
                return this.InputPorts[this.DASPortSettings.AlarmInput - 1];
            }
        }

        /// <summary>
        /// DASOutput is also counted from 1; for example, DASOutput 1 reads OutputPorts[0].
        /// </summary>
        public IOPort DASOutputPort
        {
            get
            {
                return this.OutputPorts[this.DASPortSettings.DASOutput - 1];
            }
        }

        /// <summary>
        /// Set together with DoorStatusColor by UpdateDoorStatus, based on input 2 and output 4.
        /// </summary>
        [DataMember ]
        public string DoorStatusText
        {
            get; private set;
        }


        [DataMember]
        public Color DoorStatusColor
        {
            get; private set;
        }

        /// <summary>
        /// Set together with DoorLockedStatusColor by UpdateDoorLockedStatus, based on output 1.
        /// </summary>
        [DataMember ]
        public string DoorLockedStatusText
        {
            get; private set;
        }


        [DataMember]
        public Color DoorLockedStatusColor
        {
            get; private set;
        }

        public override DetailWindowType ObjectType
        {
            get
            {
                return DetailWindowType.Controlpoint;
            }
        }

        /// <summary>
        /// The numbered port properties read fixed indexes counted from 0. The lists hold eight
        /// ports in port order, built by Init_exe, replaced slot by slot in Fill_exe and rebuilt by
        /// CopyFrom_exe.
        /// </summary>
        public IOPort InputPort1
        {
            get
            {
                return this.InputPorts[0];
            }
        }

        /// <summary>
        /// Input 2 and output 4 together decide the door status in UpdateDoorStatus.
        /// </summary>
        public IOPort InputPort2
        {
            get
            {
                return this.InputPorts[1];
            }
        }

        public IOPort InputPort3
        {
            get
            {
                return this.InputPorts[2];
            }
        }

        public IOPort InputPort4
        {
            get
            {
                return this.InputPorts[3];
            }
        }

        public IOPort InputPort5
        {
            get
            {
                return this.InputPorts[4];
            }
        }

        public IOPort InputPort6
        {
            get
            {
                return this.InputPorts[5];
            }
        }

        public IOPort InputPort7
        {
            get
            {
                return this.InputPorts[6];
            }
        }

        public IOPort InputPort8
        {
            get
            {
                return this.InputPorts[7];
            }
        }

        /// <summary>
        /// Output 1 drives the locked text, and IsDoorLocked treats Low as locked.
        /// </summary>
        public IOPort OutputPort1
        {
            get
            {
                return this.OutputPorts[0];
            }
        }

        public IOPort OutputPort2
        {
            get
            {
                return this.OutputPorts[1];
            }
        }

        public IOPort OutputPort3
        {
            get
            {
                return this.OutputPorts[2];
            }
        }

        /// <summary>
        /// Read by UpdateDoorStatus together with input 2.
        /// </summary>
        public IOPort OutputPort4
        {
            get
            {
                return this.OutputPorts[3];
            }
        }

        public IOPort OutputPort5
        {
            get
            {
                return this.OutputPorts[4];
            }
        }

        public IOPort OutputPort6
        {
            get
            {
                return this.OutputPorts[5];
            }
        }

        public IOPort OutputPort7
        {
            get
            {
                return this.OutputPorts[6];
            }
        }

        public IOPort OutputPort8
        {
            get
            {
                return this.OutputPorts[7];
            }
        }

        /// <summary>
        /// Holds the security level byte from the last polling result. CurrentSecurityLevel holds
        /// the same value as dotted hex text.
        /// </summary>
        public byte CurrentSecurityLevelRaw
        {
            get
            {
                return this.m_CurrentSecurityLevelRaw;
            }
            set
            {
                m_CurrentSecurityLevelRaw = value;
            }
        }

        /// <summary>
        /// Order matters: base.Fill runs first, then Fill_exe, and NotifyUpdated comes last so
        /// listeners see the complete new state.
        /// </summary>
        public void Fill( LDControlPoint source, List<SecurityTimetable> securityLevels, long localityOID )
        {
            base.Fill( source );
            Fill_exe( source, securityLevels, localityOID );

            NotifyUpdated();
        }

        /// <summary>
        /// Only the name is refreshed. The OID already held by SecurityLevelTable is looked up in
        /// the given list, and a null list or an unknown OID gives the literal "Ingen". Fill_exe
        /// also calls this before it fills the ports.
        /// </summary>
        public void OnUpdateSpecialTables( List<SecurityTimetable> securityLevels )
        {
            // SecurityLevelTable.OIDTable will be filled in by subscribing to its OIDUpdated event... but
            //  it is a non serialized member anyway. 

            SecurityLevelTable.Name = GetSecLevelTimetableName( securityLevels, SecurityLevelTable.OIDTable );

            NotifyUpdated();
        }

        /// <summary>
        /// The event data must be a ResultDataControlpoint, or the cast throws
        /// InvalidCastException, and a result carrying another OID is ignored. The steps copy
        /// checksums, counters, security levels, DAS state, software, ports and RAM flags, then
        /// call NotifyUpdated and CheckDataDirty.
        /// </summary>
        public override void OnPollingResult( IPollerObjectEventData pollerObjectEventData )
        {
            ResultDataControlpoint resultData = (ResultDataControlpoint)pollerObjectEventData;

            if( this.OID == resultData.OID )
            {
                {
                    this.OID = resultData.OID;
                    this.ParentOID = resultData.ParentOID;

                    // update checksums
                    this.ChecksumKeyTable.ChecksumControlPoint = resultData.ChecksumKeyTableLS10;
                    this.ChecksumKeyTable.ChecksumPC = resultData.ChecksumKeyTablePC;

                    // Init_exe starts both sides of every checksum pair at -1, and polling results
                    // overwrite them here.
                    this.ChecksumOperationsStatus.ChecksumControlPoint = resultData.ChecksumOperationLS10;
                    this.ChecksumOperationsStatus.ChecksumPC = resultData.ChecksumOperationPC;

                    this.ChecksumSecLevelTimetable.ChecksumControlPoint = resultData.ChecksumSecLevelTableLS10;
                    this.ChecksumSecLevelTimetable.ChecksumPC = resultData.ChecksumSecLevelTablePC;
                    this.SecurityLevelTimetableExceptionsSupportIssue = resultData.SecuritylevelTimetableExceptionsSupportIssue;

                    this.ChecksumTimeNSpecCalendar.ChecksumControlPoint = resultData.ChecksumTimeTableAndSpecDayCalendarLS10;
                    this.ChecksumTimeNSpecCalendar.ChecksumPC = resultData.ChecksumTimeTableAndSpecDayCalendarPC;
                    this.TimetableExceptionsSupportIssue = resultData.TimetableExceptionsSupportIssue;

                    // misc values 
                    this.m_LogCountMax = resultData.MaxLogCount;
                    this.m_LogCount = resultData.LogCount;
                    this.m_KeyCount = resultData.KeyCount;
                    this.m_KeyCountMax = resultData.KeyCountMAX;
                    // Both values are stored as text: the pin code as its ToString result and the
                    // keypad flag as the literal "Ja" or "Nej".
                    this.CommonPinCode = resultData.CommonPinCode.ToString();
                    this.PinCodeKeypadPresent = ( resultData.KeyboardAttached ? "Ja" : "Nej" );
                    // The tick values are read as DateTime ticks of 100 ns, so a 0 from the poller
                    // gives DateTime.MinValue.
                    this.ControlPointLocalTime = new DateTime( resultData.ControlPointTimeTicks );
                    this.LastUpdateControlPointCheck = new DateTime( resultData.LastestCheckTicks );
                    this.m_DoorOpenTime = resultData.DoorOpenTime;
                    // FormatSecurityLevel turns 0x12 into "1.2". The raw byte is stored next to
                    // it.
                    this.CurrentSecurityLevel = FormatSecurityLevel( resultData.CurrentSecurityLevel );
                    this.CurrentSecurityLevelRaw = resultData.CurrentSecurityLevel;
                    this.SecLevelDefault = FormatSecurityLevel( resultData.DefaultSecurityLevel );

                    // If SecurityLevelTable raises DataDirty during this call, OnDataDirty sets
                    // the flag that CheckDataDirty reports at the end of this method.
                    this.SecurityLevelTable.SetValues( resultData.SecurityLevelTimetableNumber,
                        resultData.SecurityLevelTimetableOID );

                    // The packed status int updates the existing DASMessage in place through
                    // UpdateMessage.
                    UpdateDASStatus( resultData.DASStatus );

                    this.Software = ULSoftwareVersion.CreateForLS10( resultData.SoftwareNumber,
                        resultData.SoftwareVersion, resultData.SoftwareRevision, resultData.PALVersion );

                    // SoftwareRevision is read as DateTime ticks; firmware revised before
                    // 2005-09-29 gets the NewFunction status, overwriting what UpdateDASStatus set
                    // above. It replaces the DASMessage instance.
                    if( new DateTime( resultData.SoftwareRevision ) < new DateTime( 2005, 9, 29 ) )
                    {
                        this.DASStatus = (int)DASMessage.DASStatusCodes.NewFunction;
                    }

                    // Ports
                    LastUpdateIOPorts = new DateTime( resultData.LastIOPortUpdateTicks );
                    // Both port ranges must be updated before UpdateDoorStatusText, so that the
                    // door texts come from the new port states.
                    UpdatePortRange( resultData.InputPorts, true );
                    UpdatePortRange( resultData.OutputPorts, false );
                    UpdateDoorStatusText();

                    IsRamModuleInstalled = resultData.SetupValues.IsRamModuleInstalled;
                    // The installed flag comes from the setup values. The found flag is derived
                    // from the PAL version by LDControlPoint.
                    IsRamModuleFound = LDControlPoint.IsRamModuleFound( resultData.PALVersion );

                    // NotifyUpdated runs first, so general listeners see the new values before
                    // DataDirty fires.
                    NotifyUpdated();
                    CheckDataDirty();
                }
            }
        }

        /// <summary>
        /// Each byte is a bit mask, and bit i sets port i+1 to High when set and Low when clear.
        /// For example, input 0x05 makes inputs 1 and 3 High and the others Low.
        /// </summary>
        public void OnIOEvent( byte input, byte output )
        {
            UpdatePorts( input, output );
            NotifyUpdated();
        }


        /// <summary>
        /// Updates the existing DASMessage in place from the packed status, then notifies
        /// listeners.
        /// </summary>
        public void OnDASCheckResult( DASStatusCompactCheck dasStatusCheck )
        {
            this.UpdateDASStatus( dasStatusCheck.DasStatus );
            NotifyUpdated();
        }

        /// <summary>
        /// The copy gets its own ports, checksums and DAS message through CopyFrom_exe. DataDirty
        /// handlers are only copied by CopyEventsFrom.
        /// </summary>
        public Object Clone()
        {
            return new PLControlPoint( this );
        }

        /// <summary>
        /// Checks if the door lock output port (output port1) of the control point is closed
        /// </summary>
        /// <param name="strDescription"></param>
        /// <returns></returns>
        public bool IsDoorLocked( out string strDescription )
        {
            // The text is refreshed first, so strDescription matches the port state read by the
            // same call. Output 1 being Unknown, Waiting or High gives false.
            UpdateDoorLockedStatus();
            strDescription = this.DoorLockedStatusText;
            return ( OutputPort1.Status == IOPortStatus.Low );
        }

        /// <summary>
        /// A PLControlPoint source copies its own members first and then the base part. Any other
        /// PLBase copies only the base part, and a null source clears this object.
        /// </summary>
        public override void CopyFrom( PLBase source )
        {
            if( source != null )
            {
                PLControlPoint data = source as PLControlPoint;

                if( data != null )
                {
                    CopyFrom_exe( data );
                }

                base.CopyFrom( source );
            }
            else
            {
                Clear();
            }
        }

        /// <summary>
        /// Assigns the delegate, so this object takes the source's handler list and any handlers it
        /// had are replaced.
        /// </summary>
        public override void CopyEventsFrom( PLBase source )
        {
            if( source != null )
            {
                PLControlPoint data = source as PLControlPoint;

                if( data != null )
                {
                    this.DataDirty = data.DataDirty;
                }

                base.CopyEventsFrom( source );
            }
        }

        /// <summary>
        /// Only the numeric counters are reset here. Ports, checksums, texts and the DAS message
        /// keep their values.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_KeyCount = 0;
            m_KeyCountMax = 0;
            m_LogCountMax = 0;
            m_LogCount = 0;
            m_DoorOpenTime = 0;
        }

        /// <summary>
        /// Also drops the DataDirty handlers, which the base class does not know about.
        /// </summary>
        public override void RemoveAllSubscribers()
        {
            base.RemoveAllSubscribers();
            this.DataDirty = null;
        }

        #endregion

        #endregion

        #region Non Public Member Functions

        /// <summary>
        /// Init_exe rebuilds ports, checksums and the DAS status, then Clear zeroes the counters.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Init_exe();
            Clear();
        }

        #region Private and internal Functions

        /// <summary>
        /// Prints the level as at least two uppercase hex digits with a dot between every pair of
        /// digits; for example, 0x3A becomes "3.A". The loop inserts from right to left so that
        /// earlier positions stay valid; for example, 0x1A2 gives "1A2", then "1A.2", then "1.A.2".
        /// </summary>
        private static string FormatSecurityLevel( uint level )
        {
            String formattedLevel = level.ToString( "X2" );
            for( int i = formattedLevel.Length - 1; i > 0; i-- )
            {
                formattedLevel = formattedLevel.Insert( i, "." );
            }
            return formattedLevel;
        }

        /// <summary>
        /// Copies the setup values from the stored control point. The surveillance flag must be set
        /// before UpdateDoorStatusText, because UpdateDoorStatus reads it.
        /// </summary>
        private void Fill_exe( LDControlPoint source,
            List<SecurityTimetable> securityLevels,
            long localityOID )
        {
            this.Polled = source.PollingAktiv;

            LocalityOID = localityOID;

            IdNumber = source.LID;
            SearchName = source.Name;
            IsRamModuleInstalled = source.IsRamModuleInstalled();
            IsRamModuleFound = source.IsRamModuleFound();
            OnUpdateSpecialTables( securityLevels );

            // Slot i takes the source's port number i+1 with the high and low descriptions from
            // InputSetup[i]. A null port keeps the port created by Init_exe. InputSetup needs an
            // entry for each port the source returns.
            for( int i = 0; i < this.InputPorts.Count; i++ )
            {
                IOPort port = source.GetIOPort( true, (byte)( i + 1 ) );
                if( port != null )
                {
                    port.SetPortDescriptions( source.InputSetup[i].GaarHoejBeskrivelse, source.InputSetup[i].GaarLavBeskrivelse );
                    this.InputPorts[i] = port;
                }
            }

            // Same for the outputs, with descriptions from OutputSetup[i].
            for( int i = 0; i < this.OutputPorts.Count; i++ )
            {
                IOPort port = source.GetIOPort( false, (byte)( i + 1 ) );
                if( port != null )
                {
                    port.SetPortDescriptions( source.OutputSetup[i].BeskrivelseHoej, source.OutputSetup[i].BeskrivelseLav );
                    this.OutputPorts[i] = port;
                }
            }

            m_SurveillanceEnabled = source.KarmkontaktMonteret;

            this.UpdateDoorStatusText();
        }

        /// <summary>
        /// Called after every port change so that both door texts follow the current port states.
        /// </summary>
        private void UpdateDoorStatusText()
        {
            UpdateDoorStatus( m_SurveillanceEnabled );
            UpdateDoorLockedStatus();
        }

        /// <summary>
        /// The null branch builds a new DASMessage from the packed int through the implicit
        /// conversion. Otherwise the message is updated in place, so references already handed out
        /// see the change.
        /// </summary>
        private void UpdateDASStatus( int status )
        {
            // If this.DASStatus is not initialized, something is wrong.
            //  The default value should be "Not available".
            if( this.DASStatus == null )
            {
                this.DASStatus = status;
            }
            else
            {
                this.DASStatus.UpdateMessage( status );
            }
        }

        /// <summary>
        /// Copies every member, but not the DataDirty handlers.
        /// </summary>
        private void CopyFrom_exe( PLControlPoint source )
        {
            this.LocalityOID = source.LocalityOID;
            this.IdNumber = source.IdNumber;
            this.SearchName = source.SearchName;
            this.LastUpdateControlPointCheck = source.LastUpdateControlPointCheck;
            // Copies into the existing table, which keeps the DataDirty subscription that Init_exe
            // made on it.
            this.SecurityLevelTable.CopyFrom( source.SecurityLevelTable );
            this.SecLevelDefault = source.SecLevelDefault;
            this.PinCodeKeypadPresent = source.PinCodeKeypadPresent;
            this.CommonPinCode = source.CommonPinCode;
            this.Software = source.Software;
            this.ControlPointLocalTime = source.ControlPointLocalTime;
            this.CurrentSecurityLevel = source.CurrentSecurityLevel;
            // The cast to the enum and back keeps the int value, so any code, listed or not,
            // survives the copy.
            this.DASStatus = new DASMessage( (DASMessage.DASStatusCodes)source.DASStatus.DASStatus, source.DASStatus.Argument );
            this.ChecksumKeyTable = new PLChecksum( source.ChecksumKeyTable.ChecksumControlPoint, source.ChecksumKeyTable.ChecksumPC );
            this.ChecksumTimeNSpecCalendar = new PLChecksum( source.ChecksumTimeNSpecCalendar.ChecksumControlPoint, source.ChecksumTimeNSpecCalendar.ChecksumPC );
            this.TimetableExceptionsSupportIssue = source.TimetableExceptionsSupportIssue;
            this.ChecksumSecLevelTimetable = new PLChecksum( source.ChecksumSecLevelTimetable.ChecksumControlPoint, source.ChecksumSecLevelTimetable.ChecksumPC );
            this.SecurityLevelTimetableExceptionsSupportIssue = source.SecurityLevelTimetableExceptionsSupportIssue;
            this.ChecksumOperationsStatus = new PLChecksum( source.ChecksumOperationsStatus.ChecksumControlPoint, source.ChecksumOperationsStatus.ChecksumPC );
            this.LastUpdateIOPorts = source.LastUpdateIOPorts;
            this.DASPortSettings = source.DASPortSettings;

            this.m_LogCountMax = source.m_LogCountMax;
            this.m_LogCount = source.m_LogCount;
            this.m_DoorOpenTime = source.m_DoorOpenTime;
            this.m_KeyCount = source.m_KeyCount;
            this.m_KeyCountMax = source.m_KeyCountMax;

            this.IsRamModuleInstalled = source.IsRamModuleInstalled;
            this.IsRamModuleFound = source.IsRamModuleFound;

            // Ports, checksums and the DAS message are copied, so a clone and its original are
            // updated apart. DASPortSettings is shared.
            this.InputPorts.Clear();
            // The lists are cleared first, so they end up with the source's count of ports and not
            // eight plus the source's.
            foreach( IOPort port in source.InputPorts )
            {
                this.InputPorts.Add( port.Clone() );
            }

            this.OutputPorts.Clear();
            foreach( IOPort port in source.OutputPorts )
            {
                OutputPorts.Add( port.Clone() );
            }
        }

        /// <summary>
        /// Must run after SecurityLevelTable is created, which is why Init_exe calls it right after
        /// the table is constructed.
        /// </summary>
        private void SubscribeToEvents()
        {
            this.SecurityLevelTable.DataDirty += OnDataDirty;
        }

        /// <summary>
        /// Expects eight entries in each list; bit 0 maps to port 1. LastUpdateIOPorts takes the PC
        /// clock here, not the control point's time.
        /// </summary>
        private void UpdatePorts( byte input, byte output )
        {
            int inputInt = Convert.ToInt32( input );

            for( int i = 0; i < 8; i++ )
            {
                this.InputPorts[i].Status =
                    ( BitMask.IsBitSet( inputInt, i ) ? IOPortStatus.High : IOPortStatus.Low );

            }

            // The same variable now holds the output byte.
            inputInt = Convert.ToInt32( output );

            for( int i = 0; i < 8; i++ )
            {
                this.OutputPorts[i].Status =
                    ( BitMask.IsBitSet( inputInt, i ) ? IOPortStatus.High : IOPortStatus.Low );
            }

            this.LastUpdateIOPorts = DateTime.Now;
            UpdateDoorStatusText();
        }

        /// <summary>
        /// Surveillance off gives the no-surveillance text. Input 2 Low with output 4 High gives
        /// alert (red), and input 2 Low with output 4 Low gives open (green). Input 2 High with
        /// output 4 Low gives closed. Anything else, including Unknown or Waiting on either port or
        /// both High, gives unknown.
        /// </summary>
        private void UpdateDoorStatus( bool surveillanceEnabled )
        {
            if( !surveillanceEnabled )
            {
                this.DoorStatusText = Resources.DOORSTATUS_NOSURVEILLANCE;
                this.DoorStatusColor = Color.Black;
                return;
            }

            // karmkontakt
            if( InputPort2.Status == IOPortStatus.Low
                // output port
                && OutputPort4.Status == IOPortStatus.High )
            {
                this.DoorStatusText = Resources.DOORSTATUS_ALERT;
                this.DoorStatusColor = Color.Red;
                return;
            }

            // karmkontakt
            if( InputPort2.Status == IOPortStatus.Low
                // output port
                && OutputPort4.Status == IOPortStatus.Low )
            {
                this.DoorStatusText = Resources.DOORSTATUS_OPEN;
                this.DoorStatusColor = Color.Green;
                return;
            }

            // karmkontakt
            if( InputPort2.Status == IOPortStatus.High
                // output port
                && OutputPort4.Status == IOPortStatus.Low )
            {
                this.DoorStatusText = Resources.DOORSTATUS_CLOSED;
                this.DoorStatusColor = Color.Black;
                return;
            }

            this.DoorStatusText = Resources.DOORSTATUS_UNKNOWN;
            this.DoorStatusColor = Color.Black;
        }

        /// <summary>
        /// Values outside the four listed cases leave the previous text and colour unchanged.
        /// </summary>
        private void UpdateDoorLockedStatus()
        {
            switch( OutputPort1.Status )
            {
                case IOPortStatus.Unknown:
                    {
                        this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_UNKNOWN;
                        this.DoorLockedStatusColor = Color.Black;
                        break;
                    }
                case IOPortStatus.Low:
                    {
                        this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_LOCKED;
                        this.DoorLockedStatusColor = Color.Black;
                        break;
                    }
                case IOPortStatus.High:
                    {
                        this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_UNLOCKED;
                        this.DoorLockedStatusColor = Color.Green;
                        break;
                    }
                case IOPortStatus.Waiting:
                    {
                        this.DoorLockedStatusText = Resources.DOOR_LOCKED_STATUS_WAIT;
                        this.DoorLockedStatusColor = Color.Black;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException if two timetables share the OID.
        /// </summary>
        private string GetSecLevelTimetableName( List<SecurityTimetable> securityLevels, long secLevelTimetableOID )
        {
            SecurityTimetable timetable = null;

            if( securityLevels != null )
                timetable = securityLevels.SingleOrDefault( i => i.OID == secLevelTimetableOID );

            if( timetable != null )
                return timetable.ObjectName;
            else
                return "Ingen";
        }

        /// <summary>
        /// Ports are updated by index. Fewer than eight incoming ports leave the remaining ports
        /// unchanged. More than eight throws ArgumentOutOfRangeException after the first eight are
        /// updated, and the catch only traces it so OnPollingResult carries on.
        /// </summary>
        private void UpdatePortRange( IList<ControlPointPort> ports, bool input )
        {
            try
            {
                List<IOPort> targetPorts = input ? this.InputPorts : this.OutputPorts;

                if( targetPorts != null && ports != null )
                {
                    for( int i = 0; i < ports.Count; i++ )
                    {
                        targetPorts[i].Update( ports[i] );
                    }
                }
            }
            catch( Exception ex )
            {
                Trace.TraceError( ex.Message + "\r\n" + ex.StackTrace );
            }
        }

        /// <summary>
        /// Builds every owned object, so every instance starts from the same defaults.
        /// </summary>
        private void Init_exe()
        {
            this.LocalityOID = 0;
            this.InputPorts = new List<IOPort>();
            this.OutputPorts = new List<IOPort>();
            // Both sides start at -1 until a polling result arrives.
            this.ChecksumKeyTable = new PLChecksum( -1, -1 );
            this.ChecksumOperationsStatus = new PLChecksum( -1, -1 );
            this.ChecksumSecLevelTimetable = new PLChecksum( -1, -1 );
            this.SecurityLevelTimetableExceptionsSupportIssue = false;

            this.ChecksumTimeNSpecCalendar = new PLChecksum( -1, -1 ) ;
            this.TimetableExceptionsSupportIssue = false;

            LastUpdateIOPorts = DateTime.MinValue;
            LastUpdateControlPointCheck = DateTime.MinValue;
            // The table receives the base class's DeserializingInProgress flag.
            this.SecurityLevelTable = new SecurityLevelTimetableInfo( this.DeserializingInProgress );

            SubscribeToEvents();

            this.DASPortSettings = null;
            // UpdateDASStatus updates this instance in place, and DASStatusText reads it.
            this.DASStatus = new DASMessage( DASMessage.DASStatusCodes.NotAvailable, 0 );

            // Outputs are created before inputs, numbered 1 to 8 and set to Unknown, so the door
            // status starts as unknown.
            for( int i = 1; i <= 8; ++i )
            {
                OutputPorts.Add( IOPort.CreateOutput( new ControlPointPort()
                {
                    Status = IOPortStatus.Unknown
                }, i ) );
            }

            for( int i = 1; i <= 8; ++i )
            {
                InputPorts.Add( IOPort.CreateInput( new ControlPointPort()
                {
                    Status = IOPortStatus.Unknown
                }, i ) );
            }
        }

        /// <summary>
        /// The OID argument is ignored; only the flag is set.
        /// </summary>
        private void OnDataDirty( long oid )
        {
            this.m_FlagDataDirty = true;
        }

        /// <summary>
        /// The flag is cleared even when there is no subscriber, so an unheard change is not
        /// reported later.
        /// </summary>
        private void CheckDataDirty()
        {
            if( this.m_FlagDataDirty )
            {
                if( this.DataDirty != null )
                {
                    this.DataDirty( this.OID );
                }
                this.m_FlagDataDirty = false;
            }
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Holds a DAS status code and a 16-bit argument and turns them into a display text.
    /// </summary>
    [DataContract( Namespace = "http://lockvendor.example/datacontracts/2010/02/03" )]
    public sealed class DASMessage
    {
        /// <summary>
        /// Maps codes to format templates whose {0} receives FormatArgument. UpdateMessage also
        /// uses key presence to decide whether to take the argument.
        /// </summary>
        public static readonly Dictionary<Int32, string> DASMessages;

        /// <summary>
        /// Nine codes get templates, among them NewFunction (0) and NotAvailable (-1). Codes from
        /// Alarm upward have no template.
        /// </summary>
        static DASMessage()
        {
            DASMessages = new Dictionary<Int32, string>();
            DASMessages.Add( (Int32)DASStatusCodes.Decoupled, "DAS er frakoblet" );
            DASMessages.Add( (Int32)DASStatusCodes.TimeShiftCoupled, "Tidsforskudt tilkobling kl. {0}" );
            DASMessages.Add( (Int32)DASStatusCodes.BuyTimeEnds, "Købetid udløber om {0}" );
            DASMessages.Add( (Int32)DASStatusCodes.PreAlarmEnds, "Prealarm udløber om {0}" );
            DASMessages.Add( (Int32)DASStatusCodes.DelayedCoupling, "Forsinket tilkobling om {0}" );
            DASMessages.Add( (Int32)DASStatusCodes.Coupled, "DAS er tilkoblet" );
            DASMessages.Add( (Int32)DASStatusCodes.NotActive, "DAS er ikke aktiv" );
            DASMessages.Add( (Int32)DASStatusCodes.NewFunction, "Ny funktion i LS10 efter 2005-09-28" );
            DASMessages.Add( (Int32)DASStatusCodes.NotAvailable, "Ingen data" );
        }

        // Ref Hardware manual, register 31H   in Hexadecimal
        public enum DASStatusCodes
        {
            NotAvailable = -1,  // Value taken out of nowhere, -1 = Ukendt
            NewFunction = 0, // kun der af total kompatibilitets hensyn.
            Decoupled = 0x01,
            TimeShiftCoupled = 0xEE,
            BuyTimeEnds = 0x11,
            PreAlarmEnds = 0x21,
            DelayedCoupling = 0x31,
            Coupled = 0x41,
            NotActive = 0xFF,
            // Values that callers use and the list above lacks.
            Alarm = 256,
            AlarmStateinputHigh = 257,
            AlarmstateInputLow = 258,
            Armed = 259,
            Blocked = 260,
            ClientNotConnected = 261,
            Disarmed = 263,
            OffLine = 264,
            OverDasArmed = 265,
            // Other spellings that callers use for the members above.
            NotArmed = Decoupled,
            DASArmedStatus1 = Coupled,
            CoupledTimeShift = TimeShiftCoupled,
            // Values that callers use and the list above lacks.
            DASArmedStatus2 = 266,
            DASArmedStatus3 = 267,
            DASArmedStatus4 = 268,
            DASArmedStatusStatusNotSpec = 269,
            DASArmedStatusUpdateNotPossible = 270,
        };

        /// <summary>
        /// Decodes a packed status. When the decoded code has no template, Argument stays 0.
        /// </summary>
        public DASMessage( int status )
        {
            this.UpdateMessage( status );
        }

        /// <summary>
        /// Stores the code and the argument as given, with no decoding or lookup.
        /// </summary>
        public DASMessage( DASStatusCodes dasStatusCode, UInt32 argument )
        {
            this.DASStatus = (Int32)dasStatusCode;
            this.Argument = argument;
        }

        [DataMember()]
        public Int32 DASStatus
        {
            get;
            private set;
        }

        [DataMember ]
        public UInt32 Argument
        {
            get; private set;
        }

        /// <summary>
        /// Only code 0x41 counts as armed.
        /// </summary>
        public bool IsArmed
        {
            get
            {
                return this.DASStatus == (Int32)DASStatusCodes.Coupled;
            }
        }

        /// <summary>
        /// For example, Status 0x00110E10 gives code 0x11 (BuyTimeEnds). On a little-endian machine
        /// the two lowest bytes give Argument 0x0E10 = 3600. The top byte is ignored. A code
        /// without a template keeps the previous Argument.
        /// </summary>
        public void UpdateMessage( int Status )
        {
            // de to højeste cifre er seneste hændelsestype
            this.DASStatus = ( Status & 0x00FF0000 ) >> 16;

            // Hvis koden findes i specifikationen, er returdata gyldige:
            if( DASMessages.ContainsKey( DASStatus ) )
            {
                //Laves værdierne om til et array
                byte[] returnValues = BitConverter.GetBytes( Status );

                //De to mindste bytes bruges og sættes sammen til tiden
                this.Argument = Convert.ToUInt32( ( ( returnValues[1] ) << 8 ) + returnValues[0] );
            }
        }

        /// <summary>
        /// The DASMessage types cause formatting as below.
        /// 1  [XX:XX:XX]  IIII[0,1 se kommentar] 0[SKAL være nul, men ser ud til at havre sig]  Ext_type[0]
        /// 17 [XX:XX:XX]  Buy_time     0[ser også ud til at sidde som 16bit]   Ext_type[0]
        /// 33 [XX:XX:XX]  Alarm_time   0 Ext_type[0]
        /// 49 [XX:XX:XX]  Arm_time     0 Ext_type[0]
        /// 65 [XX:XX:XX] Bit[0, altid] Bit[ser ud til at sitte i byte 2 bit 7 ÆH] [0] 0 Ext_type[0]
        ///207..217
        /// 255 0xFF[X] 0 Ext_type[0]
        /// </summary>
        /// <param name="status"></param>
        public static implicit operator DASMessage( int status )
        {
            // Assigning an int goes through UpdateMessage, so the code is read from bits 16 to 23.
            // Assigning 0 therefore gives NewFunction with argument 0, while assigning 0x41
            // directly also gives code 0, not Coupled.
            return new DASMessage( status );
        }

        public override string ToString()
        {
            // Decoupled with a nonzero argument uses the TimeShiftCoupled template. FormatArgument
            // still switches on Decoupled and prints the time.
            int numberStringReference = this.DASStatus;
            if( ( numberStringReference == (Int32)DASStatusCodes.Decoupled ) && ( this.Argument > 0 ) )
            {
                numberStringReference = (Int32)DASStatusCodes.TimeShiftCoupled;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Argument 0xFFFF on BuyTimeEnds replaces the template with a fixed text.
            if( numberStringReference == (Int32)DASStatusCodes.BuyTimeEnds && this.Argument == 0xFFFF )
            {
                sb.Append( "Købetid udløber aldrig" );
            }
            else
            {
                // A status missing from DASMessages is shown with the NotAvailable text;
                // templates without {0} ignore the argument.
                string template;
                if( !DASMessages.TryGetValue( numberStringReference, out template ) )
                {
                    template = DASMessages[(Int32)DASStatusCodes.NotAvailable];
                }
                sb.AppendFormat( template, FormatArgument() );
            }
            return sb.ToString();
        }

        /// <summary>
        /// An argument of 0, and any code other than the four handled below, give an empty string.
        /// </summary>
        private string FormatArgument()
        {
            if( this.Argument == 0 )
            {
                return String.Empty;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            switch( (DASStatusCodes)this.DASStatus )
            {
                // The hour bits 0x7F00 and the minute byte are each printed as two hex digits; for
                // example, 0x0830 gives "08:30".
                case DASStatusCodes.Decoupled:
                    if( this.Argument > 0 )
                    {
                        // format is H:M
                        sb.AppendFormat( "{0:X2}:{1:X2}", ( this.Argument & 0x7F00 ) >> 8, this.Argument & 0x00FF );
                    }
                    break;
                // The argument is in seconds; for example, 3600 gives "01:00:00".
                case DASStatusCodes.BuyTimeEnds:     //[F],  The argument = Buy_time [sec]
                    TimeSpan ts = new TimeSpan( 0, 0, (Int32)this.Argument );
                    sb.AppendFormat( "{0:d2}:{1:d2}:{2:d2}", ts.Hours, ts.Minutes, ts.Seconds );
                    break;
                case DASStatusCodes.PreAlarmEnds:    //2
                case DASStatusCodes.DelayedCoupling: //3
                    // tiden skal ganget med 100 for at give tid i millisekunder.
                    ts = TimeSpan.FromMilliseconds( this.Argument * 100 );
                    sb.AppendFormat( "{0:d2}:{1:d2}:{2:d2}", ts.Hours, ts.Minutes, ts.Seconds );
                    break;
            }

            return sb.ToString();
        }
    }
}
