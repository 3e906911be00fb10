/*
 * Builds the row template that the Xceed grid copies for data rows, and turns cell-level grid
 * events into row-level events. The factory sets the row height (19 by default), the per-column
 * cell templates and the long-text tooltip flag. When the grid asks for a cell, CreateCell picks a
 * custom or default cell from the cell templates and hooks the cell's events to private handlers.
 * Those handlers raise the public events, passing the DataCell or the editor manager. Mouse enter
 * and leave show a cell's full text in a tooltip when it is wider than its column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls;
using Xceed.Grid;
using Xceed.Grid.Editors;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template
{
    public static class DataRowTemplateFactory
    {
        /// <summary>
        /// Without cell templates, every column gets a read-only default cell, and the height is
        /// left to the base row.
        /// </summary>
        public static DataRowTemplate Get(bool showLongTextInToolTip = false)
        {
            return new DataRowTemplate
            {
                ShowLongTextInToolTip = showLongTextInToolTip
            };
        }

        public static DataRowTemplate Get(List<IDataCellTemplate> dataCellTemplates, bool showLongTextInToolTip)
        {
            // 19 matches the icon column width used by the column factory.
            return Get(19, dataCellTemplates, showLongTextInToolTip);
        }

        public static DataRowTemplate Get(int defaultRowHeight, List<IDataCellTemplate> dataCellTemplates, bool showLongTextInToolTip)
        {
            return new DataRowTemplate
            {
                Height = defaultRowHeight,
                DataCellTemplates = dataCellTemplates,
                ShowLongTextInToolTip = showLongTextInToolTip
            };
        }
    }

    public class DataRowTemplate : Xceed.Grid.DataRow, IDataRowTemplate
    {
        public DataRowTemplate(RowSelector rowSelector) : base(rowSelector)
        {
            // Both public constructors start with an empty template list, so CreateCell can search
            // it without a null check.
            DataCellTemplates = new List<IDataCellTemplate>();
        }

        public DataRowTemplate()
        {
            DataCellTemplates = new List<IDataCellTemplate>();
        }

        /// <summary>
        /// Copy constructor used by CreateInstance. The template list is copied into a new list
        /// that holds the same template objects, so adding to one list does not change the other.
        /// </summary>
        protected DataRowTemplate(DataRowTemplate template) : base(template)
        {
            DataCellTemplates = new List<IDataCellTemplate>(template.DataCellTemplates);
            ShowLongTextInToolTip = template.ShowLongTextInToolTip;
        }

        /// <summary>
        /// CellClick and CellDoubleClick are raised only for custom cells whose template sets
        /// HandleClick or HandleDoubleClick.
        /// </summary>
        public event Action<DataCell> CellClick;
        public event Action<DataCell> CellDoubleClick;
        /// <summary>
        /// CellEditEntered and CellEditLeft are raised only for editable cells with HandleEditLeft
        /// set; CellKeyPress needs HandleKeyPress.
        /// </summary>
        public event Action<DataCell> CellEditEntered;
        public event Action<DataCell> CellEditLeft;
        public event Action<DataCell, KeyPressEventArgs> CellKeyPress;
        /// <summary>
        /// Raised when a column's editor manager activates its control.
        /// </summary>
        public event Action<CellEditorManager> CellViewEditor;
        /// <summary>
        /// The last argument is false when the editor control reported the change itself, and true
        /// when the grid is reading the value from the editor.
        /// </summary>
        public event Action<CellEditorManager, Type, object, bool> CellEditorValueChanged;
        /// <summary>A cell of a row made from this template got a new value (the cell is the sender).</summary>
        public event EventHandler CellValueChanged;
        /// <summary>The edit of a cell of a row made from this template ended (the cell is the sender).</summary>
        public event EventHandler EditEnded;
        //----------------------------------------------------------------------------------				
        public List<IDataCellTemplate> DataCellTemplates { get; set; }

        /// <summary>
        /// Read by the mouse enter and leave handlers to decide whether to set tooltips at all.
        /// </summary>
        public bool ShowLongTextInToolTip { get; set; }

        protected override Cell CreateCell(Column parentColumn)
        {
            // Only the first template with the column's FieldName is used and later duplicates are
            // ignored. A column with no match gets a default cell.
            IDataCellTemplate dataCellTemplate =
                DataCellTemplates.FirstOrDefault(c => c.FieldName == parentColumn.FieldName);

            // A Custom or Editable style whose template does not implement ICustomDataCellTemplate
            // also falls through to the default cell below.
            if (dataCellTemplate != null &&
                (dataCellTemplate.Style == CellStyle.Custom || dataCellTemplate.Style == CellStyle.Editable))
            {
                ICustomDataCellTemplate customDataCellTemplate = dataCellTemplate as ICustomDataCellTemplate;
                if (customDataCellTemplate != null)
                {
                    // The viewer manager is set on the column, so it applies to every cell in that
                    // column, not only to this one.
                    if (customDataCellTemplate.ViewerManager != null)
                        parentColumn.CellViewerManager = customDataCellTemplate.ViewerManager;

                    CustomDataCell customDataCell = new CustomDataCell(parentColumn)
                    {
                        HorizontalAlignment = customDataCellTemplate.HorizontalAlignment,
                        VerticalAlignment = customDataCellTemplate.VerticalAlignment,
                        FrameColor = customDataCellTemplate.FrameColor,
                        FrameStyle = customDataCellTemplate.FrameStyle,
                        ReadOnly = customDataCellTemplate.ReadOnly,
                        Trimming = StringTrimming.EllipsisCharacter
                    };

                    if (customDataCellTemplate.HandleClick)
                        customDataCell.Click += UiOnCellClick;

                    if (customDataCellTemplate.HandleDoubleClick)
                        customDataCell.DoubleClick += UiOnCellDoubleClick;

                    // Editable handling is nested here because editable templates are custom
                    // templates with extra settings. A Custom-style template skips this block.
                    if (dataCellTemplate.Style == CellStyle.Editable)
                    {
                        IEditableDataCellTemplate editableDataCellTemplate =
                            customDataCellTemplate as IEditableDataCellTemplate;

                        if (editableDataCellTemplate != null)
                        {
                            if (editableDataCellTemplate.EditorManager != null)
                            {
                                // Like the viewer manager, the editor manager belongs to the
                                // column. Its control activation and value reads are forwarded
                                // through CellViewEditor and CellEditorValueChanged.
                                parentColumn.CellEditorManager = editableDataCellTemplate.EditorManager;

                                parentColumn.CellEditorManager.ActivatingControl += UiOnActivatingControl;
                                parentColumn.CellEditorManager.GettingControlValue += UiOnGettingControlValue;

                                // Only a template control that implements IControlValueChanged can
                                // report value changes while editing. The lambda passes the
                                // column's editor manager as the sender so that
                                // UiOnControlValueChanged can cast it.
                                IControlValueChanged controlValueChanged =
                                    parentColumn.CellEditorManager.TemplateControl as IControlValueChanged;

                                if (controlValueChanged != null)
                                {
                                    controlValueChanged.ControlValueChanged +=
                                        (sender, args) =>
                                            UiOnControlValueChanged(parentColumn.CellEditorManager, args);
                                }
                            }

                            // HandleEditLeft wires both edit entry and edit leave.
                            if (editableDataCellTemplate.HandleEditLeft)
                            {
                                customDataCell.EditEntered += UiOnCellEditEntered;
                                customDataCell.EditLeft += UiOnCellEditLeft;
                            }

                            if (editableDataCellTemplate.HandleKeyPress)
                                customDataCell.KeyPress += UiOnCellKeyPress;
                        }
                    }

                    // These four handlers are attached to every cell, custom or default, so
                    // tooltips, CellValueChanged and EditEnded work in all columns.
                    customDataCell.MouseEnter += UiOnCellMouseEnter;
                    customDataCell.MouseLeave += UiOnCellMouseLeave;
                    customDataCell.ValueChanged += UiOnCellValueChanged;
                    // An editable cell's EditLeft can therefore reach two handlers: CellEditLeft
                    // when HandleEditLeft is set, and EditEnded always.
                    customDataCell.EditLeft += UiOnCellEditEnded;

                    return customDataCell;
                }
            }

            // Default cells are always read-only and never raise click, key-press or editor
            // events.
            DataCell dataCell = new DefaultDataCell(parentColumn)
            {
                ReadOnly = true,
                Trimming = StringTrimming.EllipsisCharacter
            };

            dataCell.MouseEnter += UiOnCellMouseEnter;
            dataCell.MouseLeave += UiOnCellMouseLeave;
            dataCell.ValueChanged += UiOnCellValueChanged;
            dataCell.EditLeft += UiOnCellEditEnded;

            return dataCell;
        }

        protected override Row CreateInstance()
        {
            // Returns a copy made by the copy constructor, which carries over the cell templates
            // and the tooltip flag.
            return new DataRowTemplate(this);
        }

        private void UiOnCellClick(object sender, EventArgs e)
        {
            // Senders that are not a DataCell are ignored, so subscribers always get a non-null
            // cell.
            DataCell dataCell = sender as DataCell;
            if (dataCell != null)
                CellClick?.Invoke(dataCell);
        }

        private void UiOnCellDoubleClick(object sender, EventArgs e)
        {
            DataCell dataCell = sender as DataCell;
            if (dataCell != null)
                CellDoubleClick?.Invoke(dataCell);
        }

        private void UiOnCellKeyPress(object sender, KeyPressEventArgs e)
        {
            DataCell dataCell = sender as DataCell;
            if (dataCell != null)
                CellKeyPress?.Invoke(dataCell, e);
        }

        private void UiOnCellEditEntered(object sender, EventArgs e)
        {
            DataCell dataCell = sender as DataCell;
            if (dataCell != null)
                CellEditEntered?.Invoke(dataCell);
        }

        private void UiOnCellEditLeft(object sender, EditLeftEventArgs e)
        {
            DataCell dataCell = sender as DataCell;
            if (dataCell != null)
                CellEditLeft?.Invoke(dataCell);
        }

        private void UiOnCellValueChanged(object sender, EventArgs e)
        {
            // Unlike the handlers above, this one passes the sender and event data through
            // unchanged.
            CellValueChanged?.Invoke(sender, e);
        }

        private void UiOnCellEditEnded(object sender, EditLeftEventArgs e)
        {
            EditEnded?.Invoke(sender, e);
        }

        private void UiOnCellMouseEnter(object sender, EventArgs e)
        {
            if (ShowLongTextInToolTip)
            {
                DataCell cell = sender as DataCell;
                // Only string values get a tooltip; for other values the current tooltip is left
                // as it is.
                if (cell?.GridControl != null && cell.Value is string)
                {
                    // When GetFittedWidth exceeds the column width, for example 140 against 100,
                    // the full text becomes the caption. Otherwise an empty caption is set.
                    string caption = cell.GetFittedWidth() > cell.ParentColumn.Width
                        ? cell.Value.ToString()
                        : string.Empty;

                    SetToolTip(cell.GridControl, caption);
                }
            }
        }

        private void UiOnCellMouseLeave(object sender, EventArgs e)
        {
            if (ShowLongTextInToolTip)
            {
                DataCell cell = sender as DataCell;
                // Leaving a cell sets an empty caption on the grid control.
                if (cell?.GridControl != null)
                    SetToolTip(cell.GridControl, string.Empty);
            }
        }

        private void UiOnActivatingControl(object sender, CellEditorEventArgs e)
        {
            CellEditorManager cellEditorManager = sender as CellEditorManager;
            if (cellEditorManager != null)
                CellViewEditor?.Invoke(cellEditorManager);
        }

        private void UiOnControlValueChanged(object sender, ControlValueChangedEventArgs e)
        {
            CellEditorManager cellEditorManager = sender as CellEditorManager;
            if (cellEditorManager != null)
                CellEditorValueChanged?.Invoke(cellEditorManager, e.ControlValueType, e.ControlValue, false);
        }

        /// <summary>
        /// Raised while the grid reads the editor's value. e.ValueDataType and e.CellValue are
        /// passed on, with true as the last argument.
        /// </summary>
        private void UiOnGettingControlValue(object sender, GettingEditorControlValueEventArgs e)
        {
            CellEditorManager cellEditorManager = sender as CellEditorManager;
            if (cellEditorManager != null)
                CellEditorValueChanged?.Invoke(cellEditorManager, e.ValueDataType, e.CellValue, true);
        }

        /// <summary>
        /// All tooltips go through the shared ToolTipSingleton, always with the arguments 150 and
        /// 75.
        /// </summary>
        private void SetToolTip(Control control, string caption)
        {
            ToolTipSingleton.SetToolTip(control, caption, 150, 75);
        }
    }
}
