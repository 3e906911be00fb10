/*
 * Extension methods that turn a dbDASGroup into a DASHierarchyNode carrying the group's name and
 * OID, either as a node with no parent or linked to a given parent node.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    /// <summary>
    /// dbDASGroupExtender
    /// </summary>
    public static class dbDASGroupExtender
    {

        /// <summary>
        /// ToNode - creates a node without parent.  
        /// </summary>
        public static DASHierarchyNode ToNode(this dbDASGroup DasGroup)
        {
            DASHierarchyNode node = new DASHierarchyNode(DasGroup.ObjectName, DasGroup.OID);

            return node;
        }

        /// <summary>
        /// ToNode
        /// </summary>
        public static DASHierarchyNode ToNode(this dbDASGroup DasGroup, DASHierarchyNode ParentNode)
        {
            DASHierarchyNode node = new DASHierarchyNode(DasGroup.ObjectName, DasGroup.OID);

            // Only the new node's ParentDas is set here; the parent node itself is not changed by
            // this method.
            node.ParentDas = ParentNode;

            return node;
        }
    }    
}
