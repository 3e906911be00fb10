using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Event sent when an area summary changes; as a struct it is copied by value when passed
    /// between handlers.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct AreaViewChanged : IPollerEventDataContainer
    {
        /// <summary>
        /// The object identifier
        /// </summary>
        [DataMember]
        public Int64 OID;

        /// <summary>
        /// The area view
        /// </summary>
        [DataMember]
        public LDAreaSummary AreaSummary;

        /// <summary>
        /// Type of event (new object, updated object, deleted object, don't care).
        /// </summary>
        [DataMember]
        public ObjectChangedEvent ObjectState;

    }
}
