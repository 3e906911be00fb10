/*
 * Row template contract: it holds the per-column cell templates and a flag for showing long text
 * in a tooltip. It raises events for a cell click or double-click, for entering and leaving edit
 * mode, for showing an editor, and for a change of an editor's value.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template
{
    public interface IDataRowTemplate
    {
        event Action<DataCell> CellClick;
        event Action<DataCell> CellDoubleClick;

        event Action<DataCell> CellEditEntered;
        event Action<DataCell> CellEditLeft;

        event Action<CellEditorManager> CellViewEditor;
        event Action<CellEditorManager, Type, object, bool> CellEditorValueChanged;

        List<IDataCellTemplate> DataCellTemplates { get; set; }

        bool ShowLongTextInToolTip { get; set; }
    }
}
