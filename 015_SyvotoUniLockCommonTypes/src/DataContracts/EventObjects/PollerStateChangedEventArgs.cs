/*
 * Poller event that carries a poller thread's service state. KnownType adds PLThreadServiceState
 * to the types the data contract serializer accepts for this struct.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(PLThreadServiceState))]
    public struct PollerStateChangedEventArgs : IPollerEventDataContainer
    {
        [DataMember]
        public PLThreadServiceState PServiceState;
    }
}
