/*
 * Stores one master data field of a person: the person's OID, the field number and the field's
 * text. Each property setter mirrors its value into m_ColumnNameObjects. Every constructor runs
 * Init first, so the defaults of OID 0, Field01 and empty text stay only where the caller or the
 * copied instance supplies nothing.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbStamdata : dbBaseType, ICloneable
    {
        private long m_PersonOid;
        private MasterDataFieldNumber m_FieldNumber;
        private string m_FieldText;

        public dbStamdata() { Init(); }
        /// <summary>
        /// Chains to the default constructor, so Init's defaults are already in place when these
        /// three arguments overwrite them.
        /// </summary>
        public dbStamdata(long oid, MasterDataFieldNumber number, string fieldText) : this()
        {
            Person_OID = oid;
            FieldNumber = number;
            FieldText = fieldText;
        }
        public dbStamdata(dbStamdata other) : base(other)
        {
            Init();
            if (other != null)
            {
                Person_OID = other.Person_OID;
                FieldNumber = other.FieldNumber;
                FieldText = other.FieldText;
            }
        }

        [DataMember]
        public long Person_OID { get => m_PersonOid; set { m_ColumnNameObjects["Person_OID"] = m_PersonOid = value; } }

        [DataMember]
        public MasterDataFieldNumber FieldNumber { get => m_FieldNumber; set { m_ColumnNameObjects["FieldNumber"] = m_FieldNumber = value; } }

        /// <summary>
        /// The column entry is stored under the key FieldValue, not under the property name
        /// FieldText.
        /// </summary>
        [DataMember]
        public string FieldText { get => m_FieldText; set { m_ColumnNameObjects["FieldValue"] = m_FieldText = value; } }

        public object Clone()
        {
            return new dbStamdata(this);
        }

        private void Init()
        {
            TypeName = "Stamdata";

            // Set default values
            Person_OID = 0L;
            FieldNumber = MasterDataFieldNumber.Field01;
            FieldText = string.Empty;

            ObjectType = UniLockObjectType.Stamdata;
        }
    }
}
