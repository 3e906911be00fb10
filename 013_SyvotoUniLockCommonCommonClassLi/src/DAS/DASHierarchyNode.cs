/*
 * Builds a WinForms tree of alarm groups from a flat group list, nesting each group under the
 * group its OverDasOid points to. Control point names can be added as leaves.
 * SetHierarchyRelations must be called before UpdateView, because the relation list is queried
 * without a null check. Each top-level group is converted to a node. AddChildren then recurses
 * through its descendants, rebuilds their DasChildren lists and adds matching TreeNodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{
    public class DASHierarchyNode
    {
        public DASHierarchyNode()
        {
            m_Name = "";
            OID = 0;
            DasChildren = new List<DASHierarchyNode>();
            ParentDas = null;
        }

        public DASHierarchyNode(string groupName, long groupOid) : this()
        {
            m_Name = groupName;
            OID = groupOid;
        }

        private List<ControlPointDASRelation> m_ControlPointRelations;
        private readonly string m_Name;

        public DASHierarchyNode ParentDas { get; set; }
        /// <summary>
        /// Stored in each TreeNode's Tag, so a selected node can be mapped back to its group;
        /// control point leaves get Tag 0 instead.
        /// </summary>
        private long OID { get; }
        private List<DASHierarchyNode> DasChildren { get; set; }

        public void SetHierarchyRelations(List<ControlPointDASRelation> hierarchyRelations)
        {
            m_ControlPointRelations = hierarchyRelations;
        }

        public void UpdateView(List<dbDASGroup> dasGroups, TreeView treeCtrl = null, bool includeControlPoints = false)
        {
            // Without a tree control nothing is built, not even the DasChildren links.
            if (treeCtrl == null)
                return;

            var parents = new List<DASHierarchyNode>();
            treeCtrl.Nodes.Clear();

            // Top-level groups are those with OverDasOid 0.
            parents.AddRange(dasGroups.Where(n => n.OverDasOid == 0).Select(n => n.ToNode()).ToList());

            foreach (var parent in parents)
            {
                var tn = new TreeNode(parent.m_Name) {Tag = parent.OID};

                var relations = m_ControlPointRelations.Where(n => n.DasGroupOid == parent.OID).ToList();
                // A group with relations counts as having content even when control points are not
                // shown. It is then added to the tree even if it has no children.
                var nodesAdded = relations.Count > 0;
                if (includeControlPoints)
                {
                    foreach (var cp in relations)
                    {
                        // Image index 1 is used for both normal and selected state, and Tag 0
                        // tells leaves apart from groups.
                        tn.Nodes.Add(new TreeNode(cp.ControlPointName, 1, 1) {Tag = 0});
                        nodesAdded = true;
                    }
                }

                AddChildren(parent, dasGroups, tn, includeControlPoints);
                // A top-level group with no child groups and no control point relations is left
                // out of the tree.
                if ((tn.Nodes.Count > 0) | nodesAdded)
                {
                    treeCtrl.Nodes.Add(tn);
                }
            }
        }

        public override string ToString()
        {
            return m_Name;
        }

        private void AddChildren(DASHierarchyNode parent, List<dbDASGroup> groups, TreeNode treeNode,
                                 bool includeControlPoints)
        {
            // Overwrites DasChildren on every call, so repeated UpdateView calls do not pile up
            // children.
            parent.DasChildren = groups.Where(n => n.OverDasOid == parent.OID).Select(n => n.ToNode(parent)).ToList();
            foreach (var newParent in parent.DasChildren)
            {
                TreeNode tn = null;
                // With a null treeNode only the DasChildren links are built and no TreeNodes are
                // created.
                if (treeNode != null)
                {
                    tn = new TreeNode(newParent.m_Name) {Tag = newParent.OID};
                    treeNode.Nodes.Add(tn);
                    if (includeControlPoints)
                    {
                        // Child groups always get a TreeNode, unlike top-level groups, which are
                        // only added when they have content.
                        foreach (var cp in m_ControlPointRelations.Where(n => n.DasGroupOid == newParent.OID))
                        {
                            tn.Nodes.Add(new TreeNode(cp.ControlPointName, 1, 1) {Tag = 0});
                        }
                    }
                }

                AddChildren(newParent, groups, tn, includeControlPoints);
            }
        }
    }
}
