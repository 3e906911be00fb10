/*
 * Editable custom cell template. When EditorManager is set, DataRowTemplate installs it on the
 * column. The two flags decide whether edit enter/leave and key-press events are forwarded.
 */
using Xceed.Grid.Editors;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template
{
    public class EditableDataCellTemplate : CustomDataCellTemplate, IEditableDataCellTemplate
    {
        public EditableDataCellTemplate()
            : base(CellStyle.Editable, false)
        {
        }

        //----------------------------------------------------------------------------------				
        public bool HandleEditLeft { get; set; }
        public bool HandleKeyPress { get; set; }
        public CellEditorManager EditorManager { get; set; }
        //----------------------------------------------------------------------------------		
    }
}
