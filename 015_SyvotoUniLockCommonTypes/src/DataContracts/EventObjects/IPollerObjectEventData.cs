/*
 * Poller event data that also carries a settable 64-bit OID and parent OID.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    public interface IPollerObjectEventData : IPollerEventDataContainer
    {
        Int64 OID { get; set; }
        Int64 ParentOID { get; set; }
    }
}
