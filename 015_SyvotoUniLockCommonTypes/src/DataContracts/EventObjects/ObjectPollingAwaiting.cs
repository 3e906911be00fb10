/*
 * Poller event that pairs an object's 32-bit OID with a text. Both fields are serialized data
 * members of the shared contract namespace.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct ObjectPollingAwaiting : IPollerEventDataContainer
    {
        [DataMember]
        public UInt32 Object_OID;
        [DataMember]
        public string WaitString;
    }
}
