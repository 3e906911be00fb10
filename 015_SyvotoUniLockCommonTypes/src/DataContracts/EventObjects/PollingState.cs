/*
 * Poller event that carries one PollingStateEnum value. It is serialized as a data contract and
 * passed as an IPollerEventDataContainer.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct PollingState : IPollerEventDataContainer
    {
        /// <summary>
        /// polling state
        /// </summary>
        [DataMember]
        public PollingStateEnum CurrentState;
    }
}
