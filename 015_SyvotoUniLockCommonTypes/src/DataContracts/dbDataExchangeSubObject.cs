/*
 * Records that a sub object belongs to a primary object within one data exchange and setup type,
 * as four values each mirrored into m_ColumnNameObjects. Every constructor ends in the protected
 * one, which assigns each value through its property, so every column key exists after
 * construction. The parameterless constructor gives ids of 0 and DataExchangeSetupType.Unknown;
 * the public four-value one fixes the object type and type name, while the protected one lets
 * derived types such as the prioritized sub object supply theirs.
 */
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbDataExchangeSubObject : dbBaseType
    {
        private long m_DataExchangeOid;
        private DataExchangeSetupType m_SetupType;
        private long m_PrimaryObjectId;
        private long m_SubObjectId;

        protected dbDataExchangeSubObject(UniLockObjectType objectType, string typeName, long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, long subObjectId)
        {
            ObjectType = objectType;
            TypeName = typeName;
            DataExchangeOid = dataExchangeOid;
            SetupType = setupType;
            PrimaryObjectId = primaryObjectId;
            SubObjectId = subObjectId;
        }

        public dbDataExchangeSubObject(long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, long subObjectId)
            : this(UniLockObjectType.DataExchangeSubObjects, "Data exchange sub object", dataExchangeOid, setupType, primaryObjectId, subObjectId)
        {
        }

        public dbDataExchangeSubObject()
            : this(0, DataExchangeSetupType.Unknown, 0, 0)
        {
        }

        [DataMember]
        public long DataExchangeOid
        {
            get { return m_DataExchangeOid; }
            // Each setter assigns the field first and then the same value to the column entry, in
            // one chained assignment.
            set { m_ColumnNameObjects["DataExchange_OID"] = m_DataExchangeOid = value; }
        }

        [DataMember]
        public DataExchangeSetupType SetupType
        {
            get { return m_SetupType; }
            set { m_ColumnNameObjects["SetupType"] = m_SetupType = value; }
        }

        [DataMember]
        public long PrimaryObjectId
        {
            get { return m_PrimaryObjectId; }
            set { m_ColumnNameObjects["PrimaryObject_OID"] = m_PrimaryObjectId = value; }
        }

        [DataMember]
        public long SubObjectId
        {
            get { return m_SubObjectId; }
            set { m_ColumnNameObjects["SubObject_OID"] = m_SubObjectId = value; }
        }
    }
}
