using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Steps through a window's group tree (first, last, next, previous) in the order its nodes
    /// were added, by selecting the node in the tree. The tree lists groups (GroupType) of the
    /// window's objects (ObjectType).
    /// </summary>
    public class TreeViewNavigationHelperType
    {
        private readonly TreeView m_TreeView;
        private readonly List<TreeNode> m_Nodes = new List<TreeNode>();

        public TreeViewNavigationHelperType(TreeView treeView, UniLockObjectType objectType, UniLockObjectType groupType)
        {
            m_TreeView = treeView;
            ObjectType = objectType;
            GroupType = groupType;
        }

        public UniLockObjectType ObjectType { get; }

        public UniLockObjectType GroupType { get; }

        public void Add(TreeNode node)
        {
            m_Nodes.Add(node);
        }

        public void SetNavigationToFirstElement()
        {
            Select(0);
        }

        public void SetNavigationToLastElement()
        {
            Select(m_Nodes.Count - 1);
        }

        /// <summary>
        /// Selects the node after the selected one; with none selected, the first. Stays on the last.
        /// </summary>
        public void SetNavigationToNextElement()
        {
            int index = m_Nodes.IndexOf(m_TreeView.SelectedNode);
            Select(index < 0 ? 0 : System.Math.Min(index + 1, m_Nodes.Count - 1));
        }

        /// <summary>
        /// Selects the node before the selected one; with none selected, the first. Stays on the first.
        /// </summary>
        public void SetNavigationToPrevElement()
        {
            int index = m_Nodes.IndexOf(m_TreeView.SelectedNode);
            Select(index <= 0 ? 0 : index - 1);
        }

        private void Select(int index)
        {
            if (index < 0 || index >= m_Nodes.Count)
            {
                return;
            }

            m_TreeView.SelectedNode = m_Nodes[index];
            m_Nodes[index].EnsureVisible();
        }
    }
}
