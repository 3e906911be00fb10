/*
 * Wraps a SystemStatusInfo so it can be sent as a poller event payload.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct SystemStatusEventArgs : IPollerEventDataContainer
    {
        [DataMember]
        public SystemStatusInfo SystemStatus;

        /// <summary>
        /// Uses the wrapped status's own text as its text.
        /// </summary>
        public override string ToString()
        {
            return this.SystemStatus.ToString();
        }
    }
}
