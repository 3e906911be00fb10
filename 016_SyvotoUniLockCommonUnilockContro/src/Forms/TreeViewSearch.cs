using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Searches all nodes of a tree view, depth first from the top, and gives the first result the
    /// match function gives other than its type's default (null for a node).
    /// </summary>
    public class TreeViewSearch<T1, T2, TResult> : ITreeViewSearch<T1, T2, TResult> where T2 : TreeNode
    {
        private readonly TreeView m_TreeView;
        private readonly Func<T1, T2, TResult> m_Match;

        public TreeViewSearch(TreeView treeView, Func<T1, T2, TResult> match)
        {
            m_TreeView = treeView;
            m_Match = match;
        }

        public TResult GetNode(T1 oid)
        {
            return Search(oid, m_TreeView.Nodes);
        }

        private TResult Search(T1 oid, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                T2 typedNode = node as T2;
                if (typedNode != null)
                {
                    TResult result = m_Match(oid, typedNode);
                    if (!Equals(result, default(TResult)))
                        return result;
                }

                TResult childResult = Search(oid, node.Nodes);
                if (!Equals(childResult, default(TResult)))
                    return childResult;
            }

            return default(TResult);
        }
    }
}
