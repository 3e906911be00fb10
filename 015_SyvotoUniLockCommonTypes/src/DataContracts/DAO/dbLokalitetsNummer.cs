/*
 * Links a locality to an object as a column-tracked base-type record. Each setter updates its
 * field and records the value in m_ColumnNameObjects under a column name, and the constructor sets
 * every property through its setter, so all four columns have entries from the start.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// dbLokalitetsNummer
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbLokalitetsNummer : dbBaseType
    {
        #region Public members
        public dbLokalitetsNummer()
            : base()
        {
            TypeName = "Lokalitetsnummer";
            // Column keys differ from property names here: LokalitetOid is stored as "LokalitetID"
            // and ObjektOid as "ObjektID", so a rename must keep the keys.
            this.LokalitetOid = 0L;   
            this.Slags = UniLockObjectType.Tidstabel;
            this.ObjektNummer = 0;
            this.ObjektOid = 0L;

            this.ObjectType = UniLockObjectType.LokalitetsNummer;
        }
        #endregion // Public members

        #region Properties
        private long m_LocalityOid;
        [DataMember]
        public long LokalitetOid
        {
            get => this.m_LocalityOid;
            set => this.m_ColumnNameObjects["LokalitetID"] = this.m_LocalityOid = value;
        }

        private UniLockObjectType m_Slags;
        [DataMember]
        public UniLockObjectType Slags
        {
            get => this.m_Slags;
            set => this.m_ColumnNameObjects["Slags"] = this.m_Slags = value;
        }

        /// <summary>
        /// ObjektNummer is a byte, so it holds only 0 to 255.
        /// </summary>
        private byte m_ObjektNummer;
        [DataMember]
        public byte ObjektNummer
        {
            get => this.m_ObjektNummer;
            set => this.m_ColumnNameObjects["ObjektNummer"] = this.m_ObjektNummer = value;
        }

        private long m_ObjectOid;
        [DataMember]
        public long ObjektOid
        {
            get => this.m_ObjectOid;
            set => this.m_ColumnNameObjects["ObjektID"] = this.m_ObjectOid = value;
        }

        #endregion // Properties 
    }
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
