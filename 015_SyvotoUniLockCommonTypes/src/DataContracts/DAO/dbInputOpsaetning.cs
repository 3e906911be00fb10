/*
 * Describes the setup of one input: the owning KPunkt_OID, the byte input number Indgang, two
 * descriptions, a LogTidstabel_OID link and two logging flags. As in the other records, each
 * setter stores its field and then mirrors the value into m_ColumnNameObjects under a key. The
 * constructor seeds every key with a default through these setters. IObjectIndex is satisfied by
 * exposing Indgang as Index.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbInputOpsaetning : dbBaseTypeDOM, IObjectIndex
    {
        private long m_KPunkt_OID;
        /// <summary>
        /// A byte limits the input number to the range 0 through 255.
        /// </summary>
        private byte m_Indgang;
        private string m_GaarHoejBeskrivelse;
        private string m_GaarLavBeskrivelse;
        private long m_LogTidstabel_OID;
        private bool m_LoggesNaarGaarLav;
        private bool m_LoggesNaarGaarHoej;

        [DataMember]
        public long KPunkt_OID
        {
            get { return m_KPunkt_OID; }
            set
            {
                m_ColumnNameObjects["KPunkt_OID"] = m_KPunkt_OID = value;
            }
        }

        [DataMember]
        public byte Indgang
        {
            get { return m_Indgang; }
            set
            {
                // The field is assigned first, then the same byte is written under "Indgang".
                // Index reads the property, so it always reflects this value.
                m_ColumnNameObjects["Indgang"] = m_Indgang = value;
            }
        }

        [DataMember]
        public string GaarHoejBeskrivelse
        {
            get { return m_GaarHoejBeskrivelse; }
            set
            {
                // Null is accepted here. Only the constructor supplies an empty string.
                m_ColumnNameObjects["GaarHoejBeskrivelse"] = m_GaarHoejBeskrivelse = value;
            }
        }

        [DataMember]
        public string GaarLavBeskrivelse
        {
            get { return m_GaarLavBeskrivelse; }
            set
            {
                m_ColumnNameObjects["GaarLavBeskrivelse"] = m_GaarLavBeskrivelse = value;
            }
        }

        [DataMember]
        public long LogTidstabel_OID
        {
            get { return m_LogTidstabel_OID; }
            set
            {
                m_ColumnNameObjects["LogTidstabel_OID"] = m_LogTidstabel_OID = value;
            }
        }

        [DataMember]
        public bool LoggesNaarGaarLav
        {
            get { return m_LoggesNaarGaarLav; }
            set
            {
                m_ColumnNameObjects["LoggesNaarGaarLav"] = m_LoggesNaarGaarLav = value;
            }
        }

        [DataMember]
        public bool LoggesNaarGaarHoej
        {
            get { return m_LoggesNaarGaarHoej; }
            set
            {
                m_ColumnNameObjects["LoggesNaarGaarHoej"] = m_LoggesNaarGaarHoej = value;
            }
        }

        /// <summary>
        /// Widens the byte to int and is read-only. With no DataMember attribute it is not
        /// serialized on its own, so it is derived again from Indgang after transfer.
        /// </summary>
        public int Index
        {
            get { return Indgang; }
        }

        /// <summary>
        /// Writing each default through its setter ensures every key exists in m_ColumnNameObjects
        /// right after construction.
        /// </summary>
        public dbInputOpsaetning()
        {
            TypeName = "Input opsætning";

            KPunkt_OID = 0;
            // Starts at 1 instead of the byte default 0, so a new object reports Index 1.
            Indgang = 1;
            GaarHoejBeskrivelse = string.Empty;
            GaarLavBeskrivelse = string.Empty;
            LogTidstabel_OID = 0;
            // Both logging flags start false.
            LoggesNaarGaarHoej = false;
            LoggesNaarGaarLav = false;

            ObjectType = UniLockObjectType.InputOpsaetning;
        }
    }
}
