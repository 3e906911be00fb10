/*
 * Declares the tree node info hierarchy: ITreeNodeInfo holds OID, name, polling method, object
 * type and a settable online status. Control points add a settable locality OID, localities a
 * connection type and connection OID, connections a connection type, and the modem locality
 * variant a COM port byte.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.Types.TreeNodeInfo
{
    public interface ITreeNodeInfo
    {
        long OID { get; }
        string Name { get;  }
        PollingMethod PollingMethod { get;  }
        ULNodeStatus OnlineStatus { get; set; }
        UniLockObjectType ObjectType { get; }
    }

    public interface ITreeNodeInfoControlpoint : ITreeNodeInfo
    {
        long LocalityOID { get; set; }
    }

    public interface ITreeNodeInfoLocality : ITreeNodeInfo
    {
        LocalityConnectionType ConnectionType { get; }
        long ConnectionOID { get;  }
    }

    public interface ITreeNodeInfoLocalityConnection : ITreeNodeInfo
    {
        LocalityConnectionType ConnectionType { get; }
    }

    public interface ITreeNodeInfoLocalityHayesModem : ITreeNodeInfoLocality
    {
        byte Comport { get;  }
    }
}
