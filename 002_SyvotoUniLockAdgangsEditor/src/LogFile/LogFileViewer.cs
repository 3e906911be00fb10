/*
 * Displays the log files of one log file setup in a two-pane window, with a grid of log file
 * tokens on the left and a grid of the chosen file's items on the right. Populate stores the setup
 * and fetches the token list through the service client. When the tokens model reports a new
 * current token, the file is loaded, its build number picks the row colors and decides whether the
 * level checkboxes appear, and the contents grid is rebound. While the form is open, dispatcher
 * messages for the same setup reload the token list or add newly written items to the open file.
 * The three level checkboxes rebuild the filter while keeping the current row at the same distance
 * from the top of the grid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    /// <summary>
    /// Form that joins two models to two Xceed grids and to the service client's log file data and
    /// messages.
    /// </summary>
    public class LogFileViewer: _UIBaseWithMinimumSize, 
        IPositionedForm, IULForm
    {
        /// <summary>
        /// Height shared by the contents grid's column manager row and its data rows.
        /// </summary>
        private const int DEFAULT_ROW_HEIGHT = 18;

        /// <summary>
        /// Supplies the checkbox back colors and the per-item row, highlight and grid colors.
        /// </summary>
        private readonly LogFileContentsViewColorPalette    m_ColorPalette;
        private readonly LogFileContentsViewSetup           m_ContentsViewSetup;

        /// <summary>
        /// Backs the left grid; its CurrentTokenChanged event drives loading of a file's contents.
        /// </summary>
        private readonly LogFileTokensModel                 m_TokensModel;
        /// <summary>
        /// Backs the right grid and holds the filter, the current item and the SelectLastEnabled
        /// state that drives the Auto scroll button.
        /// </summary>
        private readonly LogFileContentsModel               m_ContentsModel;

        /// <summary>
        /// Title read in OnLoad, reused by Populate when no caption is given.
        /// </summary>
        private string                                      m_Caption;

        private ULColumnManagerRow                          m_ContentsViewCmr;

        /// <summary>
        /// Set by Populate; used to fetch tokens, load files, choose filter support and match
        /// incoming messages.
        /// </summary>
        private LogFileSetupBase                            m_Setup;
        /// <summary>
        /// Build number of the loaded file, parsed from its UniLock info; it selects colors and
        /// filter support.
        /// </summary>
        private int                                         m_ProgramBuildNumber;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgTokensView;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgContentsView;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button bSelectLast;
        private System.Windows.Forms.CheckBox cbImportNormalLogs;
        private System.Windows.Forms.CheckBox cbImportWarningLogs;
        private System.Windows.Forms.CheckBox cbImportErrorLogs;

        /// <summary>
        /// InitializeComponent runs first because it creates the checkboxes and grids used below;
        /// the palette and models are created before InitTokensView and InitContentsView, which
        /// bind to the model sources and read palette colors.
        /// </summary>
        public LogFileViewer()
        {
            InitializeComponent();

            m_ColorPalette = new LogFileContentsViewColorPalette();
            m_ContentsViewSetup = new LogFileContentsViewSetup();

            m_TokensModel = new LogFileTokensModel();
            m_TokensModel.CurrentTokenChanged += UiOnCurrentTokenChanged;

            m_ContentsModel = new LogFileContentsModel();
            m_ContentsModel.CurrentItemChanged += UiOnCurrentItemChanged;
            m_ContentsModel.SelectLastEnabledChanged += UiOnContentsViewSelectLastEnabledChanged;

            cbImportNormalLogs.BackColor = m_ColorPalette.NormalBackColor;
            cbImportWarningLogs.BackColor = m_ColorPalette.WarningBackColor;
            cbImportErrorLogs.BackColor = m_ColorPalette.ErrorBackColor;

            InitTokensView();
            InitContentsView();
        }

        /// <summary>
        /// Identifies this window by the LogFileViewer object type.
        /// </summary>
        public override int WindowNumber => (int)UniLockObjectType.LogFileViewer;

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        public void Populate(LogFileSetupBase setup, string caption = "", LogFileToken selectedToken = null)
        {
            // An empty caption restores the title saved in OnLoad, while any other caption is
            // formatted into the LOG_FILES resource text.
            Text = String.IsNullOrEmpty(caption) ? m_Caption : String.Format(UnilockResources.LOG_FILES, caption);
            m_Setup = setup;

            // Passing selectedToken lets the caller open the viewer on a given file; null leaves
            // the choice to the tokens model.
            PopulateTokens(selectedToken);
        }

        protected override void OnLoad(EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);

            // Saves the designer title so Populate can fall back to it.
            m_Caption = Text;

            // Subscribes only when a dispatcher exists, and OnClosing removes the same two
            // handlers so the dispatcher stops calling into a closed form.
            if(ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.AvailableLogFilesMessage += OnAvailableLogFilesMessage;
                ULServiceClient.UniqueInstance.EventDispatcher.LogFileWriteMessage += OnLogFileWriteMessage;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if(ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.AvailableLogFilesMessage -= OnAvailableLogFilesMessage;
                ULServiceClient.UniqueInstance.EventDispatcher.LogFileWriteMessage -= OnLogFileWriteMessage;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Loads the file for the newly current token under a wait cursor, restoring the previous
        /// cursor in finally even when loading throws.
        /// </summary>
        private void UiOnCurrentTokenChanged(object sender, LogFileTokenEventArgs e)
        {
            Cursor cursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                LogFileRoot rootObject;
                ULServiceClient.UniqueInstance.Data.LoadFromLogFile(out rootObject, m_Setup, e.Token);

                // A missing UniLock info block or a Build string that is not an integer leaves the
                // fixed fallback build number below; TryParse writes the field directly on
                // success.
                if (rootObject.UniLockInfo == null || !int.TryParse(rootObject.UniLockInfo.Build, out m_ProgramBuildNumber))
                {
                    m_ProgramBuildNumber = 146;
                }

                // The build number must be set first, because the filter choice here and the
                // palette calls made while rows are added both depend on it.
                SetFilterEnabling();
                // The grid is unbound while the model is repopulated and rebound afterwards, so it
                // rebuilds its rows from the new contents.
                UnbindSourceContentsView();
                m_ContentsModel.Populate(rootObject);
                BindSourceContentsView();
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Recolors the selection styles for the new current item, so the highlight follows that
        /// item's colors for this build.
        /// </summary>
        private void UiOnCurrentItemChanged(object sender, LogFileItemEventArgs e)
        {
            ULXceedGridUtils.SetSelectionVisualStyle(ulxgContentsView.SelectionVisualStyle, 
                ulxgContentsView.InactiveSelectionVisualStyle, 
                m_ColorPalette.GetForeColorHighlight(m_ProgramBuildNumber, e.Item), 
                m_ColorPalette.GetBackColorHighlight(m_ProgramBuildNumber, e.Item));
        }

        /// <summary>
        /// Colors each row as the grid adds it, using the item behind the row view; rows whose
        /// source is not a LogFileItemView keep their default color.
        /// </summary>
        private void UiOnContentsViewAddingDataRow(object sender, Xceed.Grid.AddingDataRowEventArgs e)
        {
            LogFileItemView logFileItemView = e.DataRow.SourceObject as LogFileItemView;
            if (logFileItemView != null)
            {
                LogFileItem logFileItem = logFileItemView.GetItem();
                e.DataRow.BackColor = m_ColorPalette.GetBackColor(m_ProgramBuildNumber, logFileItem);
            }
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void UiOnContentsViewSelectLastEnabledChanged(object sender, EventArgs e)
        {
            // Routed through SafeInvoker.Call with this form, like the dispatcher message handlers
            // below, instead of setting the button directly.
            SafeInvoker.Call(new Action(() => bSelectLast.Enabled = m_ContentsModel.SelectLastEnabled), this, null);
        }

        /// <summary>
        /// Reports the index of the last visible row to the contents model after each scroll.
        /// </summary>
        private void UiOnContentsViewFirstVisibleRowChanged(object sender, EventArgs e)
        {
            m_ContentsModel.LastVisibleItemIndexChanged(ULXceedGridUtils.GetLastVisibleRowIndex(ulxgContentsView));
        }

        /// <summary>
        /// Gives the grid focus, lets the model move to the last item, then clears the grid's
        /// selected rows.
        /// </summary>
        private void UiOnSelectLastItem(object sender, EventArgs e)
        {
            ulxgContentsView.Focus();
            m_ContentsModel.SelectLast();
            ulxgContentsView.SelectedRows.Clear();
        }

        /// <summary>
        /// Records how far the current row sits below the first visible row, filters, then scrolls
        /// so that offset is kept where the row count allows.
        /// </summary>
        private void UiOnFilterChanged(object sender, EventArgs e)
        {
            int scrollDeltaIndex = GetScrollDeltaIndex();

            ApplyFilter();
            SetScroll(scrollDeltaIndex);
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void OnAvailableLogFilesMessage(ULPollerServerEventArgs pollerArgs)
        {
            try
            {
                AvailableLogFilesMessage message = pollerArgs?.PollerData as AvailableLogFilesMessage;
                // Only messages whose setup hash code equals that of the shown setup are handled.
                if (message != null && message.LogFileSetup.GetHashCode() == m_Setup.GetHashCode())
                {
                    // The current token is passed on only when the source position is above zero,
                    // otherwise null, and the token list is then fetched again.
                    LogFileToken currentToken = m_TokensModel.Source.Position > 0 ? m_TokensModel.CurrentToken : null;
                    SafeInvoker.Call(new Action(() => PopulateTokens(currentToken)), this, null);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are traced and not rethrown, so a failing message does not propagate
                // back into the dispatcher.
                SyvotoTrace.Tracer.TraceError("LogFileViewer::OnAvailableLogFilesMessage" +
                            "  Exception  {0}", ex.ToString());
            }
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void OnLogFileWriteMessage(ULPollerServerEventArgs pollerArgs)
        {
            try
            {
                // Handles one written log item: an unknown token first reloads the token list with
                // that token selected, and the item is added only when its token id equals the
                // current token's id.
                LogFileWriteMessage message = pollerArgs?.PollerData as LogFileWriteMessage;
                if (message != null && message.LogFileSetup.GetHashCode() == m_Setup.GetHashCode())
                {
                    SafeInvoker.Call(new Action(() =>
                    {
                        if (!m_TokensModel.Contains(message.LogFileToken))
                        {
                            PopulateTokens(message.LogFileToken);
                        }

                        if (m_TokensModel.CurrentToken != null && message.LogFileToken.Id == m_TokensModel.CurrentToken.Id)
                        {
                            // The item goes in at the message's index; the grid is refreshed so
                            // the new row is drawn.
                            m_ContentsModel.Add(message.Index, message.LogFileItem);
                            ulxgContentsView.Refresh();

                            // While SelectLastEnabled is false, grid selection is cleared after
                            // each added item.
                            if (!m_ContentsModel.SelectLastEnabled)
                            {
                                ulxgContentsView.SelectedRows.Clear();
                            }
                        }
                    }), this, null);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("LogFileViewer::OnLogFileWriteMessage" +
                            "  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Configures the tokens grid inside BeginInit/EndInit so the property changes are applied
        /// as one batch before binding to the tokens source.
        /// </summary>
        private void InitTokensView()
        {
            ulxgTokensView.BeginInit();
            {
                ulxgTokensView.Clear();

                ulxgTokensView.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;

                //// Fixed Column Splitter lines
                ulxgTokensView.FixedColumnSplitter.Visible = false;

                // Apply new UI styling provided by Design team
                ulxgTokensView.OverrideUIStyle = true;

                // Row
                ulxgTokensView.RowSelectorPane.AllowRowResize = false;
                ulxgTokensView.RowSelectorPane.Visible = false;

                // Selection
                ulxgTokensView.SelectionMode = System.Windows.Forms.SelectionMode.One;

                // Tree
                ulxgTokensView.ShowTreeLines = false;

                // Don't waste time during scrolling
                ulxgTokensView.UIVirtualizationMode = Xceed.Grid.UIVirtualizationMode.None;

                // Hide Scrollbars
                ulxgTokensView.ScrollBars = Xceed.Grid.GridScrollBars.None;
                // Grid lines take the grid's own back color, which hides them.
                ulxgTokensView.GridLineColor = ulxgTokensView.BackColor;

                //// Column
                ulxgTokensView.FixedHeaderRows.Clear();

                // Binding comes last, after the grid is cleared and configured.
                ulxgTokensView.DataSource = m_TokensModel.Source;
            }
            ulxgTokensView.EndInit();
        }

        /// <summary>
        /// Rebuilds the contents grid: the row template, a custom column manager row and the seven
        /// columns; rows are only added later by BindSourceContentsView.
        /// </summary>
        private void InitContentsView()
        {
            // The row-coloring handler is detached during the rebuild and reattached at the end,
            // so repeated calls still leave one subscription.
            ulxgContentsView.AddingDataRow -= UiOnContentsViewAddingDataRow;

            ulxgContentsView.BeginInit();
            {
                ulxgContentsView.Clear();
                ulxgContentsView.DataRows.Clear();

                ulxgContentsView.ScrollBars = Xceed.Grid.GridScrollBars.Vertical;

                //// Fixed Column Splitter lines
                ulxgContentsView.FixedColumnSplitter.Visible = false;

                // Apply new UI styling provided by Design team
                ulxgContentsView.OverrideUIStyle = true;

                //// Row
                ulxgContentsView.RowSelectorPane.AllowRowResize = false;
                ulxgContentsView.RowSelectorPane.Visible = false;

                // Selection
                ulxgContentsView.SelectionMode = System.Windows.Forms.SelectionMode.One;

                // Tree
                ulxgContentsView.ShowTreeLines = false;

                // Don't waste time during scrolling
                ulxgContentsView.UIVirtualizationMode = Xceed.Grid.UIVirtualizationMode.None;

                // Hide Scrollbars
                ulxgContentsView.ScrollBars = Xceed.Grid.GridScrollBars.None;
                // Unlike the tokens grid, lines here use the palette's grid color.
                ulxgContentsView.GridLineColor = m_ColorPalette.GridColor;

                // The cell templates are built from the same column list as the columns set up
                // below, so each cell's field name matches a column.
                ulxgContentsView.DataRowTemplate = GetContentsViewDataRowTemplate();

                //// Column
                ulxgContentsView.FixedHeaderRows.Clear();

                //// Column Manager Row
                {
                    // Both selection styles start from the default style; UiOnCurrentItemChanged
                    // later recolors them per item.
                    ulxgContentsView.SelectionVisualStyle = ulxgContentsView.InactiveSelectionVisualStyle = ULXceedGridUtils.GetDefaultVisualStyle();

                    m_ContentsViewCmr = new ULColumnManagerRow(DEFAULT_ROW_HEIGHT);

                    // The column manager row's handler is hooked before InitColumnSetups sets up
                    // the columns.
                    ulxgContentsView.ColumnAdded += m_ContentsViewCmr.OnColumnAdded;
                    ulxgContentsView.FixedHeaderRows.Add(m_ContentsViewCmr);
                }
                
                ulxgContentsView.InitColumnSetups(GetContentsViewColumnSetups(), false, false);
            }
            ulxgContentsView.EndInit();

            ulxgContentsView.AddingDataRow += UiOnContentsViewAddingDataRow;
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private List<ULXceedColumn> GetContentsViewColumnSetups()
        {
            // Six fitted columns take their resize widths from the view setup; the untitled last
            // column is stretched with a minimum width of 0 so it fills any space left on the
            // right.
            return new List<ULXceedColumn>
            {
                new ULXceedColumn(m_ContentsViewSetup.ColumnNameIndex, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthIndex})
                {
                    Title = UnilockResources.LOG_FILE_ITEM_VIEW_INDEX,
                    HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameTime, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthTime})
                {
                    Title = UnilockResources.LOG_FILE_ITEM_VIEW_TIME
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameObjectType, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthObjectType})
                {
                    Title = UnilockResources.LOG_FILE_ITEM_VIEW_TYPE
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameFunction, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthFunction})
                {
                    Title = UnilockResources.LOG_FILE_ITEM_VIEW_FUNCTION
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameObjectName, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthObjectName})
                {
                    Title = UnilockResources.NAME
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameResult, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.FitWidth, ResizeColumnWidth = m_ContentsViewSetup.ColumnWidthResult})
                {
                    Title = UnilockResources.LOG_FILE_ITEM_VIEW_RESULT
                },

                new ULXceedColumn(m_ContentsViewSetup.ColumnNameEmpty, typeof(string), 
                    new ColumnWidth{ SizeType = ColumnSizeType.Stretched, MinWidth = 0})
                {
                    Title = String.Empty
                },
            };
        }

        /// <summary>
        /// Rows can become current and selected, use the shared row height, and show text that does
        /// not fit in a tooltip.
        /// </summary>
        private DataRowTemplate GetContentsViewDataRowTemplate()
        {
            var dataRowTemplate = new DataRowTemplate
            {
                CanBeCurrent = true,
                CanBeSelected = true,
                DataCellTemplates = GetContentsViewDataCellTemplates(),
                Height = DEFAULT_ROW_HEIGHT,
                OverrideUIStyle = true,
                ShowLongTextInToolTip = true
            };

            return dataRowTemplate;
        }

        private List<IDataCellTemplate> GetContentsViewDataCellTemplates()
        {
            var dataCellTemplates = new List<IDataCellTemplate>();
            // Produces one default cell template per column, keyed by that column's field name.
            foreach (ULXceedColumn column in GetContentsViewColumnSetups())
            {
                dataCellTemplates.Add(new DefaultDataCellTemplate
                {
                    FieldName = column.FieldName
                });
            }

            return dataCellTemplates;
        }

        /// <summary>
        /// Binds the contents source, moves to its last item so the newest entry is current, then
        /// clears the grid's selected rows.
        /// </summary>
        private void BindSourceContentsView()
        {
            ulxgContentsView.DataSource = m_ContentsModel.Source;
            m_ContentsModel.Source.MoveLast();

            ulxgContentsView.SelectedRows.Clear();
        }

        /// <summary>
        /// Clears selection before dropping the data source, then removes any data bindings.
        /// </summary>
        private void UnbindSourceContentsView()
        {
            ulxgContentsView.SelectedRows.Clear();
            ulxgContentsView.DataSource = null;

            ulxgContentsView.DataBindings.Clear();
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void PopulateTokens(LogFileToken selectedToken)
        {
            List<LogFileToken> tokens;
            // Fetches the tokens for the current setup and lets the model choose the current one,
            // preferring selectedToken.
            ULServiceClient.UniqueInstance.Data.GetLogFileTokens(out tokens, m_Setup);
            
            m_TokensModel.Populate(tokens, selectedToken);

            if (m_TokensModel.CurrentToken != null)
            {
                this.ulxgTokensView.SelectedRows.Clear();
                // Selects the grid row at the model's position, which relies on grid rows being in
                // source order.
                this.ulxgTokensView.SelectedRows.Add(ulxgTokensView.DataRows[m_TokensModel.Source.Position]);
            }
        }

        [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
        private void SetFilterEnabling()
        {
            // Builds that support filtering show the three checkboxes and filter with their
            // current states; for other builds they are hidden and all checked, so no level stays
            // excluded, and any box that actually changes raises UiOnFilterChanged.
            if (LogFileFormattingUtils.GetFilterEnabled(m_ProgramBuildNumber, m_Setup.Kind))
            {
                cbImportNormalLogs.Visible = cbImportWarningLogs.Visible = cbImportErrorLogs.Visible = true;
                ApplyFilter();
            }
            else
            {
                cbImportNormalLogs.Visible = cbImportWarningLogs.Visible = cbImportErrorLogs.Visible = false;
                cbImportNormalLogs.Checked = cbImportWarningLogs.Checked = cbImportErrorLogs.Checked = true;
            }
        }

        /// <summary>
        /// Example: current item at 50 with row 40 first visible gives 10.
        /// </summary>
        private int GetScrollDeltaIndex()
        {
            return m_ContentsModel.Source.Position - ULXceedGridUtils.GetFirstVisibleRowIndex(ulxgContentsView);
        }

        /// <summary>
        /// Filters by the three checkbox states; a negative position means no current item, so
        /// selection is left alone.
        /// </summary>
        private void ApplyFilter()
        {
            var logFileImportFiltering = new LogFileImportFiltering(cbImportNormalLogs.Checked, cbImportWarningLogs.Checked, cbImportErrorLogs.Checked);

            m_ContentsModel.ApplyFilter(logFileImportFiltering);
            if (m_ContentsModel.Source.Position >= 0)
            {
                ulxgContentsView.SelectedRows.Clear();
                if (m_ContentsModel.SelectLastEnabled)
                {
                    // The current row is selected again only while SelectLastEnabled is true.
                    ulxgContentsView.SelectedRows.Add(ulxgContentsView.DataRows[m_ContentsModel.Source.Position]);
                }
            }
        }

        private void SetScroll(int scrollDeltaIndex)
        {
            // Nothing to scroll to without rows or a current item, and returning here also keeps
            // the DataRows lookups below in range.
            if (m_ContentsModel.Source.Count == 0 || m_ContentsModel.Source.Position < 0)
            {
                return;
            }

            // Puts the remembered offset back above the current row; when SelectLastEnabled is
            // false, the current row is also brought into view in case the clamped scroll left it
            // out of sight.
            ulxgContentsView.FirstVisibleRow = ulxgContentsView.DataRows[GetFirstVisibleRowIndex(scrollDeltaIndex)];
            if (!m_ContentsModel.SelectLastEnabled)
            {
                ulxgContentsView.DataRows[m_ContentsModel.Source.Position].BringIntoView();
            }
        }

        /// <summary>
        /// Clamps the wanted first row to the source: with delta 10, position 30 gives 20, position
        /// 5 gives -5 and becomes 0, and results at or past Count become Count - 1.
        /// </summary>
        private int GetFirstVisibleRowIndex(int scrollDeltaIndex)
        {
            int firstVisibleRowIndex = m_ContentsModel.Source.Position - scrollDeltaIndex;
            if (firstVisibleRowIndex < 0)
            {
                firstVisibleRowIndex = 0;
            }
            else if (firstVisibleRowIndex >= m_ContentsModel.Source.Count)
            {
                firstVisibleRowIndex = m_ContentsModel.Source.Count - 1;
            }

            return firstVisibleRowIndex;
        }

        /// <summary>
        /// Disposes the designer container, which owns both grids.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tokens grid sits in a left panel fixed at 155 pixels, and the right
        /// panel's table puts the contents grid across all four columns above the three checked
        /// level checkboxes and the Auto scroll button, which starts disabled.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFileViewer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ulxgTokensView = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbImportNormalLogs = new System.Windows.Forms.CheckBox();
            this.bSelectLast = new System.Windows.Forms.Button();
            this.ulxgContentsView = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cbImportWarningLogs = new System.Windows.Forms.CheckBox();
            this.cbImportErrorLogs = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgTokensView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgContentsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ulxgTokensView);
            this.splitContainer1.Panel1MinSize = 155;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(1206, 730);
            this.splitContainer1.SplitterDistance = 155;
            this.splitContainer1.TabIndex = 0;
            // 
            // ulxgTokensView
            // 
            this.ulxgTokensView.AllowCellNavigation = false;
            this.ulxgTokensView.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgTokensView.AllowedDropTypes")));
            this.ulxgTokensView.DataRowTemplate = this.dataRowTemplate1;
            this.ulxgTokensView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgTokensView.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXgDragTypes.None;
            this.ulxgTokensView.FixedColumnSplitter.Visible = false;
            this.ulxgTokensView.FixedHeaderRows.Add(this.groupByRow1);
            this.ulxgTokensView.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ulxgTokensView.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgTokensView.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgTokensView.Location = new System.Drawing.Point(0, 0);
            this.ulxgTokensView.Name = "ulxgTokensView";
            this.ulxgTokensView.RowSearchColumn = 0;
            this.ulxgTokensView.RowSearchColumnName = "";
            this.ulxgTokensView.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.TopMatch;
            this.ulxgTokensView.RowSelectorPane.AllowRowResize = false;
            this.ulxgTokensView.RowSelectorPane.Visible = false;
            this.ulxgTokensView.Size = new System.Drawing.Size(155, 730);
            this.ulxgTokensView.TabIndex = 0;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbImportNormalLogs, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.bSelectLast, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ulxgContentsView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbImportWarningLogs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbImportErrorLogs, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1047, 730);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cbImportNormalLogs
            // 
            this.cbImportNormalLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbImportNormalLogs.Checked = true;
            this.cbImportNormalLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportNormalLogs.Location = new System.Drawing.Point(3, 705);
            this.cbImportNormalLogs.Name = "cbImportNormalLogs";
            this.cbImportNormalLogs.Size = new System.Drawing.Size(94, 20);
            this.cbImportNormalLogs.TabIndex = 1;
            this.cbImportNormalLogs.Text = "Info";
            this.cbImportNormalLogs.CheckedChanged += new System.EventHandler(this.UiOnFilterChanged);
            // 
            // bSelectLast
            // 
            this.bSelectLast.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.bSelectLast.Enabled = false;
            this.bSelectLast.Location = new System.Drawing.Point(969, 704);
            this.bSelectLast.Name = "bSelectLast";
            this.bSelectLast.Size = new System.Drawing.Size(75, 23);
            this.bSelectLast.TabIndex = 4;
            this.bSelectLast.Text = "&Auto scroll";
            this.bSelectLast.UseVisualStyleBackColor = true;
            this.bSelectLast.Click += new System.EventHandler(this.UiOnSelectLastItem);
            // 
            // ulxgContentsView
            // 
            this.ulxgContentsView.AllowCellNavigation = false;
            this.ulxgContentsView.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgContentsView.AllowedDropTypes")));
            this.tableLayoutPanel1.SetColumnSpan(this.ulxgContentsView, 4);
            this.ulxgContentsView.DataRowTemplate = this.dataRowTemplate2;
            this.ulxgContentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgContentsView.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXgDragTypes.None;
            this.ulxgContentsView.FixedColumnSplitter.Visible = false;
            this.ulxgContentsView.FixedHeaderRows.Add(this.groupByRow2);
            this.ulxgContentsView.FixedHeaderRows.Add(this.columnManagerRow2);
            this.ulxgContentsView.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgContentsView.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgContentsView.Location = new System.Drawing.Point(3, 3);
            this.ulxgContentsView.Name = "ulxgContentsView";
            this.ulxgContentsView.RowSearchColumn = 0;
            this.ulxgContentsView.RowSearchColumnName = "";
            this.ulxgContentsView.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.TopMatch;
            this.ulxgContentsView.RowSelectorPane.AllowRowResize = false;
            this.ulxgContentsView.RowSelectorPane.Visible = false;
            this.ulxgContentsView.Size = new System.Drawing.Size(1041, 695);
            this.ulxgContentsView.TabIndex = 0;
            this.ulxgContentsView.FirstVisibleRowChanged += new System.EventHandler(this.UiOnContentsViewFirstVisibleRowChanged);
            // 
            // groupByRow2
            // 
            this.groupByRow2.Visible = false;
            // 
            // cbImportWarningLogs
            // 
            this.cbImportWarningLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbImportWarningLogs.Checked = true;
            this.cbImportWarningLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportWarningLogs.Location = new System.Drawing.Point(103, 705);
            this.cbImportWarningLogs.Name = "cbImportWarningLogs";
            this.cbImportWarningLogs.Size = new System.Drawing.Size(94, 20);
            this.cbImportWarningLogs.TabIndex = 2;
            this.cbImportWarningLogs.Text = "Advarsler";
            this.cbImportWarningLogs.CheckedChanged += new System.EventHandler(this.UiOnFilterChanged);
            // 
            // cbImportErrorLogs
            // 
            this.cbImportErrorLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbImportErrorLogs.Checked = true;
            this.cbImportErrorLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportErrorLogs.Location = new System.Drawing.Point(203, 705);
            this.cbImportErrorLogs.Name = "cbImportErrorLogs";
            this.cbImportErrorLogs.Size = new System.Drawing.Size(94, 20);
            this.cbImportErrorLogs.TabIndex = 3;
            this.cbImportErrorLogs.Text = "Fejl";
            this.cbImportErrorLogs.CheckedChanged += new System.EventHandler(this.UiOnFilterChanged);
            // 
            // LogFileViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1206, 730);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogFileViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Logfiler";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ulxgTokensView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ulxgContentsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
