/*
 * Wraps a SystemStatusInfo snapshot together with the poller's time and a subscription flag for
 * transfer over a data contract. All three values are set once in the constructor and are
 * read-only outside the class.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    [KnownType(typeof(SystemStatusInfo))]
    public class SystemStatusContainer : SerializableObject
    {
        public SystemStatusContainer(SystemStatusInfo systemStatus, DateTime pollerTime, bool isSubscribed)
        {
            SystemStatus = systemStatus;
            PollerTime = pollerTime;
            IsSubscribed = isSubscribed;
        }

        [DataMember]
        public SystemStatusInfo SystemStatus { get; private set; }

        [DataMember]
        public DateTime PollerTime { get; private set; }

        [DataMember]
        public bool IsSubscribed { get; private set; }

        /// <summary>
        /// Gives SystemStatus a new, empty SystemStatusInfo and leaves PollerTime and IsSubscribed
        /// as they are.
        /// </summary>
        protected override void Init()
        {
            this.SystemStatus = new SystemStatusInfo();
        }
    }
}
