/*
 * Holds a drag source control and a drop type, which is -1 unless set.
 */
using System.Windows.Forms;


namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
    public class ULXceedDragItemType
    {
        public Control DataSource;

        public int DropType = -1;
    }
}
