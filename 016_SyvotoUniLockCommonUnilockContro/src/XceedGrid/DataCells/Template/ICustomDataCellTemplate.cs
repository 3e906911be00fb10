/*
 * Template for a custom grid cell. It adds flags for whether clicks and double-clicks are handled,
 * the content's alignment, a frame colour and border style, and the Xceed viewer manager that
 * shows the cell's value.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Viewers;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{    
    public interface ICustomDataCellTemplate : IDataCellTemplate
    {
        bool HandleClick { get; set; }
        bool HandleDoubleClick { get; set; }

        /// <summary>
        /// Fully qualified because System.Windows.Forms, also imported here, declares a
        /// HorizontalAlignment of its own.
        /// </summary>
        Xceed.Grid.HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }

        Color FrameColor { get; set; }
        ButtonBorderStyle FrameStyle { get; set; }

        CellViewerManager ViewerManager { get; set; }
    }
}
