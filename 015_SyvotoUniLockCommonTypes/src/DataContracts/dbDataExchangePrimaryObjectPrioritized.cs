/*
 * Adds a uint priority to a data exchange primary object and mirrors it into the
 * PrimaryObject_Priority column. The constructors chain from the parameterless one, which passes
 * zeros and DataExchangeSetupType.Unknown, through the public four-value one, which supplies this
 * type's object type and type name, to the protected one, which lets subclasses pass their own
 * before calling the base.
 */
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbDataExchangePrimaryObjectPrioritized : dbDataExchangePrimaryObject
    {
        private uint m_PrimaryObjectPriority;

        protected dbDataExchangePrimaryObjectPrioritized(UniLockObjectType objectType, string typeName, long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, uint primaryObjectPriority)
            : base(objectType, typeName, dataExchangeOid, setupType, primaryObjectId)
        {
            // Runs after the base constructor, so the base's values are set first.
            PrimaryObjectPriority = primaryObjectPriority;
        }

        public dbDataExchangePrimaryObjectPrioritized(long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, uint primaryObjectPriority)
            : this(UniLockObjectType.DataExchangePrimaryObjectsPrioritized, "Data exchange prioritized primary object", dataExchangeOid, setupType, primaryObjectId, primaryObjectPriority)
        {
        }

        public dbDataExchangePrimaryObjectPrioritized()
            : this(0, DataExchangeSetupType.Unknown, 0, 0)
        {
        }

        [DataMember]
        public uint PrimaryObjectPriority
        {
            get { return m_PrimaryObjectPriority; }
            set { m_ColumnNameObjects["PrimaryObject_Priority"] = m_PrimaryObjectPriority = value; }
        }
    }
}
