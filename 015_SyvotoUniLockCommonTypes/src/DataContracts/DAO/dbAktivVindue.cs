/*
 * Holds one active-window row: a program setup reference, a priority, a window number and an
 * instance id, each kept in a typed field. Every setter also writes the value into the inherited
 * m_ColumnNameObjects map under a fixed column key, so that map and the fields change together on
 * each assignment. Value equality and the hash code cover the base state plus all four fields.
 */
#pragma warning disable 1591

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO {
    
    
    /// <summary>
    ///Container for dbAktivVindue
    ///</summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://syvoto.example/datacontracts/2010/02/03")]
    public class dbAktivVindue : dbBaseType, System.IEquatable<dbAktivVindue> {
        
        private long m_ProgramSetupOID;
        
        private byte m_Prioritet;
        
        private ushort m_VinduesNummer;
        
        private long m_InstanceId;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ProgramSetupOID {
            get {
                return this.m_ProgramSetupOID;
            }
            set {
                // The column key differs from the property name, so code that reads
                // m_ColumnNameObjects must look for "ProgramOpsaetnings_OID", not
                // "ProgramSetupOID"; the same dual write pattern repeats in every setter below.
                this.m_ColumnNameObjects["ProgramOpsaetnings_OID"]= value;
                this.m_ProgramSetupOID = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Prioritet {
            get {
                return this.m_Prioritet;
            }
            set {
                this.m_ColumnNameObjects["Prioritet"]= value;
                this.m_Prioritet = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ushort VinduesNummer {
            get {
                return this.m_VinduesNummer;
            }
            set {
                this.m_ColumnNameObjects["VinduesNummer"]= value;
                this.m_VinduesNummer = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long InstanceId {
            get {
                return this.m_InstanceId;
            }
            set {
                this.m_ColumnNameObjects["InstanceId"]= value;
                this.m_InstanceId = value;
            }
        }
        
        /// <summary>
        /// A null argument gives false and the same reference gives true; otherwise the base
        /// equality must hold and all four values must match, so two windows that differ only in
        /// InstanceId are unequal.
        /// </summary>
        public bool Equals(dbAktivVindue other)
        {
            if (other == null)
            return false;
            if (ReferenceEquals(this, other))
            return true;
            return base.Equals(other) &&
            Equals(ProgramSetupOID, other.ProgramSetupOID) &&
            Equals(Prioritet, other.Prioritet) &&
            Equals(VinduesNummer, other.VinduesNummer) &&
            Equals(InstanceId, other.InstanceId);
        }
        
        /// <summary>
        /// The "as" cast yields null for any object that is not a dbAktivVindue, which then returns
        /// false through the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as dbAktivVindue);
        }
        
        public override int GetHashCode()
        {
            
            // The hash is seeded with the base hash and then mixes in the same four values that
            // Equals compares, so equal objects hash alike.
            var hc = new SharedLibrary.HashCodeCalculation.HashCode(base.GetHashCode());
            hc.Add(ProgramSetupOID, Prioritet, VinduesNummer, InstanceId);
            return hc.Value;
        }
        
        public dbAktivVindue() {
            TypeName = "Vindue";
            // These zeros go through the setters rather than the fields, so all four column keys
            // exist in m_ColumnNameObjects from construction on, even before any real value is
            // set.
            this.ProgramSetupOID = 0;
            this.Prioritet = 0;
            this.VinduesNummer = 0;
            this.InstanceId = 0;
            this.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.VinduesListe;
        }
    }
}
