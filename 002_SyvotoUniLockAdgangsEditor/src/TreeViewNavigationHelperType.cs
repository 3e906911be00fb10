using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Steps through the objects (ObjectType, the persons) of a window's group tree (first, last,
    /// next, previous) by selecting their nodes in the tree. The tree lists groups (GroupType);
    /// each group node gets a node for each of its persons, tagged with the person's OID, in the
    /// order of their names.
    /// </summary>
    public class TreeViewNavigationHelperType
    {
        private readonly TreeView m_TreeView;
        private readonly List<TreeNode> m_Nodes = new List<TreeNode>();
        private dbOIDDictionary m_ObjectNames;

        public TreeViewNavigationHelperType(TreeView treeView, UniLockObjectType objectType, UniLockObjectType groupType)
        {
            m_TreeView = treeView;
            ObjectType = objectType;
            GroupType = groupType;
        }

        public UniLockObjectType ObjectType { get; }

        public UniLockObjectType GroupType { get; }

        /// <summary>Adds the persons of the group whose OID the group node carries as its Tag.</summary>
        public void Add(TreeNode groupNode)
        {
            if (m_ObjectNames == null && !ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ObjectNames, ObjectType).IsOk)
            {
                return;
            }

            if (!ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup((long)groupNode.Tag, out List<long> members).IsOk)
            {
                return;
            }

            foreach (var oid in members.Where(m_ObjectNames.Elements.ContainsKey).OrderBy(oid => m_ObjectNames.Elements[oid]))
            {
                var node = new TreeNode { Tag = oid, Text = m_ObjectNames.Elements[oid] };
                groupNode.Nodes.Add(node);
                m_Nodes.Add(node);
            }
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
