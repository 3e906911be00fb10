/*
 * Holds the setup of one output on a control point as a column-tracked base-type record: its
 * number, high and low descriptions, control type and a time-table OID. Each setter updates its
 * field and records the value in m_ColumnNameObjects under a column key that matches the property
 * name. Through IObjectIndex, the output number also serves as the object's index.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// Summary for dbOutputOpsaetning.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbOutputOpsaetning : dbBaseTypeDOM, IObjectIndex
    {
        #region Properties
        private long m_KPunkt_OID;
        [DataMember]
        public long KPunkt_OID
        {
            get => this.m_KPunkt_OID;
            set => this.m_ColumnNameObjects["KPunkt_OID"] = this.m_KPunkt_OID = value;
        }

        /// <summary>
        /// Udgang is a byte, so outputs run from 0 to 255, and Index widens it to int unchanged.
        /// </summary>
        private byte m_Udgang;
        [DataMember]
        public byte Udgang
        {
            get => this.m_Udgang;
            set => this.m_ColumnNameObjects["Udgang"] = this.m_Udgang = value;
        }

        /// <summary>
        /// The high and low descriptions start as empty strings, not null.
        /// </summary>
        private string m_BeskrivelseHoej;
        [DataMember]
        public string BeskrivelseHoej
        {
            get => this.m_BeskrivelseHoej;
            set => this.m_ColumnNameObjects["BeskrivelseHoej"] = this.m_BeskrivelseHoej = value;
        }

        private string m_BeskrivelseLav;
        [DataMember]
        public string BeskrivelseLav
        {
            get => this.m_BeskrivelseLav;
            set => this.m_ColumnNameObjects["BeskrivelseLav"] = this.m_BeskrivelseLav = value;
        }

        private UdgangsStyringsType m_UdgangsStyring;
        [DataMember]
        public UdgangsStyringsType UdgangsStyring
        {
            get => this.m_UdgangsStyring;
            set => this.m_ColumnNameObjects["UdgangsStyring"] = this.m_UdgangsStyring = value;
        }

        private long m_TidsstyringsTidstabel_OID;
        [DataMember]
        public long TidsstyringsTidstabel_OID
        {
            get => this.m_TidsstyringsTidstabel_OID;
            set => this.m_ColumnNameObjects["TidsstyringsTidstabel_OID"] = this.m_TidsstyringsTidstabel_OID = value;
        }
        #endregion // Properties

        #region Interface Implementation
        /// <summary>
        /// Get the index of this output as specified
        /// in Udgang.
        /// </summary>
        public int Index => this.Udgang;
        #endregion Interface Implementation

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public dbOutputOpsaetning()
            : base()
        {
            // Unlike the other records, the defaults go straight into the backing fields, so the
            // setters do not run and this constructor adds no column entries for them.
            TypeName = "Output opsætning";
            this.m_KPunkt_OID = 0L;
            // Output numbering starts at 1 by default, so a new record has an Index of 1.
            this.m_Udgang = 1;
            this.m_BeskrivelseHoej = string.Empty;
            this.m_BeskrivelseLav = string.Empty;
            this.m_UdgangsStyring = UdgangsStyringsType.None;
            this.m_TidsstyringsTidstabel_OID = 0L;
            this.ObjectType = UniLockObjectType.OutputOpsaetning;
        }
        #endregion // Constructors

    } // class dbOutputOpsaetning
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
