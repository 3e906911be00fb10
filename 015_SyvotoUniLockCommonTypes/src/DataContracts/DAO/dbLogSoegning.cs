/*
 * Holds a log search row with its own id, a program setup id, a search kind and a name, each
 * mirrored into the inherited column map by its setter. The constructor gives the name a non-null
 * default. The other columns appear in the map only after they are assigned.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbLogSoegning
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbLogSoegning : dbBaseType {
        
        private long m_LogSearchOid;
        
        private long m_ProgramSetupOid;
        
        private LogSearchKind m_Type;
        
        private string m_Navn;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LogSearchOid {
            get {
                return this.m_LogSearchOid;
            }
            set {
                // The row's own id is stored under the generic column key "OID".
                this.m_ColumnNameObjects["OID"]= value;
                this.m_LogSearchOid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ProgramSetupOid {
            get {
                return this.m_ProgramSetupOid;
            }
            set {
                this.m_ColumnNameObjects["ProgramSetupOID"]= value;
                this.m_ProgramSetupOid = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogSearchKind Type {
            get {
                return this.m_Type;
            }
            set {
                this.m_ColumnNameObjects["Type"]= value;
                this.m_Type = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Navn {
            get {
                return this.m_Navn;
            }
            set {
                this.m_ColumnNameObjects["Navn"]= value;
                this.m_Navn = value;
            }
        }
        
        public dbLogSoegning() {
            TypeName = "Logsøgning";
            // Set through the setter, so "Navn" is in the column map from construction with an
            // empty string rather than null.
            this.Navn = string.Empty;
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.LogSearch;
        }
    }
}
