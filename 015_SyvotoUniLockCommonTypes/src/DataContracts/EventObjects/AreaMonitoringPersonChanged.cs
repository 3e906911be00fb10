using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Event sent when an area monitoring person is added, updated or deleted; OID is 32-bit here,
    /// while AreaViewChanged uses 64-bit.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct AreaMonitoringPersonChanged : IPollerEventDataContainer
    {
        /// <summary>
        /// The area monitoring person object
        /// </summary>
        [DataMember]
        public UInt32 OID;

        /// <summary>
        /// The area monitoring person
        /// </summary>
        [DataMember]
        public LDAreaMonitoringPerson AreaMonitoringPerson;

        /// <summary>
        /// Type of event (new object, updated object, deleted object, don't care).
        /// </summary>
        [DataMember]
        public ObjectChangedEvent ObjectState;
    }
}
