/*
 * Keeps a fixed column layout for each log search kind and applies the layout for the current Kind
 * to a LogList grid. The grid's Tag remembers which kind was last built, so repeated calls are
 * cheap. Each built column stores its ColumnInfo in its own Tag. ShowNoResult reads those Tags
 * back to place a message in the column marked DefaultColumn. Layouts are created once in the
 * constructor, so values such as the camera column's visibility are fixed at that point. Callers
 * set Kind, then call SetControlColumns, then add rows with AddItem or ShowNoResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.AdgangsEditor.Properties;
using System.Collections.Concurrent;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public sealed class LogGridControlInfo
    {
        #region Variabler
        /// <summary>
        /// These names are given to grid columns so that code elsewhere can find the columns by
        /// name instead of by index.
        /// </summary>
        public const string COLUMN_CONTROL_POINT_NAME = "COLUMN_CONTROL_POINT_NAME";
        public const string COLUMN_CONTROL_POINT_OID = "COLUMN_CONTROL_POINT_OID";
        public const string COLUMN_CONTROL_POINT_DATETIME = "COLUMN_CONTROL_POINT_DATETIME";
        public const string COLUMN_CAMERA = "COLUMN_CAMERA";

        /// <summary>
        /// This is the Kind a new instance starts with, before any caller changes it.
        /// </summary>
        public const LogSearchKind DEFAULT_VIEW = LogSearchKind.SearchForLogs;

        private LogSearchKind m_Kind;   // Resultattype ud af logsøgningen
        /// <summary>
        /// Holds one column list per search kind. It is filled only by PrepareDefaultSettings, with
        /// four kinds: SearchForLogs, DBLog, PersonPresence and VisitorLog.
        /// </summary>
        private IDictionary<LogSearchKind, List<ColumnInfo>> m_ColumnStandards;

        private readonly LogList m_RefToLogList;
        private readonly System.Windows.Forms.ImageList m_ObjectTypeImgList;
        private readonly List<long> m_ControlpointsAssociatedCameras;
        #endregion _Variabler

        /// <summary>
        /// The camera list must not be null, because PrepareDefaultSettings reads its Count to
        /// decide whether the camera column is visible.
        /// </summary>
        public LogGridControlInfo(ref LogList logList, List<long> ControlpointsAssociatedCameras)
        {
            m_Kind = DEFAULT_VIEW;
            m_RefToLogList = logList;
            m_ControlpointsAssociatedCameras = ControlpointsAssociatedCameras;
            // This must run after the camera list is stored, since building the general log layout
            // reads it.
            PrepareDefaultSettings();// Opret standard visning

            // Images are keyed by the integer value of each UniLockObjectType written as a string,
            // so a lookup needs the same conversion.
            m_ObjectTypeImgList = new System.Windows.Forms.ImageList { ImageSize = new System.Drawing.Size(16, 16) };
            m_ObjectTypeImgList.Images.Add(((int)UniLockObjectType.Person).ToString(), Resources.IMG153_User_3_16_n_p_16x16);
            m_ObjectTypeImgList.Images.Add(((int)UniLockObjectType.PersonGroup).ToString(), Resources.IMG153_User_Group_1_16_n_p_16x16);
            m_ObjectTypeImgList.Images.Add(((int)UniLockObjectType.ControlPoint).ToString(), Resources.IMG153_Exit_Door_1_16_n_p_16x16);
            m_ObjectTypeImgList.Images.Add(((int)UniLockObjectType.Calendar).ToString(), Resources.IMG153_Calendar_2_Month_16_n_p_16x16);
        }

        /// <summary>
        /// Changing Kind does not rebuild the grid; SetControlColumns must be called afterwards.
        /// </summary>
        public LogSearchKind Kind
        {
            get { return m_Kind; }
            set { m_Kind = value; }
        }

        /// <summary>
        /// Initialiserer kolonnerne der skal vises i listen
        /// </summary>
        public void SetControlColumns()
        {
            // Yields null when the grid's Tag is empty or holds something other than a
            // LogSearchKind, which forces a rebuild.
            LogSearchKind? tagged = m_RefToLogList.Tag as LogSearchKind?;
            if (tagged.HasValue && tagged == Kind) return; // Nothing to do


            // Removing the old columns first means columns from a previous kind never mix with the
            // new layout.
            m_RefToLogList.Columns.Clear();
            int i = 0;

            // The dictionary indexer throws KeyNotFoundException for any Kind outside the four
            // registered layouts.
            foreach (var ci in m_ColumnStandards[Kind])
            {
                var dgvCol = m_RefToLogList.CreateHeader(ci.ColumnText, ci.ColumnWidth);

                /// Vælg overrides for standard kolonne header
                if (ci.ColumnStyle != null)
                {
                    // The same style object is used for both the cells and the header. In the
                    // general log layout, the PC and K-punkt time columns share one right-aligned
                    // instance, so changing it affects both columns.
                    var style = ci.ColumnStyle;
                    dgvCol.DefaultCellStyle = style;
                    dgvCol.HeaderCell.Style = style;
                }

                // An empty Name leaves whatever name CreateHeader gave the column.
                if (!string.IsNullOrEmpty(ci.Name)) dgvCol.Name = ci.Name;
                dgvCol.Visible = ci.Visible;
                dgvCol.Resizable = ci.Resizable;

                // The ColumnInfo is kept on the column so that ShowNoResult can tell which column
                // is the default.
                dgvCol.Tag = ci;
                // Sortable columns get programmatic sorting. Non-sortable ones, such as the camera
                // column, keep the sort mode that CreateHeader set.
                if (ci.Sortable) dgvCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                // The post-increment compares the index before it advances. In the general layout
                // of 11 columns, only index 10 (Operatør) matches, so the last column fills the
                // remaining width.
                if (m_ColumnStandards[Kind].Count - 1 == i++)
                {
                    dgvCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                }
                m_RefToLogList.Columns.Add(dgvCol);
            }
            // Recording the built kind lets the next call with the same Kind return early.
            m_RefToLogList.Tag = Kind; // Marker that we have initialized this tag is the group view
        }


        private void PrepareDefaultSettings()
        {
            // The capacity of 4 matches the number of layouts added below.
            m_ColumnStandards = new Dictionary<LogSearchKind, List<ColumnInfo>>(4);

            // [GENERAL LOG]
            System.Windows.Forms.DataGridViewCellStyle style = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight};

            // Properties that are not set keep the ColumnInfo defaults: sortable, visible, width
            // 50. The two hidden columns carry data in each row without showing it.
            var columns = new List<ColumnInfo>
            {
                new ColumnInfo {ColumnText = "PC tid", ColumnWidth = 140, ColumnStyle = style}, // Dato
                new ColumnInfo {ColumnText = "K-punkt tid", ColumnWidth = 140, ColumnStyle = style}, // Dato
                new ColumnInfo {ColumnText = "Hændelse", ColumnWidth = 240, DefaultColumn = true}, // Hændelse
                new ColumnInfo {ColumnText = "Info", ColumnWidth = 360}, // Info
                new ColumnInfo {ColumnText = "Sted", ColumnWidth = 150, Name=COLUMN_CONTROL_POINT_NAME}, // Sted
                new ColumnInfo {ColumnText = string.Empty, ColumnWidth = 25, ColumnStyle = new System.Windows.Forms.DataGridViewCellStyle {Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter},
                    Sortable = false, Resizable = System.Windows.Forms.DataGridViewTriState.False, Name = COLUMN_CAMERA, Visible = m_ControlpointsAssociatedCameras.Count > 0 },
                new ColumnInfo {Name = COLUMN_CONTROL_POINT_OID, Visible = false}, // Control Point OID
                new ColumnInfo {Name = COLUMN_CONTROL_POINT_DATETIME, Visible = false }, // Control Point DateTime
                new ColumnInfo {ColumnText = "Foretaget af", ColumnWidth = 150}, // Foretaget af
                new ColumnInfo {ColumnText = "Alarm afstillings tid", ColumnWidth = 140}, // Dato
                new ColumnInfo {ColumnText = "Operatør", ColumnWidth = 150}, // Operatør          
            };
            m_ColumnStandards.Add(LogSearchKind.SearchForLogs, columns);

            // [DATABASE LOG]
            columns = new List<ColumnInfo>
            {
                new ColumnInfo {ColumnText = "PC tid", ColumnWidth = 140}, // Dato
                new ColumnInfo {ColumnText = "Hændelse", ColumnWidth = 360, DefaultColumn = true}, // Hændelse
                new ColumnInfo {ColumnText = "Info", ColumnWidth = 360}, // Info
				new ColumnInfo {ColumnText = "Operatør", ColumnWidth = 150}, // Operatør
                new ColumnInfo {ColumnText = "PC", ColumnWidth = 150}, // PC
            };
            m_ColumnStandards.Add(LogSearchKind.DBLog, columns);

            // [PERSON PRESENCE LOG]
            columns = new List<ColumnInfo>
            {
                new ColumnInfo {ColumnText = "Person", DefaultColumn = true, ColumnWidth = 300, Sortable = true}, // Person
                new ColumnInfo {ColumnText = "Status", Sortable = true}, // Status
            };
            // The Status column has no width set, so it starts at the default width of 50.
            m_ColumnStandards.Add(LogSearchKind.PersonPresence, columns);

            // [VISITOR LOG]
            columns = new List<ColumnInfo>
            {
                new ColumnInfo {ColumnText = "Person", DefaultColumn = true, ColumnWidth = 300}, // Person
                new ColumnInfo {ColumnText = "Antal gange brugt", ColumnWidth = 120, ColumnStyle = style}, // Antal gange brugt
                new ColumnInfo {ColumnText = "Sidst brugt"}, // Sidst brugt
            };
            m_ColumnStandards.Add(LogSearchKind.VisitorLog, columns);
        }

        /// <summary>
        /// Reads the stored layout rather than the grid. Hidden columns and columns with empty text
        /// are left out. For SearchForLogs, the camera, OID and control point time columns are
        /// dropped, leaving 8 of 11 headers.
        /// </summary>
        public List<string> GetColumnHeaders(LogSearchKind searchKind)
        {
            return (from ci in m_ColumnStandards[searchKind] where ci.Visible && !string.IsNullOrEmpty(ci.ColumnText) select ci.ColumnText).ToList();
        }


        /// <summary>
        /// Tilføj post til tabellen
        /// </summary>
        /// <param name="rowData"></param>
        public void AddItem(object[] rowData)
        {
            // A null row is ignored rather than added.
            if(rowData != null)   m_RefToLogList.Rows.Add(rowData);
        }

        /// <summary>
        /// This relies on SetControlColumns having run, because every column's Tag is cast to
        /// ColumnInfo. The row gets one cell per current column.
        /// </summary>
        public void ShowNoResult()
        {
            var rowData = new List<object>();
            for (int i = 0; i < m_RefToLogList.Columns.Count; i++)
            {
                ColumnInfo ci = (ColumnInfo)m_RefToLogList.Columns[i].Tag;
                // Only the DefaultColumn cell gets the no-result text; every other cell is empty.
                rowData.Add(ci.DefaultColumn ? AdgangsEditorResources.LogControlInfo_NoLogWithSearch : string.Empty);
            }
            Action<object[]> uiAdd = AddItem;
            // AddItem is handed to the Call extension together with the grid instead of being
            // invoked directly.
            uiAdd.Call(m_RefToLogList, rowData.ToArray());
        }

    }

    /// <summary>
    ///  Information som vedrører en kolonne i loglisten
    /// </summary>
    internal class ColumnInfo
    {
        public string ColumnText { get; set; }
        public int ColumnWidth { get; set; }
        public bool Sortable { get; set; }
        public bool DefaultColumn { get; set; }
        public System.Windows.Forms.DataGridViewCellStyle ColumnStyle { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public System.Windows.Forms.DataGridViewTriState Resizable { get; set; }

        /// <summary>
        /// The defaults make a column sortable and visible, 50 wide, with a placeholder header. Any
        /// layout entry that omits ColumnText shows that placeholder unless the column is hidden.
        /// </summary>
        public ColumnInfo()
        {
            ColumnText = "Mangler overskrift!";
            ColumnWidth = 50;
            Sortable = true;
            DefaultColumn = false;
            ColumnStyle = null;
            Name = string.Empty;
            Visible = true;
            Resizable = System.Windows.Forms.DataGridViewTriState.NotSet;
        }
    }
}
