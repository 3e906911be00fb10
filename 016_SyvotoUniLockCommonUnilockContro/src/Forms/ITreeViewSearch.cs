using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Defines an interface for searching a Treeview based on a particular node.
    /// </summary>
    /// <typeparam name="T1">The type of the parameter used for the search criteria.</typeparam>
    /// <typeparam name="T2">The derived TreeNodeType for all the TreeeNodes</typeparam>
    /// <typeparam name="TResult">The results returned by the node search.</typeparam>
    public interface ITreeViewSearch<T1, T2, TResult> where T2:TreeNode
    {
        /// <summary>
        /// Get single node
        /// </summary>
        /// <param name="oid"></param>
        /// <returns></returns>
        TResult GetNode(T1 oid);

    }
    
}
