/*
 * Extends the data exchange sub object with a uint priority kept in the SubObject_Priority column.
 * Its constructors mirror the base's chain: defaults of 0 and DataExchangeSetupType.Unknown, a
 * public form with this type's object type and type name, and a protected form for subclasses.
 */
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbDataExchangeSubObjectPrioritized : dbDataExchangeSubObject
    {
        private uint m_SubObjectPriority;

        protected dbDataExchangeSubObjectPrioritized(UniLockObjectType objectType, string typeName, long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, long subObjectId, uint subObjectPriority)
            : base(objectType, typeName, dataExchangeOid, setupType, primaryObjectId, subObjectId)
        {
            // Set after the base constructor has filled the four shared columns, so a fully built
            // object carries five column entries from these two classes.
            SubObjectPriority = subObjectPriority;
        }

        public dbDataExchangeSubObjectPrioritized(long dataExchangeOid, DataExchangeSetupType setupType, long primaryObjectId, long subObjectId, uint subObjectPriority)
            : this(UniLockObjectType.DataExchangeSubObjectsPrioritized, "Data exchange prioritized sub object", dataExchangeOid, setupType, primaryObjectId, subObjectId, subObjectPriority)
        {
        }

        public dbDataExchangeSubObjectPrioritized()
            : this(0, DataExchangeSetupType.Unknown, 0, 0, 0)
        {
        }

        [DataMember]
        public uint SubObjectPriority
        {
            get { return m_SubObjectPriority; }
            set { m_ColumnNameObjects["SubObject_Priority"] = m_SubObjectPriority = value; }
        }
    }
}
