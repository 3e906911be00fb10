/*
 * Gives a locality connection's OID and, through a method rather than a property, its connection
 * type.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityConnection
    {
        LocalityConnectionType GetConnectionType();
        long OID { get; }
    }
}
