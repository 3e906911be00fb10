/*
 * Poller event that gives clients a SystemStopReason. Because this is a struct, an unset
 * notification holds that enum's zero value.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct ClientNotification : IPollerEventDataContainer
    {
        /// <summary>
        /// The system is closing down
        /// </summary>
        [DataMember]
        public SystemStopReason Reason;
    }
}
