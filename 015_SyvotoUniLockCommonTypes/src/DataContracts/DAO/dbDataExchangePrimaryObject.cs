/*
 * Links a data exchange to a primary object for a setup type, as a record whose setters also store
 * each value in m_ColumnNameObjects under DataExchange_OID, SetupType and PrimaryObject_OID. The
 * protected constructor lets derived types supply their own ObjectType and TypeName while sharing
 * these columns; the public constructors fix both values for this type.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =  DataContractNamespace.Namespace)]
    public class dbDataExchangePrimaryObject : dbBaseType
    {
        private long m_DataExchangeOid;
        private DataExchangeSetupType m_SetupType;
        private long m_PrimaryObjectId;

        protected dbDataExchangePrimaryObject(UniLockObjectType objectType, string typeName, long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId)
        {
            this.ObjectType = objectType;
            TypeName = typeName;
            this.DataExchangeOid = dataExchangeOid;
            this.SetupType = setupType;
            this.PrimaryObjectId = primaryObjectId;
        }

        public dbDataExchangePrimaryObject(long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId) : this(UniLockObjectType.DataExchangePrimaryObjects, "Data exchange primary object", dataExchangeOid, setupType, primaryObjectId)
        {
        }

        /// <summary>
        /// Chains with zero OIDs and the Unknown setup type, so all three column keys are present
        /// even on an empty record.
        /// </summary>
        public dbDataExchangePrimaryObject() : this(0L, DataExchangeSetupType.Unknown, 0L)
        {
        }

        [DataMember]
        public long DataExchangeOid
        {
            get => this.m_DataExchangeOid;

            set => this.m_ColumnNameObjects["DataExchange_OID"] = this.m_DataExchangeOid = value;
        }

        [DataMember]
        public DataExchangeSetupType SetupType
        {
            get => this.m_SetupType;

            set => this.m_ColumnNameObjects["SetupType"] = this.m_SetupType = value;
        }

        [DataMember]
        public long PrimaryObjectId
        {
            get => this.m_PrimaryObjectId;

            set => this.m_ColumnNameObjects["PrimaryObject_OID"] = this.m_PrimaryObjectId = value;
        }
    }
}
