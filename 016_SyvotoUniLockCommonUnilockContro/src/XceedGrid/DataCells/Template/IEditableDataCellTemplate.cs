/*
 * Editable cell template: adds flags for handling edit-leave and key presses, and the Xceed editor
 * manager that edits the cell.
 */
using Xceed.Grid.Editors;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
    public interface IEditableDataCellTemplate : ICustomDataCellTemplate, IDataCellTemplate
    {
        bool HandleEditLeft { get; set; }
        bool HandleKeyPress { get; set; }

        CellEditorManager EditorManager { get; set; }
    }
}
