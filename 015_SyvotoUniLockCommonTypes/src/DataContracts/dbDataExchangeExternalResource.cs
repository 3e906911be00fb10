/*
 * Identifies an external resource used by data exchange by its type and a string id, with the
 * display name limited through MaxNavnLength to 50. Both setters mirror their value into
 * m_ColumnNameObjects.
 */
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
     [DataContract(Namespace =
        SharedDefinitions.XmlNamespace)]
    public class dbDataExchangeExternalResource : dbBaseTypeDOM
    {
         private DataExchangeExternalResourceType m_ResourceType;
         private string m_ResourceId;

         public dbDataExchangeExternalResource()
         {
             base.ObjectType = UniLockObjectType.DataExchangeExternalResource;
             TypeName = "Data exchange external resource";
             MaxNavnLength = 50;
             // The field is written directly, so the constructor adds no ResourceId column entry,
             // and ResourceType keeps its default.
             m_ResourceId = string.Empty;
         }

         [DataMember]
         public DataExchangeExternalResourceType ResourceType
         {
             get { return m_ResourceType; }
             set { m_ColumnNameObjects["ResourceType"] = m_ResourceType = value; }
         }

         [DataMember]
         public string ResourceId
         {
             get { return m_ResourceId; }
             set { m_ColumnNameObjects["ResourceId"] = m_ResourceId = value; }
         }
    }
}
