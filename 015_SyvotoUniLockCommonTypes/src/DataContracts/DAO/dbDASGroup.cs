/*
 * Describes a DAS group record for the data contract, with a department, an alarm setup OID,
 * OverDasOid and a Guid. The OID setters record their values in m_ColumnNameObjects under
 * AlarmSetup_OID and OverDAS_OID; the constructor sets both to zero through those setters, so both
 * keys exist from the start.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class dbDASGroup : dbBaseTypeDOMNote
    {
        Guid m_Guid;

        [DataMember]
        public long Department;

        private long m_AlarmSetupOID;
        [DataMember]
        public long AlarmSetupOID
        {
            get
            {
                return m_AlarmSetupOID;
            }
            set
            {
                m_ColumnNameObjects["AlarmSetup_OID"] = m_AlarmSetupOID = value;
            }
        }

        private long m_OverDasOid;
        [DataMember]
        public long OverDasOid
        {
            get
            {
                return m_OverDasOid;
            }
            set
            {
                m_ColumnNameObjects["OverDAS_OID"] = m_OverDasOid = value;
            }
        }

        [DataMember]
        public Guid Guid
        {
            get
            {
                return m_Guid;
            }
            set
            {
                this.m_Guid = value;
                // The Guid is stored under its key as text in the default format, e.g. 36
                // characters with hyphens; the key is absent until the Guid is set, since the
                // constructor leaves it alone.
                m_ColumnNameObjects["Guid"] = string.Format("{0}", this.m_Guid);
            }
        }


        public dbDASGroup()
        {
            TypeName = "DAS-gruppe";
            Department = 0;
            this.AlarmSetupOID = 0;
            this.OverDasOid = 0;

            this.ObjectType = UniLockObjectType.DASGruppe;
        }
    }
}
