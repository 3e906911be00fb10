/*
 * Maps a poller tree element and a node status to an image index, and a TreeNode back to its
 * element.
 */
using System.Windows.Forms;


namespace Syvoto.UniLock.Common.UnilockControls
{
    public interface IPollerTreeImagelist
    {
        int GetImageIndex(
            PollerTreeElement objectType,
            Types.DataContracts.Enums.ULNodeStatus status);

        PollerTreeElement GetPollerTreeElement(
            TreeNode node);
    }
}
