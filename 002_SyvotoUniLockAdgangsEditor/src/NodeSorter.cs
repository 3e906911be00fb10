/*
 * Orders TreeView nodes by the long object id that each node carries in its Tag. Each id is mapped
 * to a private node kind using the tree-node info that the poller client caches. A pair of nodes
 * where exactly one is a time-polled IP locality connection is ordered by the kind's position in
 * the enum. Every other pair of nodes is ordered by ordinal text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Comparer class for the sorting of the treenodes.
    /// </summary>
    public class NodeSorter : IComparer
    {
        /// <summary>
        /// Compares the two given treenodes.
        /// </summary>
        public int Compare(object nodeOne, object nodeTwo)
        {
            // Stays 0 when either argument is not a TreeNode, so such pairs count as equal.
            int retVal = 0;

            TreeNode nodeX = nodeOne as TreeNode;
            TreeNode nodeY = nodeTwo as TreeNode;
            if (nodeX != null && nodeY != null)
            {
                // The unboxing cast requires each Tag to hold a boxed long, and it throws on any
                // other value.
                long oidX = (long)nodeX.Tag;
                long oidY = (long)nodeY.Tag;
                NodeType oneNodeType = GetNodeType(oidX);
                NodeType twoNodeType = GetNodeType(oidY);
                if(oneNodeType == twoNodeType)
                {
                    // Ordinal comparison is case-sensitive, so "Zone" sorts before "area".
                    retVal = string.Compare(nodeX.Text, nodeY.Text, StringComparison.Ordinal);
                }
                else if(oneNodeType == NodeType.TimePolledIPLocalityConnection || twoNodeType == NodeType.TimePolledIPLocalityConnection)
                {
                    // The difference of the two enum positions decides the order, so reordering
                    // NodeType changes the sort. For example, time-polled (3) against modem (4)
                    // gives -1, which puts the time-polled node first. Against COM locality (0) it
                    // gives 3, which puts the time-polled node after it.
                    retVal = oneNodeType - twoNodeType;
                }
                else
                {
                    retVal = string.Compare(nodeX.Text, nodeY.Text, StringComparison.Ordinal);
                }
            }

            return retVal;
        }

        private NodeType GetNodeType(long oid)
        {
            // Ids of any object type other than locality or locality connection map to Unknown.
            switch (UniLockOID.GetTypeFromOID(oid))
            {
                case UniLockObjectType.Locality:
                    return GetNodeTypeLocality(oid);

                case UniLockObjectType.LocalityConnection:
                    return GetNodeTypeLocalityConnection(oid);

                default:
                    return NodeType.Unknown;
            }
        }

        private static NodeType GetNodeTypeLocality(long oid)
        {
            // Returns Unknown when the cache holds no locality info for the id.
            PLTreeNodeInfoLocality locality =
                UTPollerClient.State.TreeNodeInfoList.GetTreeNodeInfo(oid) as PLTreeNodeInfoLocality;

            if (locality == null)
            {
                return NodeType.Unknown;
            }
            switch (locality.ConnectionType)
            {
                case LocalityConnectionType.Com:
                    return NodeType.COMLocality;

                case LocalityConnectionType.USB:
                    return NodeType.USBLocality;

                case LocalityConnectionType.Ip:
                    return NodeType.IPLocality;

                default:
                    return NodeType.Unknown;
            }
        }

        private static NodeType GetNodeTypeLocalityConnection(long oid)
        {
            ITreeNodeInfoLocalityConnection localityConnection =
                UTPollerClient.State.TreeNodeInfoList.GetTreeNodeInfo(oid) as ITreeNodeInfoLocalityConnection;

            if (localityConnection == null)
            {
                return NodeType.Unknown;
            }
            // The derived connection classes are tested before the plain
            // PLTreeNodeInfoLocalityConnection, so they keep their own kinds.
            if (localityConnection is PLTreeNodeInfoLocalityConnectionHayesModem)
            {
                return NodeType.ModemLocalityConnection;
            }
            if (localityConnection is PLTreeNodeInfoLocalityConnectionCV17)
            {
                return NodeType.IPModemLocalityConnection;
            }
            if (localityConnection is PLTreeNodeInfoLocalityConnection)
            {
                return NodeType.TimePolledIPLocalityConnection;
            }

            return NodeType.Unknown;
        }

        private enum NodeType
        {
            COMLocality,
            USBLocality,
            IPLocality,
            TimePolledIPLocalityConnection,
            ModemLocalityConnection,
            IPModemLocalityConnection,
            ControlPoint,
            Unknown
        };
    }
}
