/*
 * Drives the editor form for a single KPunkt, from building its grids and tabs to saving it
 * through the service client. The constructor wires the persons-access and used-by grids and tags
 * the tab pages. The base tab control gets an ID-number grid, kept in step with
 * m_ControlPointIdDictionary as objects are listed, renamed and removed. CreateNewObjectsSet
 * either builds a fresh default object set or reuses the current one with its OIDs zeroed.
 * OnAccept checks the license, collects values, validates the shared PIN, saves, and on success
 * records the new OID in the dictionary and the selection.
 */
namespace Syvoto.UniLock.AdgangsEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Syvoto.SharedLibrary.Exceptions;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.AdgangsEditor.Search;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Common.UnilockControls;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
    using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
    using Xceed.Grid;

    public partial class ObjectControlpoints : ObjectBase
    {
        private List<dbBaseTypeName> m_OverDAS = new List<dbBaseTypeName>();
        private List<dbBaseTypeName> m_UnderDAS = new List<dbBaseTypeName>();
        /// <summary>
        /// m_Populating is set before InitializeComponent and cleared only after SetupGrid, so it
        /// brackets all control and grid construction; the shown/dirty flags for the used-by and
        /// persons pages start false.
        /// </summary>
        public ObjectControlpoints()
        {
            this.m_DataContractsFactory = new Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories.DataContractsFactory();
            this.m_Populating = true;
            this.InitializeComponent();
            base.InitBaseControlGridView(this.p_UsedBy);
            base.InitBaseControlGridView(this.p_PersonsAccess);
            base.InitBaseControlGridView(this.p_Timetables);
            this.SetupGrid();
            this.m_Populating = false;
            this.m_UsedByShown = false;
            this.m_UsedByDirty = false;
            this.m_PersonsShown = false;
            this.m_PersonsDirty = false;
            this.SubObjectType = UniLockObjectType.KPunkt;
            // Must follow InitializeComponent, because TagTabPages indexes pages that the designer
            // code creates.
            this.TagTabPages();
            this.ul_DasDisarming.AnnotationText = string.Format(Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.LS10_SOFTWARE_VERSION_FOR_SPECIAL_FUNCTIONALITY, Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.SoftwareRevisionImplementingDasDisarm.ToString("yyMMdd"), Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.GetDescriptions(Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.SoftwareVersionsImplementingDasDisarm));
            this.ul_ForcedSecurityLevel.AnnotationText = string.Format(Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.LS10_SOFTWARE_VERSION_FOR_SPECIAL_FUNCTIONALITY, Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.SoftwareRevisionImplementingForcedSecurityLevel.ToString("yyMMdd"), Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.GetDescriptions(Syvoto.UniLock.Common.CommonClassLib.LS10SoftwareFunctions.SoftwareVersionsImplementingForcedSecurityLevel));
            // These are static events, so Editor holds a reference to this instance for as long as
            // the handlers stay subscribed.
            Editor.NoObjectChangedPerInterval += new Action(this.OnNoObjectChangedPerInterval);
            Editor.ManyObjectChangesPerInterval += new Action(this.OnManyObjectChangesPerInterval);
        }

        /// <summary>
        /// Tags pages by fixed position, so the designer's page order must match this mapping
        /// exactly, and at least 11 pages must exist or the indexer throws
        /// ArgumentOutOfRangeException; moving a page in the designer requires moving its tag here.
        /// </summary>
        private void TagTabPages()
        {
            this.tabControl_KPunkter1.TabPages[0].Tag = ControlpointTabPageType.Identification;
            this.tabControl_KPunkter1.TabPages[1].Tag = ControlpointTabPageType.Surveillance;
            this.tabControl_KPunkter1.TabPages[2].Tag = ControlpointTabPageType.SaftyLevel;
            this.tabControl_KPunkter1.TabPages[3].Tag = ControlpointTabPageType.DAS;
            this.tabControl_KPunkter1.TabPages[4].Tag = ControlpointTabPageType.UsedBy;
            this.tabControl_KPunkter1.TabPages[5].Tag = ControlpointTabPageType.Persons;
            this.tabControl_KPunkter1.TabPages[6].Tag = ControlpointTabPageType.Timetables;
            this.tabControl_KPunkter1.TabPages[7].Tag = ControlpointTabPageType.LogSettings;
            this.tabControl_KPunkter1.TabPages[8].Tag = ControlpointTabPageType.Input;
            this.tabControl_KPunkter1.TabPages[9].Tag = ControlpointTabPageType.Output;
            this.tabControl_KPunkter1.TabPages[10].Tag = ControlpointTabPageType.Note;
        }

        /// <summary>
        /// Both grids share one column factory and one double-click handler; the handler is also
        /// attached to each grid's row template inside the Get...Grid methods.
        /// </summary>
        private void SetupGrid()
        {
            IULXceedColumnFactory columnFactory = new ULXceedColumnFactory();
            ULXceedGridUtils.SetupGrid(this.PersonsAccessList, this.GetPersonsAccessGrid(columnFactory), new Action<Xceed.Grid.DataCell>(this.GridControl_CellDoubleclicked));
            this.PersonsAccessList.RowSearchEnabled = RowSearchType.ColumnIndex;
            // Column index 1 is PersonName, because index 0 is the person icon column, so typing
            // searches by name.
            this.PersonsAccessList.RowSearchColumn = 1;
            
            ULXceedGridUtils.SetupGrid(this.UsedByGroupsList, this.GetUsedByGrid(columnFactory), new Action<Xceed.Grid.DataCell>(this.GridControl_CellDoubleclicked));
            this.UsedByGroupsList.RowSearchEnabled = RowSearchType.None;
        }

        /// <summary>
        /// Builds five columns: the two Star widths 39 and 33 split the space left after the icon
        /// columns proportionally, and KeyStatus (Filled) takes whatever remains.
        /// </summary>
        private ULXceedGridSetup GetPersonsAccessGrid(IULXceedColumnFactory columnFactory)
        {
            List<ULXceedColumn> columns = new List<ULXceedColumn>() {
                columnFactory.GetIconColumn("PersonIcon", -1),
                columnFactory.GetTextColumn("PersonName", "Navn", SortDirection.Ascending, ColumnSizeType.Star, 39.0, 50, -1),
                columnFactory.GetIconColumn("TableIcon", -1),
                columnFactory.GetTextColumn("TableName", "Tidstabel", SortDirection.None, ColumnSizeType.Star, 33.0, 50, -1),
                columnFactory.GetTextColumn("KeyStatus", "Nøgle status", SortDirection.None, ColumnSizeType.Filled, 0.0, 50, -1),
            };
            
            List<IDataCellTemplate> templateCells = new List<IDataCellTemplate>();
            // Only the KeyStatus column gets a DefaultDataCellTemplate with no double-click
            // handling; every other column gets a CustomDataCellTemplate with HandleDoubleClick
            // enabled.
            foreach (var column in columns)
            {
                if (column.FieldName == "KeyStatus")
                {
                    templateCells.Add(new DefaultDataCellTemplate { FieldName = column.FieldName });
                }
                else
                {
                    templateCells.Add(new CustomDataCellTemplate { FieldName = column.FieldName, HandleDoubleClick = true });
                }
            }
            
            DataRowTemplate rowTemplate = DataRowTemplateFactory.Get(templateCells, true);
            rowTemplate.CellDoubleClick += new Action<Xceed.Grid.DataCell>(this.GridControl_CellDoubleclicked);
            return new ULXceedGridSetup(columns, rowTemplate, true) { AllowColumnResize = true };
        }

        /// <summary>
        /// All four used-by columns get double-click templates, and the person/group column is not
        /// pre-sorted.
        /// </summary>
        private ULXceedGridSetup GetUsedByGrid(IULXceedColumnFactory columnFactory)
        {
            List<ULXceedColumn> columns = new List<ULXceedColumn>() {
                columnFactory.GetIconColumn("PersonGroupIcon", -1),
                columnFactory.GetTextColumn("PersonGroupName", "Person/gruppe", SortDirection.None, ColumnSizeType.Star, 50.0, 50, -1),
                columnFactory.GetIconColumn("TableIcon", -1),
                columnFactory.GetTextColumn("TableName", "Tidstabel", SortDirection.None, ColumnSizeType.Filled, 0.0, 50, -1),
            };
            
            // The Cast is needed because Select yields CustomDataCellTemplate items, and a List of
            // those is not a List<IDataCellTemplate>, since List<T> is invariant.
            DataRowTemplate rowTemplate = DataRowTemplateFactory.Get(columns.Select(c => new CustomDataCellTemplate { FieldName = c.FieldName, HandleDoubleClick = true }).Cast<IDataCellTemplate>().ToList(), true);
            rowTemplate.CellDoubleClick += new Action<Xceed.Grid.DataCell>(this.GridControl_CellDoubleclicked);
            return new ULXceedGridSetup(columns, rowTemplate, true) { AllowColumnResize = true };
        }

        /// <summary>
        /// Access rights and window settings are applied before base.OnLoad, which raises the Load
        /// event, so handlers see them already in place.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)
        {
            this.AccessPanelUsedBy.DisplayRight = PageRight.EditWithReset;
            this.AccessPanelPersons.DisplayRight = PageRight.EditWithReset;
            this.AccessPanelTimeTables.DisplayRight = PageRight.EditWithReset;
            base.LoadWindowSettings(UniLockObjectType.KPunkt);
            // Limits typed ID numbers to four characters.
            this.tbIDNummer.MaxLength = 4;
            base.OnLoad(eventArgs);
        }

        /// <summary>
        /// The timetable page saves only its splitter; this file shows no grid on it whose state
        /// would need saving, and the order matches SetOperatorSettings.
        /// </summary>
        public override void GetOperatorSettings(OperatorSettings settings)
        {
            base.GetOperatorSettings(settings);
            settings.SaveSplitContainerState(this.sc_UsedBy);
            settings.SaveGridState(this.UsedByGroupsList);
            settings.SaveSplitContainerState(this.sc_PersonsAccess);
            settings.SaveGridState(this.PersonsAccessList);
            settings.SaveSplitContainerState(this.sc_Timetables);
        }

        public override void SetOperatorSettings(OperatorSettings settings)
        {
            base.SetOperatorSettings(settings);
            settings.LoadSplitContainerState(this.sc_UsedBy);
            settings.LoadGridState(this.UsedByGroupsList);
            // Each panel's grid view is resized to its split container's restored width right
            // after loading, so saved splitter positions take visible effect.
            base.ResizeBaseControlGridView(this.p_UsedBy, base.GetSplitContainerWidthGridView(this.sc_UsedBy), true);
            settings.LoadSplitContainerState(this.sc_PersonsAccess);
            settings.LoadGridState(this.PersonsAccessList);
            base.ResizeBaseControlGridView(this.p_PersonsAccess, base.GetSplitContainerWidthGridView(this.sc_PersonsAccess), true);
            settings.LoadSplitContainerState(this.sc_Timetables);
            base.ResizeBaseControlGridView(this.p_Timetables, base.GetSplitContainerWidthGridView(this.sc_Timetables), true);
        }

        /// <summary>
        /// Swaps the base tab control's second page for an "ID-numre" page; RemoveAt(1) followed by
        /// Insert(1) keeps the new page in the same position.
        /// </summary>
        protected override void CustomiseBaseControls()
        {
            this.tabControl_Base1.TabPages.RemoveAt(1);
            this.m_TpObjectIdList = new TabPage("ID-numre");
            this.m_TpObjectIdList.Padding = new Padding(3);
            this.m_TpObjectIdList.Dock = DockStyle.Fill;
            this.m_TpObjectIdList.UseVisualStyleBackColor = true;
            this.tabControl_Base1.TabPages.Insert(1, this.m_TpObjectIdList);
            // The grid must exist before SetupObjectListIdsControl configures it and before it is
            // added to the page.
            this.ObjectIdList = new ULXceedGrid();
            this.SetupObjectListIdsControl();
            this.m_TpObjectIdList.Controls.Add(this.ObjectIdList);
        }

        /// <summary>
        /// Sets up a read-only, single-selection grid with two columns: a fixed 40-pixel ID number
        /// column and a name column that fills the rest.
        /// </summary>
        private void SetupObjectListIdsControl()
        {
            this.ObjectIdList.Dock = DockStyle.Fill;
            this.ObjectIdList.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.ObjectIdList.RowSearchEnabled = RowSearchType.ColumnIndex;
            this.ObjectIdList.ReadOnly = true;
            this.ObjectIdList.AllowCellNavigation = false;
            Xceed.Grid.Column column = new Xceed.Grid.Column(OBJECT_GRID_FIELD_ID_NUMBER, typeof(string));
            column.SortDirection = Xceed.Grid.SortDirection.Ascending;
            // Sorting is textual under invariant culture, not numeric, so for example "10" sorts
            // before "9".
            column.DataComparer = StringComparer.InvariantCulture;
            this.ObjectIdList.Columns.Add(column);
            this.ObjectIdList.SetAutoColumnWidth(column.FieldName, new UniLock.Common.UnilockControls.XceedGrid.Columns.ColumnWidth() { MinWidth = 40, ResizeColumnWidth = 40.0, SizeType = ColumnSizeType.Fixed });
            Xceed.Grid.Column column2 = new Xceed.Grid.Column(OBJECT_GRID_FIELD_NAME, typeof(string));
            this.ObjectIdList.Columns.Add(column2);
            this.ObjectIdList.SetAutoColumnWidth(column2.FieldName, new UniLock.Common.UnilockControls.XceedGrid.Columns.ColumnWidth() { MinWidth = 0, ResizeColumnWidth = 0.0, SizeType = ColumnSizeType.Filled });
            this.ObjectIdList.SelectedRowsChanged += new EventHandler(this.OnSelectedRowsChanged);
        }

        /// <summary>
        /// The base list is populated first; the ID grid is then cleared and rebuilt from
        /// m_ControlPointIdDictionary (OID to ID number), with each row keyed by the OID.
        /// </summary>
        protected override UniLockDBResult PopulateObjectNavigationCtrls()
        {
            UniLockDBResult result = base.PopulateObjectNavigationCtrls();
            this.ObjectIdList.DataRows.Clear();
            foreach (KeyValuePair<long, int> pair in this.m_ControlPointIdDictionary)
            {
                // GetControlPointName returns null for an OID missing from m_OidDictionary, so
                // such rows show an empty name.
                CellRow row = this.ObjectIdList.CreateAndAddRow(new DataRowValues(new DataCellValues[] { new DataCellValues(pair.Key, new object[] { this.ConvertIdNummerToHexString(pair.Value), this.GetControlPointName(pair.Key) }) }));
                row.AllowCellNavigation = false;
                // EndEdit commits the newly added row to the grid.
                row.EndEdit();
            }
            return result;
        }

        /// <summary>
        /// Does nothing in the ID grid unless the OID is in m_ControlPointIdDictionary. An OID with
        /// no row yet gets a new row, which becomes the only selected row and the current row. An
        /// existing row has both its ID and name cells rewritten, since the ID number may also have
        /// changed.
        /// </summary>
        protected override void UpdateObjectNameInNavigationCtrls(long oid, string name)
        {
            DataRow oidRow = ULXceedGridUtils.GetRowFromTag<long>(this.ObjectIdList, OBJECT_GRID_FIELD_ID_NUMBER, oid);
            if (this.m_ControlPointIdDictionary.ContainsKey(oid))
            {
                if (oidRow == null)
                {
                    oidRow = this.ObjectIdList.CreateAndAddRow(new DataRowValues(new DataCellValues[] { new DataCellValues(oid, new object[] { this.ConvertIdNummerToHexString(this.m_ControlPointIdDictionary[oid]), name }) }));
                    oidRow.AllowCellNavigation = false;
                    oidRow.EndEdit();
                    this.ObjectIdList.ClearSelection();
                    oidRow.IsSelected = true;
                    this.ObjectIdList.CurrentRow = oidRow;
                }
                else
                {
                    oidRow.Cells[0].Value = this.ConvertIdNummerToHexString(this.m_ControlPointIdDictionary[oid]);
                    oidRow.Cells[1].Value = name;
                }
            }
            // The base navigation controls are updated whether or not the ID grid changed.
            base.UpdateObjectNameInNavigationCtrls(oid, name);
        }

        /// <summary>
        /// Base controls are updated first, then the row keyed by this OID is removed from the ID
        /// grid.
        /// </summary>
        protected override void RemoveObjectFromNavigationCtrls(long oid)
        {
            base.RemoveObjectFromNavigationCtrls(oid);
            this.ObjectIdList.RemoveObjectWithOID(oid, OBJECT_GRID_FIELD_ID_NUMBER);
        }

        protected override Control FindNavigationCtrl(Control.ControlCollection controls)
        {
            // Looks only at the direct children in the given collection; if the ID grid is not
            // among them, the base lookup decides.
            Control ctrl = controls.OfType<Control>().FirstOrDefault<Control>(c => (c == this.ObjectIdList));
            if (ctrl == null)
            {
                ctrl = base.FindNavigationCtrl(controls);
            }
            return ctrl;
        }

        /// <summary>
        /// TryGetValue leaves name null when the OID is absent, so callers get null rather than an
        /// exception.
        /// </summary>
        private string GetControlPointName(long oid)
        {
            string name;
            this.m_OidDictionary.Elements.TryGetValue(oid, out name);
            return name;
        }

        /// <summary>
        /// Only the KPunkt tab control, the name label and the name text box are toggled.
        /// </summary>
        protected override void ShowEditControls(bool showControl)
        {
            this.tabControl_KPunkter1.Visible = showControl;
            this.label_Base_Name.Visible = showControl;
            this.tbObjectName.Visible = showControl;
        }

        /// <summary>
        /// When the ID-number page is active, the ID grid is recorded as the focused navigation
        /// control before the base logic runs.
        /// </summary>
        protected override void RememberFocusedNavigationCtrl()
        {
            if (this.tabControl_Base1.SelectedTab == this.m_TpObjectIdList)
            {
                this.m_FocusedNavigationCtrl = this.ObjectIdList;
            }
            base.RememberFocusedNavigationCtrl();
        }

        /// <summary>
        /// Returns false, with nothing changed, when asked to copy an object that was never
        /// persisted.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            if (copyStateFromCurrentSet && !this.m_ObjectPersisted)
            {
                return false;
            }
            // In copy mode, every value is kept except the OIDs, which are zeroed on the KPunkt,
            // its log setup, inputs, outputs and forced security levels. The used-by groups and
            // the DAS alarm setup are carried over unchanged.
            if (copyStateFromCurrentSet)
            {
                this.m_LogOpsaetning.OID = 0L;
                foreach (dbInputOpsaetning inputOpsaetning in this.m_InputOpsaetninger)
                {
                    inputOpsaetning.KPunkt_OID = 0L;
                    inputOpsaetning.OID = 0L;
                }
                foreach (dbOutputOpsaetning outputOpsaetning in this.m_OutputOpsaetninger)
                {
                    outputOpsaetning.KPunkt_OID = 0L;
                    outputOpsaetning.OID = 0L;
                }
                foreach (dbForcedSecurityLevelSetup setup in this.m_ForcedSecurityLevelSettings)
                {
                    setup.ControlpointOid = 0L;
                }
                this.m_EditKPunkt.OID = 0L;
            }
            else
            {
                // In fresh mode, every setup object is replaced with defaults, and the log event
                // list comes from the data-contracts factory.
                this.m_EditKPunkt = new dbKPunkt() { ObjectName = string.Empty };
                this.m_LogOpsaetning = new dbLogOpsaetning();
                this.m_UsedByGroups = new List<dbGroupControlPointAccessRight>();
                this.m_AlarmSetupDAS = new dbAlarmSetup();
                this.m_LogOpsaetning.LogHaendelser = this.m_DataContractsFactory.GetDefaultLogHaendelser();
                this.m_LogOpsaetningTidstabeller = new Dictionary<ushort, long>(15);
                this.m_LogOpsaetningForholdsordrer = new Dictionary<ushort, long>(15);
                this.m_InputOpsaetninger = new List<dbInputOpsaetning>(8);
                // Input slots are numbered 1 to 8 (i + 1), while the list positions run from 0 to
                // 7.
                for (byte i = 0; i < 8; i = (byte) (i + 1))
                {
                    dbInputOpsaetning newRow;
                    this.LookupOrInitializeInputOpsaetning((byte) (i + 1), out newRow);
                    this.m_InputOpsaetninger[i] = newRow;
                }
                this.m_OutputOpsaetninger = new List<dbOutputOpsaetning>(11);
                // Output slots are numbered 1 to 11 in the same way.
                for (byte j = 0; j < 11; j = (byte) (j + 1))
                {
                    dbOutputOpsaetning outputOpsaetning2;
                    this.LookupOrInitializeOutputOpsaetning((byte) (j + 1), out outputOpsaetning2);
                    this.m_OutputOpsaetninger[j] = outputOpsaetning2;
                }
                this.m_ForcedSecurityLevelSettings = new List<dbForcedSecurityLevelSetup>();
                // Creates two default forced security level setups, indexed 0 and 1, tied to the
                // current KPunkt OID.
                for (int n = 0; n < 2; n++)
                {
                    this.m_ForcedSecurityLevelSettings.Add(this.m_DataContractsFactory.GetDefault<dbForcedSecurityLevelSetup>(this.m_EditKPunkt.OID, n));
                }
            }
            // Both modes assign a new Guid, so a copied object never shares the Guid of its
            // source, and both modes drop any person accesses.
            this.m_EditKPunkt.Guid = Guid.NewGuid();
            this.m_PersonAccesses = new List<PersonAccess>();
            return true;
        }

        /// <summary>
        /// Any open search window is closed before a new modeless one is shown, with this form as
        /// its owner.
        /// </summary>
        protected override void OnSearch(object sender, EventArgs e)
        {
            this.CloseSearchWindow();
            ObjectSearchBase search = new ObjectSearchBase(this, UnilockResources.Search_FieldsDoor, base.Icon);
            search.Show(this);
        }

        protected override void OnAdd(object sender, EventArgs e)
        {
            // Adding is blocked while a license violation is reported; the KPunkt tabs are enabled
            // only after the base add succeeds.
            if (!CheckForLicenseViolation(CallingMethod.OnAdd))
            {
                base.OnAdd(sender, e);
                base.SetTabControlStatus(this.tabControl_KPunkter1, true);
            }
        }

        protected override void OnAddEqual(object sender, EventArgs e)
        {
            if (!CheckForLicenseViolation(CallingMethod.OnAddEqual))
            {
                base.OnAddEqual(sender, e);
            }
        }

        /// <summary>
        /// Every early exit (nothing to save, license violation, failed value collection, PIN too
        /// high) returns the initial OK result, so callers cannot tell an abort from a save by the
        /// result alone.
        /// </summary>
        internal override Syvoto.UniLock.Common.Types.UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            Syvoto.UniLock.Common.Types.UniLockDBResult result = Syvoto.UniLock.Common.Types.UniLockDBResult.OK;
            if (this.m_ObjectPersisted && !this.IsDirty)
            {
                return result;
            }
            if (CheckForLicenseViolation(CallingMethod.OnAccept))
            {
                return result;
            }
            if (!this.CollectValues())
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", new object[] { base.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.m_EditKPunkt.OID });
                return result;
            }
            long newOID;
            // An empty PIN field gives 0; non-numeric text or a value beyond the Int32 range makes
            // Convert.ToInt32 throw.
            string pintext = this.maskedTextBox_KPunkter_Sikkerhedsniveau21.Text.Trim();
            int pin = 0;
            if (pintext.Length > 0)
            {
                pin = Convert.ToInt32(pintext);
            }
            // The PIN must fit in 16 bits: 65535 is accepted, while 65536 shows the message,
            // focuses the field and aborts.
            if (pin > 0xffff)
            {
                base.ShowMessageBox(AdgangsEditorResources.ObjectPerson_PinToHigh, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.maskedTextBox_KPunkter_Sikkerhedsniveau21.Focus();
                return result;
            }
            this.m_EditKPunkt.FaellesPIN = pin;
            // The input and output setups travel on the KPunkt itself, while the log, alarm and
            // forced security level settings are passed to the save call as separate arguments.
            this.m_EditKPunkt.InputSetup = this.m_InputOpsaetninger;
            this.m_EditKPunkt.OutputSetup = this.m_OutputOpsaetninger;
            result = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_KPunkter(base.SessionInfo, this.m_EditKPunkt, this.m_LogOpsaetning, this.m_LogOpsaetningTidstabeller, this.m_LogOpsaetningForholdsordrer, this.m_AlarmSetupDAS, this.m_ForcedSecurityLevelSettings, out newOID, true, true);
            if (result.IsOk)
            {
                this.m_EditKPunkt.OID = newOID;
                this.m_ObjectPersisted = true;
                this.lbNewObjectNotSaved.Visible = false;
                // The dictionary entry is written before the selection change;
                // UpdateObjectNameInNavigationCtrls skips any OID that is not in this dictionary.
                this.m_ControlPointIdDictionary[this.m_EditKPunkt.OID] = this.m_EditKPunkt.IDNummer;
                this.m_SelectedObject.Change(this.m_EditKPunkt.OID, this.m_EditKPunkt.ObjectName);
                this.IsDirty = false;
            }
            else
            {
                // Only Error severity is traced, but the persistence error is shown to the user
                // for every failed result.
                if (result.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, new object[] { result }), new object[0]);
                }
                base.ShowPersistenceError(PersistenceAction.Save, result, this.m_EditKPunkt);
            }
            return result;
        }
    }
}
