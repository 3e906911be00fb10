/*
 * Holds the settings of one locality: polling schedule, modem dial-up data, IP host, port and
 * encryption key, a CV72 version, a connection reference and a Guid. Properties keep a typed field
 * and mirror each write into the inherited column map, with the Guid stored there as text. The
 * constructor calls Init, which assigns the defaults through the setters so that the map is filled
 * at once.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbLokalitet
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbLokalitet : dbBaseTypeDOMNote, IIpUnitSetup, ILocalityPhoneModem {
        
        private System.Guid m_Guid;
        
        /// <summary>
        /// A public field rather than a property, so assigning it never updates
        /// m_ColumnNameObjects.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Department;
        
        private bool m_PollingAktiv;
        
        private System.DateTime m_PollingStartTid;
        
        private System.DateTime m_PollingStopTid;
        
        private System.DateTime m_PollingPauseTid;
        
        private bool m_PollingAllDay;
        
        private string m_ModemTelefonNummer;
        
        private string m_ModemRemoteAccessCode;
        
        private string m_Hostname;
        
        private ushort m_IPPort;
        
        private string m_IPKrypteringsnoegle;
        
        private Syvoto.UniLock.Common.Types.DataContracts.Enums.CV72Version m_CV72Version;
        
        private long m_LokalitetsForbindelseOid;
        
        /// <summary>
        /// All defaults come from Init, which the constructor calls before anything else touches
        /// the object.
        /// </summary>
        public dbLokalitet() {
            this.Init();
        }
        
        /// <summary>
        /// Init is public, so calling it on an existing instance overwrites every listed value and
        /// also assigns a fresh Guid.
        /// </summary>
        public void Init() {
            
            TypeName = "Lokalitet";
            this.PollingAktiv = true;
            // Start at midnight, stop at 23:59 and pause at 01:00, all on the same fixed day.
            // Together with PollingAllDay set to true, the default is polling around the clock.
            this.PollingStartTid = new System.DateTime(2000, 1, 1, 0, 0, 0);
            this.PollingStopTid = new System.DateTime(2000, 1, 1, 23, 59, 0);
            this.PollingPauseTid = new System.DateTime(2000, 1, 1, 1, 0, 0);
            this.PollingAllDay = true;
            this.ModemTelefonNummer = string.Empty;
            this.Hostname = string.Empty;
            // Default port; Hostname and IPKrypteringsnoegle start empty rather than null.
            this.IPPort = 7211;
            this.IPKrypteringsnoegle = string.Empty;
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Lokalitet;
            this.CV72Version = Syvoto.UniLock.Common.Types.DataContracts.Enums.CV72Version.Unknown;
            this.LokalitetsForbindelseOid = 0;
            // Each constructed or re-initialised locality gets a new random Guid, so two fresh
            // instances never share one.
            this.Guid = System.Guid.NewGuid();
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PollingAktiv {
            get {
                return this.m_PollingAktiv;
            }
            set {
                this.m_ColumnNameObjects["PollingAktiv"]= value;
                this.m_PollingAktiv = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PollingStartTid {
            get {
                return this.m_PollingStartTid;
            }
            set {
                this.m_ColumnNameObjects["PollingStartTid"]= value;
                this.m_PollingStartTid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PollingStopTid {
            get {
                return this.m_PollingStopTid;
            }
            set {
                this.m_ColumnNameObjects["PollingStopTid"]= value;
                this.m_PollingStopTid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PollingPauseTid {
            get {
                return this.m_PollingPauseTid;
            }
            set {
                this.m_ColumnNameObjects["PollingPauseTid"]= value;
                this.m_PollingPauseTid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PollingAllDay {
            get {
                return this.m_PollingAllDay;
            }
            set {
                // The column key is "HeleDoegnet" rather than the property name.
                this.m_ColumnNameObjects["HeleDoegnet"]= value;
                this.m_PollingAllDay = value;
            }
        }
        
        /// <summary>
        /// Read-only alias for ModemTelefonNummer. It has no DataMember attribute and no column
        /// entry of its own.
        /// </summary>
        public string DialNumber {
            get {
                return ModemTelefonNummer;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModemTelefonNummer {
            get {
                return this.m_ModemTelefonNummer;
            }
            set {
                this.m_ColumnNameObjects["ModemTelefonNummer"]= value;
                this.m_ModemTelefonNummer = value;
            }
        }
        
        /// <summary>
        /// Init never assigns this property, so it stays null and has no column entry until set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModemRemoteAccessCode {
            get {
                return this.m_ModemRemoteAccessCode;
            }
            set {
                this.m_ColumnNameObjects["ModemRemoteAccessCode"]= value;
                this.m_ModemRemoteAccessCode = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hostname {
            get {
                return this.m_Hostname;
            }
            set {
                // The host name is stored under the column key "IPNummer".
                this.m_ColumnNameObjects["IPNummer"]= value;
                this.m_Hostname = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort IPPort {
            get {
                return this.m_IPPort;
            }
            set {
                this.m_ColumnNameObjects["IPPort"]= value;
                this.m_IPPort = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPKrypteringsnoegle {
            get {
                return this.m_IPKrypteringsnoegle;
            }
            set {
                this.m_ColumnNameObjects["IPKrypteringsNoegle"]= value;
                this.m_IPKrypteringsnoegle = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Syvoto.UniLock.Common.Types.DataContracts.Enums.CV72Version CV72Version {
            get {
                return this.m_CV72Version;
            }
            set {
                this.m_ColumnNameObjects["CV72Version"]= value;
                this.m_CV72Version = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LokalitetsForbindelseOid {
            get {
                return this.m_LokalitetsForbindelseOid;
            }
            set {
                this.m_ColumnNameObjects["LokalitetsForbindelse_OID"]= value;
                this.m_LokalitetsForbindelseOid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.m_Guid;
            }
            set {
                // The field is assigned first, and the map then receives its string form rather
                // than the Guid value that every other setter would store. For example, a freshly
                // generated Guid becomes its standard hyphenated text.
                this.m_Guid = value;
                this.m_ColumnNameObjects["Guid"]= string.Format("{0}",m_Guid);    
            }
        }
    }
}
