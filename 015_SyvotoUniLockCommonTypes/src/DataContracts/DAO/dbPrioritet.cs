/*
 * Holds one entry of a priority list: the list id, a numeric priority and the element's id, each
 * mirrored into the inherited column map by its setter. Equality and hashing use only the base
 * state and the list id.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbPrioritet
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbPrioritet : dbBaseType, System.IEquatable<dbPrioritet> {
        
        private long m_ListeID;
        
        private int m_Prioritet;
        
        private long m_ElementOid;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ListeID {
            get {
                return this.m_ListeID;
            }
            set {
                this.m_ColumnNameObjects["ListeID"]= value;
                this.m_ListeID = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Prioritet {
            get {
                return this.m_Prioritet;
            }
            set {
                this.m_ColumnNameObjects["Prioritet"]= value;
                this.m_Prioritet = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ElementOid {
            get {
                return this.m_ElementOid;
            }
            set {
                this.m_ColumnNameObjects["Element_OID"]= value;
                this.m_ElementOid = value;
            }
        }
        
        public dbPrioritet() {
            TypeName = "Prioritet";
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.PrioritetsListe;
        }
        
        /// <summary>
        /// A null argument gives false and the same reference gives true; otherwise only the base
        /// equality and ListeID are compared. Two entries in the same list with different Prioritet
        /// or ElementOid are therefore equal when the base parts match.
        /// </summary>
        public bool Equals(dbPrioritet other)
        {
            if (other == null)
            return false;
            if (ReferenceEquals(this, other))
            return true;
            return base.Equals(other) &&
            Equals(ListeID, other.ListeID);
        }
        
        public override bool Equals(object obj)
        {
            return Equals(obj as dbPrioritet);
        }
        
        /// <summary>
        /// The hash is seeded with the base hash and adds only ListeID, which matches Equals: the
        /// fields that Equals ignores must stay out of the hash, or equal objects could hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            
            var hc = new SharedLibrary.HashCodeCalculation.HashCode(base.GetHashCode());
            hc.Add(ListeID);
            return hc.Value;
        }
    }
}
