/*
 * Holds one parameter row of a log search: the owning search's id, a field kind, an active flag, a
 * system type, and three value slots of string, nullable date and nullable long type. Each setter
 * stores the value in its field and in the inherited column map under a fixed key. Because the
 * constructor assigns no properties, the map only holds the columns a caller has actually set.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbLogSoegeParameter
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbLogSoegeParameter : dbBaseType {
        
        private long m_LogSearchOid;
        
        private LogSearchFieldKind m_LogParameterID;
        
        private bool m_Active;
        
        private Syvoto.UniLock.Common.Types.DataContracts.Enums.LogSearchFieldSystemType m_TypeID;
        
        private string m_String1;
        
        private System.Nullable<System.DateTime> m_Datetime1;
        
        private System.Nullable<long> m_Long1;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LogSearchOid {
            get {
                return this.m_LogSearchOid;
            }
            set {
                // The column key is "LogsoegningOID" while dbLogSoegning stores its own
                // LogSearchOid under "OID", so the two rows use different column names for an id
                // with the same property name.
                this.m_ColumnNameObjects["LogsoegningOID"]= value;
                this.m_LogSearchOid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogSearchFieldKind LogParameterID {
            get {
                return this.m_LogParameterID;
            }
            set {
                this.m_ColumnNameObjects["LogParameterID"]= value;
                this.m_LogParameterID = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Active {
            get {
                return this.m_Active;
            }
            set {
                // The property is named Active, but the column key is "Aktiv".
                this.m_ColumnNameObjects["Aktiv"]= value;
                this.m_Active = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Syvoto.UniLock.Common.Types.DataContracts.Enums.LogSearchFieldSystemType TypeID {
            get {
                return this.m_TypeID;
            }
            set {
                this.m_ColumnNameObjects["TypeID"]= value;
                this.m_TypeID = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string String1 {
            get {
                return this.m_String1;
            }
            set {
                // Null is accepted here and stored in the map as-is, as it is for the two nullable
                // slots below.
                this.m_ColumnNameObjects["String1"]= value;
                this.m_String1 = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Datetime1 {
            get {
                return this.m_Datetime1;
            }
            set {
                this.m_ColumnNameObjects["Datetime1"]= value;
                this.m_Datetime1 = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Long1 {
            get {
                return this.m_Long1;
            }
            set {
                this.m_ColumnNameObjects["Long1"]= value;
                this.m_Long1 = value;
            }
        }
        
        /// <summary>
        /// Leaves all fields at their defaults without touching m_ColumnNameObjects, so an
        /// untouched instance carries no column entries besides whatever the base type adds.
        /// </summary>
        public dbLogSoegeParameter() {
            TypeName = "Logsøgningsparameter";
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.LogSearchParams;
        }
    }
}
