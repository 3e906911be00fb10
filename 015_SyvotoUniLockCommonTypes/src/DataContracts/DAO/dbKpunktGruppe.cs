/*
 * Holds a K-point group row with a group type byte and a list id, both stored in fields and
 * mirrored into the inherited column map by their setters.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbKpunktGruppe
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbKpunktGruppe : dbBaseTypeDOM {
        
        private byte m_GruppeType;
        
        private uint m_KPunktListe_ID;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte GruppeType {
            get {
                return this.m_GruppeType;
            }
            set {
                this.m_ColumnNameObjects["GruppeType"]= value;
                this.m_GruppeType = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint KPunktListe_ID {
            get {
                return this.m_KPunktListe_ID;
            }
            set {
                this.m_ColumnNameObjects["KPunktListe_ID"]= value;
                this.m_KPunktListe_ID = value;
            }
        }
        
        /// <summary>
        /// Only TypeName and ObjectType are set here, so neither column key appears in
        /// m_ColumnNameObjects until its property is assigned.
        /// </summary>
        public dbKpunktGruppe() {
            TypeName = "K-punkt gruppe";
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.KPunktGruppe;
        }
    }
}
