/*
 * Edits one DAS group and its alarm setup in a tabbed form built on ObjectBase. When the form is
 * shown, lookup dictionaries for time tables and areas are fetched, the combo boxes are filled
 * from them, and the navigation controls are populated. Selecting an object runs PopulateForEdit,
 * which loads the group, its alarm setup and its related control points and DAS groups from the
 * service, then fills the Alarm, hierarchy, used-by and note tabs. OnAccept goes the other way:
 * the Collect methods copy control values back into the two edit objects, and one service call
 * saves both. The m_Populating flag is raised while controls are being filled by code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Xceed.Grid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectDAS : ObjectBase
    {
        #region Fields

        /// <summary>
        /// Group list shared by the hierarchy tree and the parent-group combo. UpdateGroups
        /// refreshes it after every successful save.
        /// </summary>
        private readonly DASHierarchyInfo m_HierarchyInfo;
        /// <summary>
        /// Edit buffer for the group itself. LoadForEdit_DASGruppe replaces it, and it is saved
        /// together with m_EditAlarmSetup, so the two must describe the same group.
        /// </summary>
        private dbDASGroup m_EditDASGroup = new dbDASGroup();
        private dbAlarmSetup m_EditAlarmSetup = new dbAlarmSetup();

        /// <summary>
        /// Control points that use this group, as returned by LoadForEdit_DASGruppe. They are shown
        /// in the used-by grid with control point type.
        /// </summary>
        List<dbBaseTypeName> m_DASGroupUsedByKPunkter;

        /// <summary>
        /// Parent and child DAS groups from the same load. Both go into the used-by grid as DAS
        /// group rows, after the control points.
        /// </summary>
        private List<dbBaseTypeName> m_OverDAS;
        private List<dbBaseTypeName> m_UnderDAS;
        /// <summary>
        /// Area lookup that fills the automatic coupling area combo. ObjectHasChanged reloads it
        /// when areas change.
        /// </summary>
        private dbOIDDictionary m_AreaOidDictionary;
        /// <summary>
        /// Cached hierarchy tree. When it is null, PopulateDasHierarchy fetches the control point
        /// relations again.
        /// </summary>
        private DASHierarchyNode m_HierarchyNodes;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because every later step reads designer controls.
        /// </summary>
        public ObjectDAS()
        {
            InitializeComponent();

            // The base grid view is set up before SetupGrid. SetupGrid's settings (single
            // selection, regular row search on column 2) then replace the designer's Disabled row
            // search.
            InitBaseControlGridView(p_UsedBy);
            SetupGrid();

            ul_DasDisarming.AnnotationVisble = true;
            m_Populating = false;

            // Created with null. PopulateDasHierarchy reads its groups, and they are refreshed
            // after each save.
            m_HierarchyInfo = new DASHierarchyInfo(null);
            SubObjectType = UniLockObjectType.DASGroup;

            // The disarm annotation shows the LS10 revision date formatted as yyMMdd, plus the
            // descriptions of the software versions that implement DAS disarm.
            ul_DasDisarming.AnnotationText = String.Format(UnilockResources.LS10_SOFTWARE_VERSION_FOR_SPECIAL_FUNCTIONALITY, LS10SoftwareFunctions.SoftwareRevisionImplementingDasDisarm.ToString("yyMMdd"),
                                                              LS10SoftwareFunctions.GetDescriptions(LS10SoftwareFunctions.SoftwareVersionsImplementingDasDisarm)            );
        }

        #endregion

        /// <summary>
        /// Window settings for the DAS group type are restored before the base load runs.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)
        {
            LoadWindowSettings(subObjectType: UniLockObjectType.DASGroup);
            base.OnLoad(eventArgs);

            // The hierarchy and used-by panels are displayed to operators who hold read access.
            arp_DasHierarchy.DisplayRight = PageRight.ReadAccess;
            arp_UsedBy.DisplayRight = PageRight.ReadAccess;
        }

        /// <summary>
        /// Removing by index depends on the base tab control keeping its tab order.
        /// </summary>
        protected override void CustomiseBaseControls()
        {
            // Remove member tab.
            tabControl_Base1.TabPages.RemoveAt(1);
        }

        /// <summary>
        /// Prepares a fresh edit set. In copy mode the current values are kept but both OIDs are
        /// reset to 0, so the next save creates new records; copying returns false while the
        /// current object was never persisted. Otherwise the group, the alarm setup and the three
        /// related lists are all replaced with empty instances.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
            {
                return false;
            }

            if (copyStateFromCurrentSet)
            {
                m_EditDASGroup.OID = 0;
                m_EditAlarmSetup.OID = 0;
            }
            else
            {
                m_EditDASGroup = new dbDASGroup {ObjectName = string.Empty};
                m_EditAlarmSetup = new dbAlarmSetup();

                this.m_DASGroupUsedByKPunkter = new List<dbBaseTypeName>();
                m_OverDAS = new List<dbBaseTypeName>();
                m_UnderDAS = new List<dbBaseTypeName>();
            }

            // Every new set gets its own Guid, copies included, so a copy never shares the Guid of
            // its source.
            m_EditDASGroup.Guid = Guid.NewGuid();

            return true;
        }

        protected override void OnAdd(object sender, EventArgs eventArgs)
        {
            base.OnAdd(sender, eventArgs);
            // After the base add, the DAS tab control is switched on for the new object.
            SetTabControlStatus(tabControl_DAS1, true);
        }

        /// <summary>
        /// Saves the group. A persisted, unchanged object returns OK at once. The collect steps use
        /// &amp;= rather than &amp;&amp;, so every Collect method runs even after one fails. Their
        /// combined result is checked only after the permission test.
        /// </summary>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            var uldbRes = UniLockDBResult.OK;

            bool okCollect = true;

            if (this.m_ObjectPersisted && !this.IsDirty)
                return uldbRes;

            okCollect &= this.CollectDASGruppe();
            okCollect &= this.CollectDASAlarm();
            okCollect &= this.CollectDASHierarki();
            okCollect &= this.CollectBrugesAf();
            okCollect &= this.CollectNote();

            // Permission is checked against the freshly collected name. Without the
            // EditControlPoints right, the edits are undone and OK is returned.
            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.EditControlPoints, this.m_EditDASGroup.ObjectName, false))
            {
                OnUndo(sender, eventArgs);
                return uldbRes;
            }

            if (false == okCollect)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Collect  OID={0}", m_EditDASGroup.OID));
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject);
                return UniLockDBResult.Error;
            }

            long persistedOid;
            // Group and alarm setup go to the server in one call, and the stored OID comes back
            // through persistedOid.
            uldbRes = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_DASGruppe(SessionInfo, m_EditDASGroup, m_EditAlarmSetup, out persistedOid, null, true, true);

            if (uldbRes.IsOk)
            {
                // On success, the OID, the persisted flag, the navigation entry and the hierarchy
                // groups are all updated before IsDirty is cleared.
                m_EditDASGroup.OID = persistedOid;
                m_ObjectPersisted = true;
                this.lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(oid: m_EditDASGroup.OID, name: m_EditDASGroup.ObjectName);
                m_HierarchyInfo.UpdateGroups();
                this.IsDirty = false;
            }
            else
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("UniLockDBRes  {0}", uldbRes));
                // The failure is reported with the Add action and the group that was sent.
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Add, uldbRes, this.m_EditDASGroup);
            }

            return uldbRes;
        }

        /// <summary>
        /// The conditions are evaluated left to right, so the confirmation dialog only appears when
        /// the operator may create or delete objects. Nothing is sent for an unpersisted group.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs eventArgs)
        {
            if (false == CheckOperatorCanCreateOrDelete || false == ConfirmDeleteObject() || false == this.m_ObjectPersisted)
                return;

            var uldbRes = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, this.m_EditDASGroup);

            if (uldbRes.IsOk)
            {
                // PostDeleteObject runs with its default selectNext of true.
                PostDeleteObject(m_SelectedObject.OID);
                return;
            }

            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("UniLockDBRes  {0}", uldbRes));

            ShowPersistenceError(PersistenceInfo.PersistenceAction.Remove, uldbRes, this.m_EditDASGroup);
        }

        /// <summary>
        /// Reacts to changes reported for other objects. Time table changes only refill the combo
        /// boxes. Area changes fetch the area dictionary again before refilling. Control point and
        /// DAS group changes may reload the edited group from the server.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            bool isAvailableAndUnchanged = false;

            switch (objectType)
            {
                case UniLockObjectType.TimeTableDefinition:
                    PopulateStaticComboBoxes();
                    break;
                case UniLockObjectType.ControlPoint:
                    isAvailableAndUnchanged = IsEditObjectAvailableAndUnchanged;
                    break;
                case UniLockObjectType.Areas:
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AreaOidDictionary,
                                                                                    UniLockObjectType.Areas);
                    PopulateStaticComboBoxes();
                    break;
                case UniLockObjectType.DASGroup:
                    isAvailableAndUnchanged = IsEditObjectAvailableAndUnchanged;
                    break;
            }

            // The reload happens only when an edit object exists and has no unsaved edits, so
            // pending changes are not overwritten. Clearing m_HierarchyNodes makes
            // PopulateDasHierarchy fetch the relations anew.
            if (isAvailableAndUnchanged)
            {
                m_HierarchyNodes = null;
                UniLockDBResult uldbRest;
                PopulateForEdit(m_EditDASGroup.OID, fetchFromServer:true, dbRes: out uldbRest);
            }
        }

        /// <summary>
        /// False while the form holds unsaved edits or no edit object exists.
        /// </summary>
        private bool IsEditObjectAvailableAndUnchanged => m_EditDASGroup != null && !this.IsDirty;

        /// <summary>
        /// Compares the working time combo's selected text with the always text. A match disables
        /// the disconnect-at-start and buy time controls; any other entry enables them.
        /// SelectedItem is dereferenced, so a selection must exist.
        /// </summary>
        private void EnableWorkingHoursControls()
        {
            if (comboBoxDASWorkingTime.SelectedItem.ToString() == UnilockResources.DEFAULT_TEXT_ALWAYS)
            {
                label_FrakobleArbejdstidStart.Enabled = false;
                label_Koebetid.Enabled = false;
                label_KoebetidEnhed.Enabled = false;
                checkBox_FrakobleArbejdstid.Enabled = false;
                UpDown_Koebetid.Enabled = false;
            }
            else
            {
                label_FrakobleArbejdstidStart.Enabled = true;
                label_Koebetid.Enabled = true;
                label_KoebetidEnhed.Enabled = true;
                checkBox_FrakobleArbejdstid.Enabled = true;
                UpDown_Koebetid.Enabled = true;
            }
        }

        /// <summary>
        /// The navigation dictionary for this form holds DAS groups.
        /// </summary>
        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.DASGroup);
        }

        /// <summary>
        /// The base result may be empty, but the time table and area loads must return IsOk. The
        /// first failure stops the sequence, so areas are not loaded when the time table load
        /// fails.
        /// </summary>
        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            UniLockDBResult uldbRest = base.LoadAdditionalOidDictionaries();

            if (!uldbRest.IsOkOrEmptyResult)
                return uldbRest;

            uldbRest = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary,
                                                                                       UniLockObjectType.TimeTableDefinition);
            if (!uldbRest.IsOk)
                return uldbRest;

            uldbRest = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AreaOidDictionary,
                                                                                       UniLockObjectType.Areas);
            if (!uldbRest.IsOk)
                return uldbRest;

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Fills the two time table combos and the area combo from the loaded dictionaries, with
        /// m_Populating raised during the fill. The working time combo gets the always-active
        /// special time table, and the backstop combo gets the always-off one. Always returns true.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool PopulateStaticComboBoxes()
        {
            m_Populating = true;

            PopulateStaticComboBoxWithTidstabeller(comboBoxDASWorkingTime, TimeTablesOidDictionary, SpecialTimetables.DASAlwaysActiveTimetable);
            PopulateStaticComboBoxWithTidstabeller(comboBoxDASBagStopper, TimeTablesOidDictionary, SpecialTimetables.DASAlwaysOffTimetable);

            PopulateStaticComboBoxesWithArea(cbx_AutomaticCouplingArea, m_AreaOidDictionary);

            m_Populating = false;

            return true;
        }

        /// <summary>
        /// Fills all tabs for the object. Data is fetched only when fetchFromServer is set and oid
        /// is not 0; otherwise the current in-memory edit objects, such as a new set, are shown. A
        /// failed load returns false and leaves the service result in dbRes.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.None;

            bool okCollect = true;

            try
            {
                m_Populating = true;

                if (fetchFromServer && oid != 0)
                {
                    // One call replaces the group, the alarm setup and all three related lists.
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_DASGruppe(oid, out this.m_EditDASGroup, out this.m_EditAlarmSetup, out this.m_DASGroupUsedByKPunkter, out this.m_OverDAS, out this.m_UnderDAS);

                    if (dbRes.IsOk == false)
                    {
                        SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("OID={0}  UniLockDBRes  {1}", oid, dbRes));
                        return false;
                    }

                    m_ObjectPersisted = true;
                }

                // Each Populate step runs even after an earlier one fails. Any failure resets
                // dbRes to None, and okCollect carries the false.
                okCollect = PopulateTimeStamps();
                okCollect &= PopulateDASAlarm();
                okCollect &= PopulateDasHierarchy();
                okCollect &= PopulateUsedBy();
                okCollect &= PopulateNote();

                if (okCollect == false)
                    dbRes = UniLockDBResult.None;

                // Filling controls is not an edit, so the dirty flag is cleared afterwards.
                IsDirty = false;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }
            finally
            {
                // The flag is reset on every exit, including the early return and exceptions.
                m_Populating = false;
            }

            return okCollect;
        }

        /// <summary>
        /// Copies the alarm setup into the Alarm tab. Each control's Tag is given the same value as
        /// the control, so the loaded value is kept beside the edited one.
        /// </summary>
        private bool PopulateDASAlarm()
        {
            bool okCollect = true;

            try
            {
                SetFocusInUlComboBox(m_EditAlarmSetup.ArbejdsTidstabel_OID, comboBoxDASWorkingTime);
                SetFocusInUlComboBox(m_EditAlarmSetup.BagstopperTidstabel_OID, comboBoxDASBagStopper);
                SetFocusInUlComboBox(m_EditAlarmSetup.OmraadeVisning_OID, cbx_AutomaticCouplingArea);
                // A null area is passed as 0.
                SetFocusInUlComboBox(m_EditAlarmSetup.Area_OID ?? 0, cbx_AutomaticCouplingArea);

                // Runs after the working time combo is set, so the dependent controls match the
                // loaded table.
                EnableWorkingHoursControls();

                checkBox_FrakobleArbejdstid.Tag = checkBox_FrakobleArbejdstid.Checked = m_EditAlarmSetup.FrakobleVedArbejdstidStart;
                checkBox_DAS_Alarm21.Tag = checkBox_DAS_Alarm21.Checked = m_EditAlarmSetup.TilbagemeldingAktiv;
                checkBox_DAS_Alarm31.Tag = checkBox_DAS_Alarm31.Checked = m_EditAlarmSetup.PrealarmManuelTilkobling;
                checkBox_DAS_Alarm41.Tag = checkBox_DAS_Alarm41.Checked = m_EditAlarmSetup.TidsforskudtTilkoblingTilladt;

                // The value is stored in seconds and shown in minutes, using integer division:
                // 1800 becomes 30, and 90 becomes 1.
                long time = m_EditAlarmSetup.Koebetid/60;
                UpDown_Koebetid.Tag = UpDown_Koebetid.Value = time;
                PrealarmTimeUpDown.Tag = PrealarmTimeUpDown.Value = m_EditAlarmSetup.PreAlarmTid;
                PrealarmOnTimeUpDown.Tag = PrealarmOnTimeUpDown.Value = m_EditAlarmSetup.PrealarmOntid;
                PrealarmOffTimeUpDown.Tag = PrealarmOffTimeUpDown.Value = m_EditAlarmSetup.PrealarmOfftid;
                numericUpDown_DAS_Alarm41.Tag = numericUpDown_DAS_Alarm41.Value = m_EditAlarmSetup.StjernetalManuelTilkobling;
                numericUpDown_DAS_Alarm42.Tag = numericUpDown_DAS_Alarm42.Value = m_EditAlarmSetup.ForsinketTilkobling;

                // The disarming control fills itself from the same setup object.
                ul_DasDisarming.Populate(m_EditAlarmSetup);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }

            return okCollect;
        }

        /// <summary>
        /// Rebuilds the hierarchy tab: the tree of DAS groups, optionally with control points, and
        /// the list of possible parent groups. Relations are fetched from the service only when no
        /// cached tree exists; if that fetch is not OK, the new cached tree has no relations set.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool PopulateDasHierarchy()
        {
            bool okCollect = true;

            try
            {
                comboBox_DAS_Hierarki11.Items.Clear();

                // BeginUpdate and EndUpdate bracket the rebuild, so the tree is redrawn once.
                tvDASHierarchy.BeginUpdate();

                if (null == this.m_HierarchyNodes)
                {
                    this.m_HierarchyNodes = new DASHierarchyNode();

                    List<ControlPointDASRelation> relations;
                    if (ULServiceClient.UniqueInstance.Data.LoadControlPointDasGroupRelations(out relations).IsOk)
                    {
                        this.m_HierarchyNodes.SetHierarchyRelations(relations);
                    }
                }
                // The checkbox decides whether control points appear. Its CheckedChanged handler
                // calls this method again.
                this.m_HierarchyNodes.UpdateView(this.m_HierarchyInfo.Groups, tvDASHierarchy, cbIncludeControlPointsInHierarchy.Checked);
                tvDASHierarchy.ExpandAll();

                tvDASHierarchy.EndUpdate();

                // The current group's node is selected after EndUpdate, on the finished tree.
                ControlManager.SelectNodeByOIDTag(tvDASHierarchy, m_SelectedObject.OID);

                // Parent candidates come from m_HierarchyInfo for the selected OID. The stored
                // parent OID is then selected in the combo.
                foreach (dbDASGroupIndexItem dasGroup in m_HierarchyInfo.GetAvailableDASGroups(m_SelectedObject.OID))
                {
                    comboBox_DAS_Hierarki11.Items.Add(new ComboBoxItemOid(dasGroup.OID, dasGroup.Name));
                }

                SetFocusInUlComboBox(this.m_EditDASGroup.OverDasOid, comboBox_DAS_Hierarki11);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }

            return okCollect;
        }

        /// <summary>
        /// Rebuilds the used-by grid from scratch: control points first, then parent and child DAS
        /// groups, each added with its object type.
        /// </summary>
        private bool PopulateUsedBy()
        {
            bool okPopulate = true;

            try
            {
                DASUsedByList.RemoveAllRows();
                PopulateUsedByFromList(this.m_DASGroupUsedByKPunkter, DASUsedByList, UniLockObjectType.ControlPoint);
                PopulateUsedByFromList(this.m_OverDAS, DASUsedByList, UniLockObjectType.DASGroup);
                PopulateUsedByFromList(this.m_UnderDAS, DASUsedByList, UniLockObjectType.DASGroup);

                // Select the first row, if any, and no row is already selected.
                if (DASUsedByList.NumberOfRows > 0 && DASUsedByList.SelectedRows.Count == 0)
                {
                    // The first row in sorted order is selected, so the jump button has a target.
                    DASUsedByList.GetSortedDataRows(false)[0].IsSelected = true;
                }

                // The jump button's icon and state follow the selected row.
                UpdateJumpButtonIconAndState(DASUsedByList, button_DAS_BrugesAf01);
            }
            catch (Exception x)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception: {0}", x));
                okPopulate = false;
            }

            return okPopulate;
        }

        private bool PopulateNote()
        {
            bool okCollect = true;

            try
            {
                // Tag keeps the loaded note beside the edited text.
                this.textBox_DAS_Note1.Tag = this.textBox_DAS_Note1.Text = this.m_EditDASGroup.Note;
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }

            return okCollect;
        }

        /// <summary>
        /// Only the group is exposed; the alarm setup stays inside this form.
        /// </summary>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return this.m_EditDASGroup;
        }

        /// <summary>
        /// Takes the name from the base name text box without validating it here.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool CollectDASGruppe()
        {
            this.m_EditDASGroup.ObjectName = this.tbObjectName.Text;
            return true;
        }

        /// <summary>
        /// Copies the Alarm tab into the alarm setup. A combo with no selection leaves its stored
        /// OID unchanged. Numeric values are cast to the field types, and the designer maxima keep
        /// them in range: 300 minutes times 60 is 18000 seconds, which fits a ushort, and the star
        /// count maximum of 254 fits a byte.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool CollectDASAlarm()
        {
            bool okCollect = true;

            try
            {
                if (comboBoxDASWorkingTime.SelectedItem != null)
                {
                    m_EditAlarmSetup.ArbejdsTidstabel_OID = ((ComboBoxItemOid)comboBoxDASWorkingTime.SelectedItem).Data;
                }

                if (comboBoxDASBagStopper.SelectedItem != null)
                {
                    m_EditAlarmSetup.BagstopperTidstabel_OID = ((ComboBoxItemOid)comboBoxDASBagStopper.SelectedItem).Data;
                }

                // A SelectedValue that is not a long gives null. Both 0 and null end up stored as
                // null.
                var selectedArea = cbx_AutomaticCouplingArea.SelectedValue as long?;
                m_EditAlarmSetup.Area_OID = selectedArea != 0 ? selectedArea : null;

                m_EditAlarmSetup.FrakobleVedArbejdstidStart = checkBox_FrakobleArbejdstid.Checked;
                m_EditAlarmSetup.TilbagemeldingAktiv = checkBox_DAS_Alarm21.Checked;
                m_EditAlarmSetup.PrealarmManuelTilkobling = checkBox_DAS_Alarm31.Checked;
                m_EditAlarmSetup.TidsforskudtTilkoblingTilladt = checkBox_DAS_Alarm41.Checked;

                // Converts minutes back to seconds: 30 becomes 1800.
                m_EditAlarmSetup.Koebetid = (ushort)(UpDown_Koebetid.Value*60);
                m_EditAlarmSetup.PreAlarmTid = (ushort)PrealarmTimeUpDown.Value;
                m_EditAlarmSetup.PrealarmOntid = (ushort)PrealarmOnTimeUpDown.Value;
                m_EditAlarmSetup.PrealarmOfftid = (ushort)PrealarmOffTimeUpDown.Value;
                m_EditAlarmSetup.StjernetalManuelTilkobling = (byte)numericUpDown_DAS_Alarm41.Value;
                m_EditAlarmSetup.ForsinketTilkobling = (ushort)numericUpDown_DAS_Alarm42.Value;

                // The disarming control writes its part into the same setup.
                ul_DasDisarming.Collect(m_EditAlarmSetup);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }
            return okCollect;
        }

        /// <summary>
        /// With no selection, the stored parent OID stays as it was.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool CollectDASHierarki()
        {
            bool okCollect = true;

            try
            {
                if (comboBox_DAS_Hierarki11.SelectedItem != null)
                {
                    this.m_EditDASGroup.OverDasOid = ((ComboBoxItemOid)comboBox_DAS_Hierarki11.SelectedItem).Data;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", e));
                okCollect = false;
            }

            return okCollect;
        }

        /// <summary>
        /// The used-by grid is read-only, so there is nothing to collect; always returns true.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool CollectBrugesAf()
        {
            bool okCollect = true;
            return okCollect;

        }

        /// <summary>
        /// Copies the note text and always returns true.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "NO, they're just variable names")]
        private bool CollectNote()
        {
            this.m_EditDASGroup.Note = this.textBox_DAS_Note1.Text;
            return true;
        }

        /// <summary>
        /// Keeps the dependent working-hours controls in step whenever the working time selection
        /// changes.
        /// </summary>
        private void ComboBoxDASWorkingTimeSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            EnableWorkingHoursControls();
        }

        /// <summary>
        /// Jumps to the object of the selected used-by row.
        /// </summary>
        private void ButtonDASBrugesAf01Click1(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(DASUsedByList, UniLockObjectType.ControlPoint);
        }

        /// <summary>
        /// Opens the time table chosen for working time.
        /// </summary>
        private void ButtonDASAlarm11Click1(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(comboBoxDASWorkingTime, UniLockObjectType.TimeTableDefinition);
        }

        /// <summary>
        /// Opens the time table chosen as backstop.
        /// </summary>
        private void ButtonDASAlarm12Click1(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(comboBoxDASBagStopper, UniLockObjectType.TimeTableDefinition);
        }

        /// <summary>
        /// Opens the area chosen for automatic coupling.
        /// </summary>
        private void btn_AutomaticCouplingArea_Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbx_AutomaticCouplingArea, UniLockObjectType.Areas);
        }

        /// <summary>
        /// Runs when the form is shown, and the order of steps matters. Dictionaries must be loaded
        /// before the combos are filled from them, and navigation controls must be populated before
        /// an object is selected. Failures show a message but do not stop the sequence.
        /// </summary>
        private void ObjectDASShown(object sender, EventArgs eventArgs)
        {
            m_Populating = true;

            SetupButtonHandlers();

            LoadAdditionalOidDictionaries();

            if (PopulateStaticComboBoxes() == false)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo("PopulateStaticComboBoxes=false");
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace11, UnilockResources.ERROR_DURING_OPERATION);
            }

            var uldbRest = PopulateObjectNavigationCtrls();

            if (uldbRest != UniLockDBResult.OK)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("PopulateObjectNavigationCtrls={0}", uldbRest));
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12, UnilockResources.ERROR_DURING_OPERATION);
            }

            SetTabControlStatus();

            m_Populating = false;

            // A nonzero JumpOID is opened directly; otherwise the first object in navigation is
            // selected.
            if (JumpOID != 0)
            {
                WindowManager.ShowObjectForm(JumpOID, viewKind: ObjectViewKind.PerformSuppressShow);
            }
            else
            {
                // Select the first row
                SelectFirstObject();
            }
        }

        /// <summary>
        /// Applies the used-by grid layout with double-click handling, then sets single-row
        /// selection and regular row search on column 2.
        /// </summary>
        private void SetupGrid()
        {
            var factory = new ULXceedGridSetupFactory();
            ULXceedGridUtils.SetupGrid(
                DASUsedByList,
                factory.GetUniLockUsedByGrid(true, true),
                GridControl_CellDoubleclicked);
            DASUsedByList.SelectionMode = System.Windows.Forms.SelectionMode.One;

            DASUsedByList.RowSearchEnabled = RowSearchType.Regular;
            DASUsedByList.RowSearchColumn = 2;
        }

        private void OnDASHierarchyNodeSelected(object sender, TreeViewEventArgs eventArgs)
        {

        }

        /// <summary>
        /// Moves focus to the tree when the hierarchy tab page is clicked.
        /// </summary>
        private void OnHierarchyTabSelected(object sender, EventArgs eventArgs)
        {
            this.tvDASHierarchy.Focus();
        }

        /// <summary>
        /// Navigates to the group chosen in the parent combo, and does nothing when no group is
        /// selected.
        /// </summary>
        private void OnSelectDASFromHierarchy(object sender, EventArgs eventArgs)
        {
            if (comboBox_DAS_Hierarki11.SelectedItem == null)
                return;

            long selectedOid = ((ComboBoxItemOid)comboBox_DAS_Hierarki11.SelectedItem).Data;
            this.MoveToObject(selectedOid);
        }

        /// <summary>
        /// Rebuilds the tree with or without control points, reusing the cached relations.
        /// </summary>
        private void OnShowControlPointsInHierarchy(object sender, EventArgs eventArgs)
        {
            PopulateDasHierarchy();
        }

        /// <summary>
        /// Applies tab status to the DAS tab control.
        /// </summary>
        protected override void SetTabControlStatus()
        {
            SetTabControlStatus(tabControl_DAS1);
        }

        private void DASUsedByList_SelectedRowsChanged(object sender, EventArgs e)
        {
            UpdateJumpButtonIconAndState(DASUsedByList, button_DAS_BrugesAf01);
        }

        /// <summary>
        /// When the last group has been deleted, the edit object's name is cleared.
        /// </summary>
        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);

            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                this.m_EditDASGroup.ObjectName = string.Empty;
            }
        }

        /// <summary>
        /// Saves the base panel state plus the used-by splitter and grid layout.
        /// </summary>
        public override void GetOperatorSettings(OperatorSettings settings)
        {
            // Get base data (for panel and for base tab).
            base.GetOperatorSettings(settings);

            // Get additional settings for this type.
            // Used by
            settings.SaveSplitContainerState(sc_UsedBy);
            settings.SaveGridState(DASUsedByList);
        }

        /// <summary>
        /// Restores the same state, then resizes the grid view to the restored splitter width.
        /// </summary>
        public override void SetOperatorSettings(OperatorSettings settings)
        {
            // Use base data (for panel and for base tab).
            base.SetOperatorSettings(settings);

            // Use additional data for this type.
            // Used by
            settings.LoadSplitContainerState(sc_UsedBy);
            settings.LoadGridState(DASUsedByList);
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
        }

        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            // Only the used-by tab page triggers a resize.
            if (sender.Equals(tabPage3))
            {
                ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
            }
        }

        /// <summary>
        /// Keeps the grid view width matched to the splitter after it moves.
        /// </summary>
        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
        }

        /// <summary>
        /// Hands the event to the base handler.
        /// </summary>
        private void UiOnMinimumSizeChanged(object sender, Common.UnilockControls.EventArguments.MinimumSizeEventArgs e)
        {
            UiOnMinimumSizeChangedBase(sender, e);
        }
    }
}
