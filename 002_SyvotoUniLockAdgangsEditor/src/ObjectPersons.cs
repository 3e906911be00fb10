/*
 * Implements a Windows Forms editor for a single person record on top of ObjectBase, holding the
 * record being edited in the m_Edit* fields alongside the designer controls. The constructor
 * builds the controls and then wires a group-membership selection view, a validity-period view and
 * four key containers to their handlers. OnLoad restores window settings and starts the USB card
 * reader timing. The operator-settings overrides save and restore splitter and grid layouts in
 * matching order. The navigation tab is filled from the persisted person groups,
 * CreateNewObjectsSet either resets the edit state or clones it from the current record, and
 * OnSearch keeps at most one person search window open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls.Keys;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.AdgangsEditor.Search;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;
using VideoOS.Platform;
using Xceed.Grid;
using Syvoto.SharedLibrary.Tracing;
using ProgramCreator = Syvoto.UniLock.Common.Types.DataContracts.Enums.ProgramCreator;
using Syvoto.UniLock.AdgangsEditor.ObjectPerson;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectPersons : ObjectBase
    {
        #region Private member variables

        /// <summary>
        /// Built once in the constructor and bound to the group grids, buttons and count labels on
        /// the access-rights tab; its Updated, JumpToObject and EditObject events drive this form.
        /// </summary>
        private readonly IGroupAccessRightsView m_GroupsSelectionView;
        private int m_CurrentSearchNameFormatterMode = 0;
        private PictureLoadThread m_LoadPictureThread = null;

        private Size m_SelectPictureDialogSize = new Size(0, 0);
        private Point m_SelectPictureDialogPosition = new Point(-1, -1);

        private string m_PictureFilename = String.Empty;

        private string m_InitialPictureFileName = String.Empty;

        private readonly List<DomPersonMasterFieldSetup> m_SearchNameSetups = new List<DomPersonMasterFieldSetup>();

        /// <summary>
        /// Shared exception periods indexed by a long key.
        /// </summary>
        private Dictionary<long, dbSharedExceptionPeriod> m_SharedExceptionPeriods;

        private int m_SelectPictureFolderWidth = 0;

        private dbIndstillingsOmgivelse m_EnvironmentSetup;

        private List<DomPersonMasterFieldSetup> m_PicturePathSetups;
        /// <summary>
        /// Always replaced by CreateNewObjectsSet with a fresh two-entry list, even when the rest
        /// of the record is copied.
        /// </summary>
        private List<dbNoegle> m_EditPersonKeys = new List<dbNoegle>();

        /// <summary>
        /// The person under edit; CreateNewObjectsSet either creates a new one with a fresh Guid or
        /// clears the identity of the current one for copying.
        /// </summary>
        private dbPerson m_EditPerson;
        private LDPersonMasterData m_EditPersonMasterData;
        /// <summary>
        /// Validity periods of the edited person; when copying, each keeps its data but has its
        /// TableOid reset to 0.
        /// </summary>
        private List<dbGyldighedsPeriode> m_EditValidityPeriods;
        private List<PersonGroupMembership> m_EditGroupAccessRights = new List<PersonGroupMembership>();
        /// <summary>
        /// Group memberships keyed by a long; unlike m_EditEffectiveAccessRights, this is kept when
        /// a new set is copied from the current one and cleared only for a blank person.
        /// </summary>
        private Dictionary<long, PersonGroupMembership> m_LoadedGroupAccessRights = new Dictionary<long, PersonGroupMembership>();
        private List<dbPersonGruppe> m_AllGroups = new List<dbPersonGruppe>();
        private List<dbPersonDirectAccessRight> m_EditDirectAccessRights = new List<dbPersonDirectAccessRight>();

        private DomPersonMasterFieldNamingCollection m_FieldNames;

        /// <summary>
        /// Created in OnLoad rather than in the constructor, so it is null until the form has
        /// loaded.
        /// </summary>
        private UsbCardReaderTiming m_CardReaderTiming;
        /// <summary>
        /// Both dirty flags start false when the form is constructed.
        /// </summary>
        private bool m_AccessRightsDirty;
        private bool m_DoorDirty;
        private bool m_UsbHeaderReceived;
        private bool m_ReceivedHashMark;

        /// <summary>
        /// Accumulates incoming external key data as text.
        /// </summary>
        private StringBuilder m_ExternalKeyDataReceived = new StringBuilder();

        /// <summary>
        /// Effective access rights keyed by a long; CreateNewObjectsSet replaces this with an empty
        /// dictionary in both branches, so a copied person never inherits the source's effective
        /// rights.
        /// </summary>
        private Dictionary<long, dbEffektivAdgangsRettighed> m_EditEffectiveAccessRights = new Dictionary<long, dbEffektivAdgangsRettighed>();
        // oid to dbGroupControlPointAccessRight list with timetables
        private readonly Dictionary<long, List<dbGroupControlPointAccessRight>> m_EditCachedGroupAccessRights = new Dictionary<long, List<dbGroupControlPointAccessRight>>();
        /// <summary>
        /// Dictionary of control point OIDs used while editing.
        /// </summary>
        private dbOIDDictionary m_EditControlPointOidDictionary;

        private bool m_PopulatingSavedValues;

        #endregion

        #region Controls

        /// <summary>
        /// Designer-managed container for components that need disposing with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected TabControl tabControl_Person1;
        protected UniLockTabPage tabPage1;
        protected GroupBox groupBox_Personer_Stamdata1;
        protected Label label_Personer_Stamdata1;
        protected Label label_Personer_Stamdata2;
        protected Label label_Personer_Stamdata3;
        protected Label label_Personer_Stamdata4;
        protected Label label_Personer_Stamdata5;
        protected Label label_Personer_Stamdata6;
        protected Label label_Personer_Stamdata7;
        protected Label label_Personer_Stamdata8;
        protected Label label_Personer_Stamdata9;
        protected Label label_Personer_Stamdata10;
        protected Label label_Personer_Stamdata11;
        protected Label label_Personer_Stamdata12;
        protected Label label_Personer_Stamdata13;
        protected Label label_Personer_Stamdata_Marker1;
        protected Label label_Personer_Stamdata_Marker2;
        protected Label label_Personer_Stamdata_Marker3;
        protected Label label_Personer_Stamdata_Marker4;
        protected Label label_Personer_Stamdata_Marker5;
        protected Label label_Personer_Stamdata_Marker7;
        protected Label label_Personer_Stamdata_Marker6;
        protected Label label_Personer_Stamdata_Marker8;
        protected Label label_Personer_Stamdata_Marker9;
        protected Label label_Personer_Stamdata_Marker10;
        protected Label label_Personer_Stamdata_Marker11;
        protected Label label_Personer_Stamdata_Marker12;
        protected Label label_Personer_Stamdata_Marker13;
        protected TextBox tbFirstName_Data1;
        protected TextBox tbLastname_Data2;
        protected TextBox textBox_Personer_Stamdata3;
        protected TextBox textBox_Personer_Stamdata4;
        protected TextBox textBox_Personer_Stamdata5;
        protected TextBox textBox_Personer_Stamdata6;
        protected TextBox textBox_Personer_Stamdata7;
        protected TextBox textBox_Personer_Stamdata8;
        protected TextBox textBox_Personer_Stamdata9;
        protected TextBox textBox_Personer_Stamdata10;
        protected TextBox textBox_Personer_Stamdata11;
        protected TextBox textBox_Personer_Stamdata12;
        protected TextBox textBox_Personer_Stamdata13;
        protected PictureBox pictureBox_Personer_Stamdata1;
        protected Button buttonStamdataDeleteImage;
        protected Button buttonStamdataAddImage;
        protected UniLockTabPage tabPage2;
        protected TextBox tbPinCode;
        protected Button btnRandomPin;
        protected UniLockTabPage tabPage3;
        protected Label label_Personer_Gyldighedsperioder01;
        protected TextBox m_GyldighedTextStatus;
        protected GroupBox groupBox_Personer_Gyldighedsperioder1;
        protected UniLockTabPage tabPage4;
        protected Button m_AdgangButtonJumpValgteGrupper;
        protected Button m_AdgangButtonJumpValgbareGrupper;
        protected Button m_AdgangButtonJumpValgteKPunkter;
        protected Button m_AdgangButtonJumpValgbareKPunkter;
        protected Button m_AdgangButtonJumpTidstabeller;
        protected Button m_AdgangButtonMoveGroupUp;
        protected Button m_AdgangButtonMoveGroupDown;
        protected Button m_AdgangButtonAddGroup;
        protected Button m_AdgangButtonRemoveGroup;
        protected Button m_AdgangButtonAddKPunkt;
        protected Button m_AdgangButtonRemoveKPunkt;
        protected UniLockTabPage tabPage5;
        protected Label lblNumberOfAccessibleDoors;
        protected Button m_KPunkterButtonJump;
        protected UniLockTabPage tabPage6;
        protected TextBox m_NoteTextbox;
        protected Button buttonStamdataPrintCard;
        private Button button_Personer_GenerateSearchName;
        private CheckBox m_ValidityCheckPeriod;
        private Label label1;
        private ToolStrip toolStrip_Personer1;
        private ToolStripButton toolStripButton1;
        private Label LabelValidityActive;
        protected Button ButtonJumpLicense;
        private ToolTip toolTipPersons;
        /// <summary>
        /// Grid listing the control points the person can use; its layout is saved and restored
        /// with the operator settings.
        /// </summary>
        private ULXceedGrid KPunktAccessList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private ULXceedGrid ValgteKPunktTabel;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private GroupByRow groupByRow2;
        private ColumnManagerRow columnManagerRow2;
        private ULXceedGrid ValgbareTidstabeller;
        private Xceed.Grid.DataRow dataRowTemplate4;
        private GroupByRow groupByRow4;
        private ColumnManagerRow columnManagerRow4;
        private ULXceedGrid ValgbareKPunkter;
        private Xceed.Grid.DataRow dataRowTemplate3;
        private GroupByRow groupByRow3;
        private ColumnManagerRow columnManagerRow3;
        private ULXceedGrid ValgbareGrupper;
        private Xceed.Grid.DataRow dataRowTemplate6;
        private GroupByRow groupByRow6;
        private ColumnManagerRow columnManagerRow6;
        private ULXceedGrid ValgteGrupper;
        private Xceed.Grid.DataRow dataRowTemplate5;
        private GroupByRow groupByRow5;
        private ColumnManagerRow columnManagerRow5;
        private SplitContainer sc_ControlpointsTimetablesA;
        private SplitContainer sc_PersonGroupsA;
        private TableLayoutPanel tlp_PersonGroupsA;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tlp_PersonGroupsB;
        private TableLayoutPanel tlp_ControlpointsTimetablesA;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tlp_ControlpointsTimetablesB;
        private TableLayoutPanel tlp_AccessRights;
        private AccessRestrictablePanel accessRestrictablePanel4;
        private TableLayoutPanel tableLayoutPanel1;
        private AccessRestrictablePanel AccessPanelControlPoints;
        private SplitContainer sc_PersonGroupsB;
        private SplitContainer sc_ControlpointsTimetablesB;
        private SplitContainer sc_ControlpointsTimetablesC;
        private TableLayoutPanel tlp_ControlpointsTimetablesC;
        private Panel p_UsedControlpoints;
        private SplitContainer sc_UsedControlpoints;
        private TableLayoutPanel tlp_UsedControlpoints;
        protected Label lblSelectedNumberOfGroups;
        protected Label lblSelectableNumberOfGroups;
        protected Label lblSelectedNumberOfDoorsAndTimeTables;
        protected Label lblAvailableNumberOfDoors;
        protected Label lblAvailableNumberOfTimeTables;
        private Label lblRemoveDoorCount;
        private Label lblAddDoorCount;
        private Label lblAddGroupCount;
        private Label lblRemoveGroupCount;
        protected ImageList ilStatusIcons;
        /// <summary>
        /// Validity period editor; the constructor gives it a ValidityPeriodsView with check boxes
        /// and descending sort.
        /// </summary>
        private UlTimePeriods ultpValidityPeriods;
        /// <summary>
        /// The four key editors, including keyContainerNormal, all report changes through the same
        /// KeyContainer_ObjectHasChanged handler.
        /// </summary>
        private Controls.Keys.Key keyContainer2;
        private Controls.Keys.Key keyContainer4;
        private Controls.Keys.Key keyContainer3;
        private Controls.Keys.Key keyContainerNormal;
        private CheckBox cbPinCode;
        private Label lblNoActiveKeyWarning;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tlpWarnings;
        private Label lblLicensePlateWarning;

        #endregion

        #region Constructor

        public ObjectPersons()
        {
            // Must run first: every following statement uses controls that InitializeComponent
            // creates.
            InitializeComponent();
            // Prepares the two panels that SetOperatorSettings later resizes after restoring
            // splitter positions.
            InitBaseControlGridView(tlp_AccessRights);
            InitBaseControlGridView(p_UsedControlpoints);
            SetupGrids();

            // Both restrictable panels are tied to the same page right.
            accessRestrictablePanel4.DisplayRight =
                PageRight.LicensePlateReaderView;
            AccessPanelControlPoints.DisplayRight = PageRight.LicensePlateReaderView;

            // Sets the populating flag at construction; nothing in the constructor clears it
            // again.
            m_Populating = true;

            m_AccessRightsDirty = false;
            m_DoorDirty = false;
            SubObjectType = UniLockObjectType.Person;
            // Maps period states to images by position 0 to 3 in ilStatusIcons, so the image list
            // must hold at least four images in that order; a shorter list makes the Images
            // indexer throw ArgumentOutOfRangeException.
            var periodStatusIcons = new PeriodStatusIcons();
            periodStatusIcons.AddIcon(PeriodStatus.IsFuture, ilStatusIcons.Images[0]);
            periodStatusIcons.AddIcon(PeriodStatus.IsPresent, ilStatusIcons.Images[1]);
            periodStatusIcons.AddIcon(PeriodStatus.IsPast, ilStatusIcons.Images[2]);
            periodStatusIcons.AddIcon(PeriodStatus.IsInvalid, ilStatusIcons.Images[3]);

            // Description texts are copied from the labels' current text, and Enabled is evaluated
            // once from the session permissions for dynamic Person-to-Group rights, so a later
            // permission change does not alter it.
            m_GroupsSelectionView = new GroupAccessRightsView(periodStatusIcons, 
                Resources.Pencil_Blue_16x16)
            {
                AvailableObjectDescription = lblSelectableNumberOfGroups.Text,
                SelectedObjectDescription = lblSelectedNumberOfGroups.Text,
                Enabled =
                    OperatorSession.CurrentSession.Permissions.CompliesWithAccessRight(UniLockObjectType.Person,
                        UniLockObjectType.Group, AccessRight.Dynamic),

                JumpButtonsVisible = true,

                //The listview with units to add
                SelectedLabel = lblSelectedNumberOfGroups,
                SelectedJumpButton = m_AdgangButtonJumpValgteGrupper,
                SelectedGrid = ValgteGrupper,
                RemoveButton = m_AdgangButtonRemoveGroup,
                RemoveLabel = lblRemoveGroupCount,
                SelectedUpwardButton = m_AdgangButtonMoveGroupUp,
                SelectedDownwardButton = m_AdgangButtonMoveGroupDown,

                // The listview with the units that are to be moved
                AvailableLabel = lblSelectableNumberOfGroups,
                AvailableJumpButton = m_AdgangButtonJumpValgbareGrupper,
                AvailableGrid = ValgbareGrupper,
                AddButton = m_AdgangButtonAddGroup,
                AddLabel = lblAddGroupCount
            };
            // Setup runs only after every control has been assigned through the initializer,
            // because the view works on those controls.
            m_GroupsSelectionView.Setup(GetGroupsSelectionSetup());


            // Handlers are attached after Setup, so this form reacts only to updates raised once
            // setup is complete.
            m_GroupsSelectionView.Updated += UiOnGroupsSelectionUpdated;

            m_GroupsSelectionView.JumpToObject += UiOnJumpToObject;
            m_GroupsSelectionView.EditObject += UiOnEditObject;

            // Validity periods use the person-specific date handling from PeriodDateTimeUtils.
            ultpValidityPeriods.InitView(new ValidityPeriodsView(UniLockObjectType.ValidityPeriod,
                PeriodDateTimeUtils.ForPersonValidityPeriods));
            ultpValidityPeriods.View.ShowCheckBox = true;
            ultpValidityPeriods.View.SortOrder = SortOrder.Descending;
            // Refreshed and Updated are hooked separately so the form can react both to a reload
            // and to an edit of the periods.
            ultpValidityPeriods.View.Refreshed += UiOnValidityPeriodsRefreshed;
            ultpValidityPeriods.View.Updated += UiOnValidityPeriodsUpdated;
            // One shared handler serves all four key containers, so any key change is processed
            // the same way regardless of which container raised it.
            keyContainerNormal.ObjectHasChanged += KeyContainer_ObjectHasChanged;
            keyContainer2.ObjectHasChanged += KeyContainer_ObjectHasChanged;
            keyContainer3.ObjectHasChanged += KeyContainer_ObjectHasChanged;
            keyContainer4.ObjectHasChanged += KeyContainer_ObjectHasChanged;
        }

        #endregion

        #region Overwrites Form

        protected override void OnLoad(EventArgs eventArgs)
        {
            // Window settings for the Person type are loaded before base.OnLoad runs.
            LoadWindowSettings(UniLockObjectType.Person);
            base.OnLoad(eventArgs);

            // The card reader timing is created here with the value 500, and its TimerFired event
            // is routed to m_CardReaderTiming_TimerFired.
            m_CardReaderTiming = new UsbCardReaderTiming(500);
            m_CardReaderTiming.TimerFired += m_CardReaderTiming_TimerFired;
        }

        #endregion

        #region Protected / Public methods

        #region Overwrite from OOPBase

        /// <summary>
        /// Stores layout in the same order SetOperatorSettings reads it: group splitters, control
        /// point splitters and grid, then the used control points splitter and grid. Keep the two
        /// lists in step when adding a control.
        /// </summary>
        public override void GetOperatorSettings(OperatorSettings settings)
        {
            base.GetOperatorSettings(settings);

            settings.SaveSplitContainerState(sc_PersonGroupsB);
            settings.SaveSplitContainerState(sc_PersonGroupsA);

            settings.SaveSplitContainerState(sc_ControlpointsTimetablesC);
            settings.SaveSplitContainerState(sc_ControlpointsTimetablesB);
            settings.SaveSplitContainerState(sc_ControlpointsTimetablesA);
            settings.SaveGridState(ValgteKPunktTabel);

            settings.SaveSplitContainerState(sc_UsedControlpoints);
            settings.SaveGridState(KPunktAccessList);
        }

        /// <summary>
        /// After each group of splitters is restored, the matching grid panel is resized to the new
        /// splitter widths, so the resize calls must stay after the loads they depend on.
        /// </summary>
        public override void SetOperatorSettings(OperatorSettings settings)
        {
            base.SetOperatorSettings(settings);

            settings.LoadSplitContainerState(sc_PersonGroupsB);
            settings.LoadSplitContainerState(sc_PersonGroupsA);

            settings.LoadSplitContainerState(sc_ControlpointsTimetablesC);
            settings.LoadSplitContainerState(sc_ControlpointsTimetablesB);
            settings.LoadSplitContainerState(sc_ControlpointsTimetablesA);
            settings.LoadGridState(ValgteKPunktTabel);

            // Resizes the access-rights grid panel to the width reported for the splitters just
            // restored.
            ResizeBaseControlGridView(tlp_AccessRights, GetSplitContainerWidthAccessrightsView(), true);

            settings.LoadSplitContainerState(sc_UsedControlpoints);
            settings.LoadGridState(KPunktAccessList);

            // Same resize for the used control points panel, based on the restored
            // sc_UsedControlpoints width.
            ResizeBaseControlGridView(p_UsedControlpoints, GetSplitContainerWidthGridView(sc_UsedControlpoints), true);
        }

        /// <summary>
        /// Rebuilds the navigation tree: a new helper is created and the tree cleared before
        /// loading, so a failed load returns the error with an empty tree and an empty helper
        /// rather than stale nodes.
        /// </summary>
        protected override UniLockDBResult PopulateGroupNavigationTab()
        {
            m_NavigationHelper = new TreeViewNavigationHelperType(ObjectTreeAll, UniLockObjectType.Person, UniLockObjectType.PersonGroup);
            ObjectTreeAll.Nodes.Clear();

            // Loads all persisted person groups from the service; a non-OK result is traced and
            // returned unchanged to the caller.
            var result = ULServiceClient.UniqueInstance.Data.LoadPersistedULPersonGrupper(out var groups);
            if (!result.IsOk)
            {
                SyvotoTrace.Tracer.TraceError("ObjectPersons::PopulateGroupNavigationTab  UniLockDBResult  {0}",
                    result.ToString());
                return result;
            }

            foreach (var group in groups)
            {
                // Each node carries the group's OID in Tag and its name as Text, and is registered
                // with both the helper and the tree so navigation and display stay in the same
                // order.
                var node = new TreeNode
                {
                    Tag = group.OID,
                    Text = group.ObjectName
                };
                m_NavigationHelper.Add(node);
                ObjectTreeAll.Nodes.Add(node);
            }

            return result;
        }

        /// <summary>
        /// The four navigation overrides delegate to m_NavigationHelper, which
        /// PopulateGroupNavigationTab assigns.
        /// </summary>
        protected override void SetGroupNavigationToFirstElement()
        {
            m_NavigationHelper.SetNavigationToFirstElement();
        }

        protected override void SetGroupNavigationToLastElement()
        {
            m_NavigationHelper.SetNavigationToLastElement();
        }

        protected override void SetGroupNavigationToNextElement()
        {
            m_NavigationHelper.SetNavigationToNextElement();
        }

        protected override void SetGroupNavigationToPreviousElement()
        {
            m_NavigationHelper.SetNavigationToPrevElement();
        }

        /// <summary>
        /// Hides or shows the tab control together with the name label and box, so the whole edit
        /// area switches as one.
        /// </summary>
        protected override void ShowEditControls(bool showControl)
        {
            tabControl_Person1.Visible = showControl;
            label_Base_Name.Visible = showControl;
            tbObjectName.Visible = showControl;
        }

        /// <summary>
        /// Returns false only when a copy is requested and the current object is not persisted;
        /// otherwise prepares the edit state and returns true.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Stop hvis der lavets noget forkert!
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
            {
                return false;
            }

            // Copy path: keeps the loaded data but clears identity, so a person with OID 42
            // becomes OID 0 with a new Guid, card design OID 0 and created and updated times set
            // to DateTime.MinValue.
            if (copyStateFromCurrentSet)
            {
                m_EditPerson.OID = 0;
                m_EditPerson.Guid = Guid.NewGuid();
                m_EditPerson.Kortdesign_OID = 0;

                m_EditPerson.CreatedTime = m_EditPerson.UpdatedTime = DateTime.MinValue;
                // The picture file name is removed from the master data, so the copy starts
                // without the source person's picture.
                if (m_EditPersonMasterData.ContainsKey(MasterDataFieldNumber.PictureFileName))
                {
                    m_EditPersonMasterData.Remove(MasterDataFieldNumber.PictureFileName);
                }

                // Each validity period's TableOid is reset to 0, matching the reset of the
                // person's own OID.
                foreach (var validityPeriod in m_EditValidityPeriods)
                {
                    validityPeriod.TableOid = 0;
                }
                m_EditEffectiveAccessRights = new Dictionary<long, dbEffektivAdgangsRettighed>();
            
            }
            else
            {
                // Blank path: new master data, a person with a new Guid and empty name, and empty
                // collections for periods, group memberships, loaded memberships, direct rights
                // and effective rights.
                m_EditPersonMasterData = new LDPersonMasterData();
                m_EditPerson = new dbPerson { Guid = Guid.NewGuid(), ObjectName = String.Empty };
                m_EditValidityPeriods = new List<dbGyldighedsPeriode>();
                m_EditGroupAccessRights = new List<PersonGroupMembership>();
                m_LoadedGroupAccessRights = new Dictionary<long, PersonGroupMembership>();
                m_EditDirectAccessRights = new List<dbPersonDirectAccessRight>();
                m_EditEffectiveAccessRights = new Dictionary<long, dbEffektivAdgangsRettighed>();
            }

            // Both paths get the same two keys: number 0 with Aktiv left at its default and number
            // 1 explicitly inactive; the copy does not take the source person's keys.
            m_EditPersonKeys = new List<dbNoegle>(2)
            {
                new dbNoegle
                {
                    NoegleNummer = 0
                },
                new dbNoegle
                {
                    NoegleNummer = 1,
                    Aktiv = false // disable key
                }
            };
            
            // Standardværdi til pindekoden
            m_EditPerson.PINKode = 0;
            // Creator fields are set on every new set, so a copied person is recorded as created
            // by this editor and the current operator session.
            m_EditPerson.ProgramCreator = ProgramCreator.PersonsEditor;
            m_EditPerson.OperatorCreator = OperatorSession.CurrentSession.ID;

            return true;
        }

        #endregion

        #region Sub methods

        /// <summary>
        /// Ensures exactly one person search window ends up shown: every open search form is
        /// closed, then an existing person search form is made visible or a new one is shown owned
        /// by this form.
        /// </summary>
        protected override void OnSearch(object sender, EventArgs e)
        {
            var openForms = Application.OpenForms;

            // ToList takes a snapshot because closing forms changes Application.OpenForms while
            // looping. SingleOrDefault on the next line throws InvalidOperationException if more
            // than one ObjectSearchPersons is open.
            var searchForms = openForms.OfType<ObjectSearchBase>().ToList();
            var searchControllerForm = openForms.OfType<ObjectSearchPersons>().SingleOrDefault();

            foreach (var searchForm in searchForms)
            {
                searchForm.Close();
            }

            if (searchControllerForm != null)
            {
                searchControllerForm.Visible = true;
            }
            else
            {
                // A new search form receives this form and is shown with it as owner.
                var frmSearch = new ObjectSearchPersons(this);
                frmSearch.Show(this);
            }
        }

        #endregion
        #endregion

    }
}
