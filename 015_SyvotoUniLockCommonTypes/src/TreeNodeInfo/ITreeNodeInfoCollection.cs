/*
 * Indexes tree node info by OID: dictionaries of locality connections, localities and control
 * points, and key-sorted lists that group localities under a long key. Lookups return the
 * localities of one connection, the control points of one locality, or any node by its OID.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.TreeNodeInfo
{
    public interface ITreeNodeInfoCollection
    {
        Dictionary<long, ITreeNodeInfoLocalityConnection> LocalityConnections { get; }
        Dictionary<long, ITreeNodeInfoLocality> ContinuousPolledLocalities { get;  }
        SortedList<long, List<ITreeNodeInfoLocality>> IpModemLocalityConnections { get; }
        SortedList<long, List<ITreeNodeInfoLocality>> ModemLocalityConnections { get; }
        Dictionary<long, ITreeNodeInfoLocality> TimePolledIPLocalities { get; }
        IEnumerable<ITreeNodeInfoLocality> LocalitiesForConnection(long oid);
        Dictionary<long, ITreeNodeInfoControlpoint> Controlpoints { get; }
        IEnumerable<ITreeNodeInfoControlpoint> ControlpointsForLocality(long oid);
        ITreeNodeInfo GetTreeNodeInfo(long oid);
    }
}
