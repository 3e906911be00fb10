/*
 * Xceed grid data cell template that holds alignment, frame, viewer-manager and click-handling
 * settings as plain settable properties for the interface it implements.
 */
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Viewers;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
    public class CustomDataCellTemplate : DataCellTemplate, ICustomDataCellTemplate
    {
        /// <summary>
        /// The default template uses the Custom cell style and is read-only.
        /// </summary>
        public CustomDataCellTemplate() : this(CellStyle.Custom, true)
        { }

        /// <summary>
        /// Lets subclasses choose a different cell style or read-only flag.
        /// </summary>
        protected CustomDataCellTemplate(CellStyle cellStyle, bool readOnly) : base(cellStyle, readOnly)
        {
        }


        #region ICustomDataCellTemplate

        public Xceed.Grid.HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public Color FrameColor { get; set; }

        public ButtonBorderStyle FrameStyle { get; set; }

        public CellViewerManager ViewerManager { get; set; }

        public bool HandleClick { get; set; }

        public bool HandleDoubleClick { get; set; }

        #endregion
    }
}
