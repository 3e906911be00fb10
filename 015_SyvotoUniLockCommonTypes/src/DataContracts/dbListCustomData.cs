/*
 * Represents a list entry for a gateway and control point that carries an arbitrary object as
 * custom data, mirrored into the CustomData column. The parameterless constructor passes ids of 0
 * and a null payload.
 */
using System;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.CommonTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = SharedDefinitions.XmlNamespace)]
    public class dbListCustomData : dbListe
    {
        private object m_CustomData;

        public dbListCustomData()
            : this(0, 0, null)
        {
        }

        public dbListCustomData(Int64 gatewayOid, Int64 controlPointOid, object customData)
            : base(gatewayOid, controlPointOid)
        {
            // Set after the base constructor runs, so these values take precedence over any the
            // base assigns.
            TypeName = "ListCustomData";
            CustomData = customData;
            ObjectType = UniLockObjectType.ListCustomData;
        }

        [DataMember]
        public object CustomData
        {
            get { return m_CustomData; }
            set { m_ColumnNameObjects["CustomData"] = m_CustomData = value; }
        }
    }
}
