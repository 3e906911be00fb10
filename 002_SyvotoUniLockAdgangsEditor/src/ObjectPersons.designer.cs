namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// This class implements the person dialog
    /// for the AdgangsEditor application.
    /// </summary>
    public partial class ObjectPersons : ObjectBase
    {
        /// <summary>
        /// Initializes the designer code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPersons));
            this.accessRestrictablePanel4 = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.tlp_AccessRights = new System.Windows.Forms.TableLayoutPanel();
            this.sc_ControlpointsTimetablesA = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesA = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectedNumberOfDoorsAndTimeTables = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_AdgangButtonRemoveKPunkt = new System.Windows.Forms.Button();
            this.m_AdgangButtonAddKPunkt = new System.Windows.Forms.Button();
            this.lblRemoveDoorCount = new System.Windows.Forms.Label();
            this.lblAddDoorCount = new System.Windows.Forms.Label();
            this.ValgteKPunktTabel = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.m_AdgangButtonJumpValgteKPunkter = new System.Windows.Forms.Button();
            this.sc_ControlpointsTimetablesB = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesB = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableNumberOfDoors = new System.Windows.Forms.Label();
            this.ValgbareKPunkter = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.m_AdgangButtonJumpValgbareKPunkter = new System.Windows.Forms.Button();
            this.sc_ControlpointsTimetablesC = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesC = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableNumberOfTimeTables = new System.Windows.Forms.Label();
            this.ValgbareTidstabeller = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.groupByRow4 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.m_AdgangButtonJumpTidstabeller = new System.Windows.Forms.Button();
            this.sc_PersonGroupsA = new System.Windows.Forms.SplitContainer();
            this.tlp_PersonGroupsA = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectedNumberOfGroups = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.m_AdgangButtonMoveGroupUp = new System.Windows.Forms.Button();
            this.m_AdgangButtonMoveGroupDown = new System.Windows.Forms.Button();
            this.ValgteGrupper = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.groupByRow5 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.m_AdgangButtonJumpValgteGrupper = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_AdgangButtonRemoveGroup = new System.Windows.Forms.Button();
            this.m_AdgangButtonAddGroup = new System.Windows.Forms.Button();
            this.lblAddGroupCount = new System.Windows.Forms.Label();
            this.lblRemoveGroupCount = new System.Windows.Forms.Label();
            this.sc_PersonGroupsB = new System.Windows.Forms.SplitContainer();
            this.tlp_PersonGroupsB = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectableNumberOfGroups = new System.Windows.Forms.Label();
            this.ValgbareGrupper = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate6 = new Xceed.Grid.DataRow();
            this.groupByRow6 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow6 = new Xceed.Grid.ColumnManagerRow();
            this.m_AdgangButtonJumpValgbareGrupper = new System.Windows.Forms.Button();
            this.AccessPanelControlPoints = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.p_UsedControlpoints = new System.Windows.Forms.Panel();
            this.sc_UsedControlpoints = new System.Windows.Forms.SplitContainer();
            this.tlp_UsedControlpoints = new System.Windows.Forms.TableLayoutPanel();
            this.lblNumberOfAccessibleDoors = new System.Windows.Forms.Label();
            this.KPunktAccessList = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.m_KPunkterButtonJump = new System.Windows.Forms.Button();
            this.tabControl_Person1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.groupBox_Personer_Stamdata1 = new System.Windows.Forms.GroupBox();
            this.buttonStamdataPrintCard = new System.Windows.Forms.Button();
            this.buttonStamdataAddImage = new System.Windows.Forms.Button();
            this.buttonStamdataDeleteImage = new System.Windows.Forms.Button();
            this.label_Personer_Stamdata_Marker13 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker12 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker11 = new System.Windows.Forms.Label();
            this.pictureBox_Personer_Stamdata1 = new System.Windows.Forms.PictureBox();
            this.label_Personer_Stamdata_Marker10 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker9 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker8 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker7 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker6 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker5 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker4 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker3 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker2 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata_Marker1 = new System.Windows.Forms.Label();
            this.textBox_Personer_Stamdata13 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata12 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata11 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata10 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata9 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata8 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata7 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata6 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata5 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata4 = new System.Windows.Forms.TextBox();
            this.textBox_Personer_Stamdata3 = new System.Windows.Forms.TextBox();
            this.tbLastname_Data2 = new System.Windows.Forms.TextBox();
            this.tbFirstName_Data1 = new System.Windows.Forms.TextBox();
            this.label_Personer_Stamdata13 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata12 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata11 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata10 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata9 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata8 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata7 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata6 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata5 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata4 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata3 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata2 = new System.Windows.Forms.Label();
            this.label_Personer_Stamdata1 = new System.Windows.Forms.Label();
            this.tabPage2 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tlpWarnings = new System.Windows.Forms.TableLayoutPanel();
            this.lblNoActiveKeyWarning = new System.Windows.Forms.Label();
            this.lblLicensePlateWarning = new System.Windows.Forms.Label();
            this.cbPinCode = new System.Windows.Forms.CheckBox();
            this.keyContainerNormal = new Syvoto.UniLock.AdgangsEditor.Controls.Keys.Key();
            this.keyContainer4 = new Syvoto.UniLock.AdgangsEditor.Controls.Keys.Key();
            this.keyContainer3 = new Syvoto.UniLock.AdgangsEditor.Controls.Keys.Key();
            this.keyContainer2 = new Syvoto.UniLock.AdgangsEditor.Controls.Keys.Key();
            this.btnRandomPin = new System.Windows.Forms.Button();
            this.tbPinCode = new System.Windows.Forms.TextBox();
            this.tabPage3 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.LabelValidityActive = new System.Windows.Forms.Label();
            this.ButtonJumpLicense = new System.Windows.Forms.Button();
            this.m_GyldighedTextStatus = new System.Windows.Forms.TextBox();
            this.label_Personer_Gyldighedsperioder01 = new System.Windows.Forms.Label();
            this.groupBox_Personer_Gyldighedsperioder1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ultpValidityPeriods = new Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods.UlTimePeriods();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ValidityCheckPeriod = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tabPage5 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tabPage6 = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.m_NoteTextbox = new System.Windows.Forms.TextBox();
            this.button_Personer_GenerateSearchName = new System.Windows.Forms.Button();
            this.toolStrip_Personer1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolTipPersons = new System.Windows.Forms.ToolTip(this.components);
            this.ilStatusIcons = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)this.errorProvider).BeginInit();
            this.toolStripPanel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tpObjectListAll.SuspendLayout();
            this.tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl_Base1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
            this.accessRestrictablePanel4.ClientArea.SuspendLayout();
            this.tlp_AccessRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesA)).BeginInit();
            this.sc_ControlpointsTimetablesA.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesA.Panel2.SuspendLayout();
            this.sc_ControlpointsTimetablesA.SuspendLayout();
            this.tlp_ControlpointsTimetablesA.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgteKPunktTabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesB)).BeginInit();
            this.sc_ControlpointsTimetablesB.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesB.Panel2.SuspendLayout();
            this.sc_ControlpointsTimetablesB.SuspendLayout();
            this.tlp_ControlpointsTimetablesB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareKPunkter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesC)).BeginInit();
            this.sc_ControlpointsTimetablesC.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesC.SuspendLayout();
            this.tlp_ControlpointsTimetablesC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareTidstabeller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonGroupsA)).BeginInit();
            this.sc_PersonGroupsA.Panel1.SuspendLayout();
            this.sc_PersonGroupsA.Panel2.SuspendLayout();
            this.sc_PersonGroupsA.SuspendLayout();
            this.tlp_PersonGroupsA.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgteGrupper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonGroupsB)).BeginInit();
            this.sc_PersonGroupsB.Panel1.SuspendLayout();
            this.sc_PersonGroupsB.SuspendLayout();
            this.tlp_PersonGroupsB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareGrupper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).BeginInit();
            this.AccessPanelControlPoints.ClientArea.SuspendLayout();
            this.p_UsedControlpoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedControlpoints)).BeginInit();
            this.sc_UsedControlpoints.Panel1.SuspendLayout();
            this.sc_UsedControlpoints.SuspendLayout();
            this.tlp_UsedControlpoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KPunktAccessList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.tabControl_Person1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_Personer_Stamdata1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Personer_Stamdata1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tlpWarnings.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox_Personer_Gyldighedsperioder1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.toolStrip_Personer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Controls.Add(this.toolStrip_Personer1);
            resources.ApplyResources(this.toolStripPanel_Top, "toolStripPanel_Top");
            this.toolStripPanel_Top.Controls.SetChildIndex(this.toolStrip_Personer1, 0);
            // 
            // toolStripPanel_Buttom
            // 
            resources.ApplyResources(this.toolStripPanel_Buttom, "toolStripPanel_Buttom");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel2.Controls.Add(this.button_Personer_GenerateSearchName);
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // tpObjectListAll
            // 
            resources.ApplyResources(this.tpObjectListAll, "tpObjectListAll");
            // 
            // tpObjectTreeAll
            // 
            resources.ApplyResources(this.tpObjectTreeAll, "tpObjectTreeAll");
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ObjectTreeAll, "ObjectTreeAll");
            // 
            // tbObjectName
            // 
            this.tbObjectName.BackColor = System.Drawing.SystemColors.Window;
            this.tbObjectName.ReadOnly = true;
            resources.ApplyResources(this.tbObjectName, "tbObjectName");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl_Person1);
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            // 
            // tabControl_Base1
            // 
            resources.ApplyResources(this.tabControl_Base1, "tabControl_Base1");
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            resources.ApplyResources(this.ObjectListAll, "ObjectListAll");
            this.ObjectListAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ObjectListAll_KeyDown);
            // 
            // accessRestrictablePanel4
            // 
            resources.ApplyResources(this.accessRestrictablePanel4, "accessRestrictablePanel4");
            // 
            // accessRestrictablePanel4.ClientArea
            // 
            resources.ApplyResources(this.accessRestrictablePanel4.ClientArea, "accessRestrictablePanel4.ClientArea");
            this.accessRestrictablePanel4.ClientArea.Controls.Add(this.tlp_AccessRights);
            this.accessRestrictablePanel4.ClientArea.Name = "ClientArea";
            this.accessRestrictablePanel4.ClientAreaAutoScroll = true;
            this.accessRestrictablePanel4.ClientAreaAutoSize = false;
            this.accessRestrictablePanel4.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.accessRestrictablePanel4.LicenseMessage = null;
            this.accessRestrictablePanel4.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel4.Name = "accessRestrictablePanel4";
            this.accessRestrictablePanel4.WindowManager = null;
            // 
            // tlp_AccessRights
            // 
            resources.ApplyResources(this.tlp_AccessRights, "tlp_AccessRights");
            this.tlp_AccessRights.Controls.Add(this.sc_ControlpointsTimetablesA, 0, 1);
            this.tlp_AccessRights.Controls.Add(this.sc_PersonGroupsA, 0, 0);
            this.tlp_AccessRights.Name = "tlp_AccessRights";
            // 
            // sc_ControlpointsTimetablesA
            // 
            this.sc_ControlpointsTimetablesA.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_ControlpointsTimetablesA, "sc_ControlpointsTimetablesA");
            this.sc_ControlpointsTimetablesA.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_ControlpointsTimetablesA.Name = "sc_ControlpointsTimetablesA";
            // 
            // sc_ControlpointsTimetablesA.Panel1
            // 
            this.sc_ControlpointsTimetablesA.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesA.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesA);
            // 
            // sc_ControlpointsTimetablesA.Panel2
            // 
            this.sc_ControlpointsTimetablesA.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesA.Panel2.Controls.Add(this.sc_ControlpointsTimetablesB);
            this.sc_ControlpointsTimetablesA.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesA
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesA, "tlp_ControlpointsTimetablesA");
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.lblSelectedNumberOfDoorsAndTimeTables, 0, 0);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.tableLayoutPanel6, 2, 1);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.ValgteKPunktTabel, 0, 1);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.m_AdgangButtonJumpValgteKPunkter, 1, 0);
            this.tlp_ControlpointsTimetablesA.Name = "tlp_ControlpointsTimetablesA";
            // 
            // lblSelectedNumberOfDoorsAndTimeTables
            // 
            resources.ApplyResources(this.lblSelectedNumberOfDoorsAndTimeTables, "lblSelectedNumberOfDoorsAndTimeTables");
            this.lblSelectedNumberOfDoorsAndTimeTables.Name = "lblSelectedNumberOfDoorsAndTimeTables";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.m_AdgangButtonRemoveKPunkt, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.m_AdgangButtonAddKPunkt, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblRemoveDoorCount, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblAddDoorCount, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // m_AdgangButtonRemoveKPunkt
            // 
            resources.ApplyResources(this.m_AdgangButtonRemoveKPunkt, "m_AdgangButtonRemoveKPunkt");
            this.m_AdgangButtonRemoveKPunkt.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.m_AdgangButtonRemoveKPunkt.Name = "m_AdgangButtonRemoveKPunkt";
            this.m_AdgangButtonRemoveKPunkt.UseVisualStyleBackColor = true;
            this.m_AdgangButtonRemoveKPunkt.Click += new System.EventHandler(this.RemoveKPunktRettighedClick);
            // 
            // m_AdgangButtonAddKPunkt
            // 
            resources.ApplyResources(this.m_AdgangButtonAddKPunkt, "m_AdgangButtonAddKPunkt");
            this.m_AdgangButtonAddKPunkt.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.m_AdgangButtonAddKPunkt.Name = "m_AdgangButtonAddKPunkt";
            this.m_AdgangButtonAddKPunkt.UseVisualStyleBackColor = true;
            this.m_AdgangButtonAddKPunkt.Click += new System.EventHandler(this.AddKPunktRettighedClick);
            // 
            // lblRemoveDoorCount
            // 
            resources.ApplyResources(this.lblRemoveDoorCount, "lblRemoveDoorCount");
            this.lblRemoveDoorCount.Name = "lblRemoveDoorCount";
            // 
            // lblAddDoorCount
            // 
            resources.ApplyResources(this.lblAddDoorCount, "lblAddDoorCount");
            this.lblAddDoorCount.Name = "lblAddDoorCount";
            // 
            // ValgteKPunktTabel
            // 
            this.ValgteKPunktTabel.AllowCellNavigation = false;
            this.ValgteKPunktTabel.AllowDrop = true;
            this.ValgteKPunktTabel.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgteKPunktTabel.AllowedDropTypes")));
            this.tlp_ControlpointsTimetablesA.SetColumnSpan(this.ValgteKPunktTabel, 2);
            this.ValgteKPunktTabel.DataRowTemplate = this.dataRowTemplate2;
            resources.ApplyResources(this.ValgteKPunktTabel, "ValgteKPunktTabel");
            this.ValgteKPunktTabel.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ValgteKPunktTabel.FixedColumnSplitter.Visible = false;
            this.ValgteKPunktTabel.FixedHeaderRows.Add(this.groupByRow2);
            this.ValgteKPunktTabel.FixedHeaderRows.Add(this.columnManagerRow2);
            this.ValgteKPunktTabel.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgteKPunktTabel.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgteKPunktTabel.Name = "ValgteKPunktTabel";
            this.ValgteKPunktTabel.ReadOnly = true;
            this.ValgteKPunktTabel.RowSearchColumn = 0;
            this.ValgteKPunktTabel.RowSearchColumnName = "";
            this.ValgteKPunktTabel.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgteKPunktTabel.RowSelectorPane.AllowRowResize = false;
            this.ValgteKPunktTabel.RowSelectorPane.Visible = false;
            this.ValgteKPunktTabel.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.ValgteKPunktTabel.SelectedRowsChanged += new System.EventHandler(this.OnKPunktOrTableSelectionChanged);
            this.ValgteKPunktTabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.ValgteKPunktTabel_DragDrop);
            this.ValgteKPunktTabel.DragOver += new System.Windows.Forms.DragEventHandler(this.ValgteKPunktTabel_DragOver);
            // 
            // m_AdgangButtonJumpValgteKPunkter
            // 
            resources.ApplyResources(this.m_AdgangButtonJumpValgteKPunkter, "m_AdgangButtonJumpValgteKPunkter");
            this.m_AdgangButtonJumpValgteKPunkter.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.m_AdgangButtonJumpValgteKPunkter.Name = "m_AdgangButtonJumpValgteKPunkter";
            this.m_AdgangButtonJumpValgteKPunkter.UseVisualStyleBackColor = true;
            this.m_AdgangButtonJumpValgteKPunkter.Click += new System.EventHandler(this.ButtonPersonerAdgangsrettigheder3Click);
            // 
            // sc_ControlpointsTimetablesB
            // 
            this.sc_ControlpointsTimetablesB.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_ControlpointsTimetablesB, "sc_ControlpointsTimetablesB");
            this.sc_ControlpointsTimetablesB.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_ControlpointsTimetablesB.Name = "sc_ControlpointsTimetablesB";
            // 
            // sc_ControlpointsTimetablesB.Panel1
            // 
            this.sc_ControlpointsTimetablesB.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesB.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesB);
            resources.ApplyResources(this.sc_ControlpointsTimetablesB.Panel1, "sc_ControlpointsTimetablesB.Panel1");
            // 
            // sc_ControlpointsTimetablesB.Panel2
            // 
            this.sc_ControlpointsTimetablesB.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesB.Panel2.Controls.Add(this.sc_ControlpointsTimetablesC);
            this.sc_ControlpointsTimetablesB.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesB
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesB, "tlp_ControlpointsTimetablesB");
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.lblAvailableNumberOfDoors, 0, 0);
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.ValgbareKPunkter, 0, 1);
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.m_AdgangButtonJumpValgbareKPunkter, 1, 0);
            this.tlp_ControlpointsTimetablesB.Name = "tlp_ControlpointsTimetablesB";
            // 
            // lblAvailableNumberOfDoors
            // 
            resources.ApplyResources(this.lblAvailableNumberOfDoors, "lblAvailableNumberOfDoors");
            this.lblAvailableNumberOfDoors.Name = "lblAvailableNumberOfDoors";
            // 
            // ValgbareKPunkter
            // 
            this.ValgbareKPunkter.AllowCellNavigation = false;
            this.ValgbareKPunkter.AllowDrop = true;
            this.ValgbareKPunkter.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgbareKPunkter.AllowedDropTypes")));
            this.tlp_ControlpointsTimetablesB.SetColumnSpan(this.ValgbareKPunkter, 2);
            this.ValgbareKPunkter.DataRowTemplate = this.dataRowTemplate3;
            resources.ApplyResources(this.ValgbareKPunkter, "ValgbareKPunkter");
            this.ValgbareKPunkter.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ValgbareKPunkter.FixedColumnSplitter.Visible = false;
            this.ValgbareKPunkter.FixedHeaderRows.Add(this.groupByRow3);
            this.ValgbareKPunkter.FixedHeaderRows.Add(this.columnManagerRow3);
            this.ValgbareKPunkter.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgbareKPunkter.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgbareKPunkter.Name = "ValgbareKPunkter";
            this.ValgbareKPunkter.ReadOnly = true;
            this.ValgbareKPunkter.RowSearchColumn = 0;
            this.ValgbareKPunkter.RowSearchColumnName = "";
            this.ValgbareKPunkter.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgbareKPunkter.RowSelectorPane.AllowRowResize = false;
            this.ValgbareKPunkter.RowSelectorPane.Visible = false;
            this.ValgbareKPunkter.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.ValgbareKPunkter.SelectedRowsChanged += new System.EventHandler(this.OnKPunktOrTableSelectionChanged);
            this.ValgbareKPunkter.DragDrop += new System.Windows.Forms.DragEventHandler(this.ValgbareKPunkter_DragDrop);
            // 
            // m_AdgangButtonJumpValgbareKPunkter
            // 
            resources.ApplyResources(this.m_AdgangButtonJumpValgbareKPunkter, "m_AdgangButtonJumpValgbareKPunkter");
            this.m_AdgangButtonJumpValgbareKPunkter.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.m_AdgangButtonJumpValgbareKPunkter.Name = "m_AdgangButtonJumpValgbareKPunkter";
            this.m_AdgangButtonJumpValgbareKPunkter.UseVisualStyleBackColor = true;
            this.m_AdgangButtonJumpValgbareKPunkter.Click += new System.EventHandler(this.ButtonPersonerAdgangsrettigheder4Click);
            // 
            // sc_ControlpointsTimetablesC
            // 
            this.sc_ControlpointsTimetablesC.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_ControlpointsTimetablesC, "sc_ControlpointsTimetablesC");
            this.sc_ControlpointsTimetablesC.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_ControlpointsTimetablesC.Name = "sc_ControlpointsTimetablesC";
            // 
            // sc_ControlpointsTimetablesC.Panel1
            // 
            this.sc_ControlpointsTimetablesC.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesC.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesC);
            resources.ApplyResources(this.sc_ControlpointsTimetablesC.Panel1, "sc_ControlpointsTimetablesC.Panel1");
            // 
            // sc_ControlpointsTimetablesC.Panel2
            // 
            this.sc_ControlpointsTimetablesC.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_ControlpointsTimetablesC.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesC
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesC, "tlp_ControlpointsTimetablesC");
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.lblAvailableNumberOfTimeTables, 0, 0);
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.ValgbareTidstabeller, 0, 1);
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.m_AdgangButtonJumpTidstabeller, 1, 0);
            this.tlp_ControlpointsTimetablesC.Name = "tlp_ControlpointsTimetablesC";
            // 
            // lblAvailableNumberOfTimeTables
            // 
            resources.ApplyResources(this.lblAvailableNumberOfTimeTables, "lblAvailableNumberOfTimeTables");
            this.lblAvailableNumberOfTimeTables.Name = "lblAvailableNumberOfTimeTables";
            // 
            // ValgbareTidstabeller
            // 
            this.ValgbareTidstabeller.AllowCellNavigation = false;
            this.ValgbareTidstabeller.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgbareTidstabeller.AllowedDropTypes")));
            this.tlp_ControlpointsTimetablesC.SetColumnSpan(this.ValgbareTidstabeller, 2);
            this.ValgbareTidstabeller.DataRowTemplate = this.dataRowTemplate4;
            resources.ApplyResources(this.ValgbareTidstabeller, "ValgbareTidstabeller");
            this.ValgbareTidstabeller.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ValgbareTidstabeller.FixedColumnSplitter.Visible = false;
            this.ValgbareTidstabeller.FixedHeaderRows.Add(this.groupByRow4);
            this.ValgbareTidstabeller.FixedHeaderRows.Add(this.columnManagerRow4);
            this.ValgbareTidstabeller.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgbareTidstabeller.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgbareTidstabeller.Name = "ValgbareTidstabeller";
            this.ValgbareTidstabeller.ReadOnly = true;
            this.ValgbareTidstabeller.RowSearchColumn = 0;
            this.ValgbareTidstabeller.RowSearchColumnName = "";
            this.ValgbareTidstabeller.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgbareTidstabeller.RowSelectorPane.AllowRowResize = false;
            this.ValgbareTidstabeller.RowSelectorPane.Visible = false;
            this.ValgbareTidstabeller.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // m_AdgangButtonJumpTidstabeller
            // 
            resources.ApplyResources(this.m_AdgangButtonJumpTidstabeller, "m_AdgangButtonJumpTidstabeller");
            this.m_AdgangButtonJumpTidstabeller.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Clock_16_n_p_16x16;
            this.m_AdgangButtonJumpTidstabeller.Name = "m_AdgangButtonJumpTidstabeller";
            this.m_AdgangButtonJumpTidstabeller.UseVisualStyleBackColor = true;
            this.m_AdgangButtonJumpTidstabeller.Click += new System.EventHandler(this.ButtonPersonerAdgangsrettigheder5Click);
            // 
            // sc_PersonGroupsA
            // 
            this.sc_PersonGroupsA.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_PersonGroupsA, "sc_PersonGroupsA");
            this.sc_PersonGroupsA.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_PersonGroupsA.Name = "sc_PersonGroupsA";
            // 
            // sc_PersonGroupsA.Panel1
            // 
            this.sc_PersonGroupsA.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonGroupsA.Panel1.Controls.Add(this.tlp_PersonGroupsA);
            // 
            // sc_PersonGroupsA.Panel2
            // 
            this.sc_PersonGroupsA.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonGroupsA.Panel2.Controls.Add(this.sc_PersonGroupsB);
            this.sc_PersonGroupsA.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_PersonGroupsA
            // 
            resources.ApplyResources(this.tlp_PersonGroupsA, "tlp_PersonGroupsA");
            this.tlp_PersonGroupsA.Controls.Add(this.lblSelectedNumberOfGroups, 0, 0);
            this.tlp_PersonGroupsA.Controls.Add(this.tableLayoutPanel5, 2, 1);
            this.tlp_PersonGroupsA.Controls.Add(this.ValgteGrupper, 0, 1);
            this.tlp_PersonGroupsA.Controls.Add(this.m_AdgangButtonJumpValgteGrupper, 1, 0);
            this.tlp_PersonGroupsA.Controls.Add(this.tableLayoutPanel1, 2, 3);
            this.tlp_PersonGroupsA.Name = "tlp_PersonGroupsA";
            // 
            // lblSelectedNumberOfGroups
            // 
            resources.ApplyResources(this.lblSelectedNumberOfGroups, "lblSelectedNumberOfGroups");
            this.lblSelectedNumberOfGroups.Name = "lblSelectedNumberOfGroups";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.m_AdgangButtonMoveGroupUp, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_AdgangButtonMoveGroupDown, 0, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // m_AdgangButtonMoveGroupUp
            // 
            resources.ApplyResources(this.m_AdgangButtonMoveGroupUp, "m_AdgangButtonMoveGroupUp");
            this.m_AdgangButtonMoveGroupUp.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG_Blue_Arrow_Up_16_n_p_16x16;
            this.m_AdgangButtonMoveGroupUp.Name = "m_AdgangButtonMoveGroupUp";
            this.m_AdgangButtonMoveGroupUp.UseVisualStyleBackColor = true;
            // 
            // m_AdgangButtonMoveGroupDown
            // 
            resources.ApplyResources(this.m_AdgangButtonMoveGroupDown, "m_AdgangButtonMoveGroupDown");
            this.m_AdgangButtonMoveGroupDown.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Down_16_n_p_16x16;
            this.m_AdgangButtonMoveGroupDown.Name = "m_AdgangButtonMoveGroupDown";
            this.m_AdgangButtonMoveGroupDown.UseVisualStyleBackColor = true;
            // 
            // ValgteGrupper
            // 
            this.ValgteGrupper.AllowCellNavigation = false;
            this.ValgteGrupper.AllowDrop = true;
            this.ValgteGrupper.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgteGrupper.AllowedDropTypes")));
            this.tlp_PersonGroupsA.SetColumnSpan(this.ValgteGrupper, 2);
            this.ValgteGrupper.DataRowTemplate = this.dataRowTemplate5;
            resources.ApplyResources(this.ValgteGrupper, "ValgteGrupper");
            this.ValgteGrupper.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ValgteGrupper.FixedColumnSplitter.Visible = false;
            this.ValgteGrupper.FixedHeaderRows.Add(this.groupByRow5);
            this.ValgteGrupper.FixedHeaderRows.Add(this.columnManagerRow5);
            this.ValgteGrupper.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgteGrupper.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgteGrupper.Name = "ValgteGrupper";
            this.ValgteGrupper.ReadOnly = true;
            this.ValgteGrupper.RowSearchColumn = 0;
            this.ValgteGrupper.RowSearchColumnName = "";
            this.ValgteGrupper.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgteGrupper.RowSelectorPane.AllowRowResize = false;
            this.ValgteGrupper.RowSelectorPane.Visible = false;
            this.tlp_PersonGroupsA.SetRowSpan(this.ValgteGrupper, 3);
            this.ValgteGrupper.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // m_AdgangButtonJumpValgteGrupper
            // 
            resources.ApplyResources(this.m_AdgangButtonJumpValgteGrupper, "m_AdgangButtonJumpValgteGrupper");
            this.m_AdgangButtonJumpValgteGrupper.BackColor = System.Drawing.Color.Transparent;
            this.m_AdgangButtonJumpValgteGrupper.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_User_Group_1_16_n_p_16x16;
            this.m_AdgangButtonJumpValgteGrupper.Name = "m_AdgangButtonJumpValgteGrupper";
            this.m_AdgangButtonJumpValgteGrupper.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_AdgangButtonRemoveGroup, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_AdgangButtonAddGroup, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAddGroupCount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblRemoveGroupCount, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_AdgangButtonRemoveGroup
            // 
            resources.ApplyResources(this.m_AdgangButtonRemoveGroup, "m_AdgangButtonRemoveGroup");
            this.m_AdgangButtonRemoveGroup.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.m_AdgangButtonRemoveGroup.Name = "m_AdgangButtonRemoveGroup";
            this.m_AdgangButtonRemoveGroup.UseVisualStyleBackColor = true;
            // 
            // m_AdgangButtonAddGroup
            // 
            resources.ApplyResources(this.m_AdgangButtonAddGroup, "m_AdgangButtonAddGroup");
            this.m_AdgangButtonAddGroup.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.m_AdgangButtonAddGroup.Name = "m_AdgangButtonAddGroup";
            this.m_AdgangButtonAddGroup.UseVisualStyleBackColor = true;
            // 
            // lblAddGroupCount
            // 
            resources.ApplyResources(this.lblAddGroupCount, "lblAddGroupCount");
            this.lblAddGroupCount.Name = "lblAddGroupCount";
            // 
            // lblRemoveGroupCount
            // 
            resources.ApplyResources(this.lblRemoveGroupCount, "lblRemoveGroupCount");
            this.lblRemoveGroupCount.Name = "lblRemoveGroupCount";
            // 
            // sc_PersonGroupsB
            // 
            this.sc_PersonGroupsB.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_PersonGroupsB, "sc_PersonGroupsB");
            this.sc_PersonGroupsB.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_PersonGroupsB.Name = "sc_PersonGroupsB";
            // 
            // sc_PersonGroupsB.Panel1
            // 
            this.sc_PersonGroupsB.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonGroupsB.Panel1.Controls.Add(this.tlp_PersonGroupsB);
            resources.ApplyResources(this.sc_PersonGroupsB.Panel1, "sc_PersonGroupsB.Panel1");
            // 
            // sc_PersonGroupsB.Panel2
            // 
            this.sc_PersonGroupsB.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonGroupsB.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_PersonGroupsB
            // 
            resources.ApplyResources(this.tlp_PersonGroupsB, "tlp_PersonGroupsB");
            this.tlp_PersonGroupsB.Controls.Add(this.lblSelectableNumberOfGroups, 0, 0);
            this.tlp_PersonGroupsB.Controls.Add(this.ValgbareGrupper, 0, 1);
            this.tlp_PersonGroupsB.Controls.Add(this.m_AdgangButtonJumpValgbareGrupper, 1, 0);
            this.tlp_PersonGroupsB.Name = "tlp_PersonGroupsB";
            // 
            // lblSelectableNumberOfGroups
            // 
            resources.ApplyResources(this.lblSelectableNumberOfGroups, "lblSelectableNumberOfGroups");
            this.lblSelectableNumberOfGroups.Name = "lblSelectableNumberOfGroups";
            // 
            // ValgbareGrupper
            // 
            this.ValgbareGrupper.AllowCellNavigation = false;
            this.ValgbareGrupper.AllowDrop = true;
            this.ValgbareGrupper.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgbareGrupper.AllowedDropTypes")));
            this.tlp_PersonGroupsB.SetColumnSpan(this.ValgbareGrupper, 2);
            this.ValgbareGrupper.DataRowTemplate = this.dataRowTemplate6;
            resources.ApplyResources(this.ValgbareGrupper, "ValgbareGrupper");
            this.ValgbareGrupper.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.ValgbareGrupper.FixedColumnSplitter.Visible = false;
            this.ValgbareGrupper.FixedHeaderRows.Add(this.groupByRow6);
            this.ValgbareGrupper.FixedHeaderRows.Add(this.columnManagerRow6);
            this.ValgbareGrupper.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgbareGrupper.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgbareGrupper.Name = "ValgbareGrupper";
            this.ValgbareGrupper.ReadOnly = true;
            this.ValgbareGrupper.RowSearchColumn = 0;
            this.ValgbareGrupper.RowSearchColumnName = "";
            this.ValgbareGrupper.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgbareGrupper.RowSelectorPane.AllowRowResize = false;
            this.ValgbareGrupper.RowSelectorPane.Visible = false;
            this.ValgbareGrupper.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // m_AdgangButtonJumpValgbareGrupper
            // 
            resources.ApplyResources(this.m_AdgangButtonJumpValgbareGrupper, "m_AdgangButtonJumpValgbareGrupper");
            this.m_AdgangButtonJumpValgbareGrupper.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_User_Group_1_16_n_p_16x16;
            this.m_AdgangButtonJumpValgbareGrupper.Name = "m_AdgangButtonJumpValgbareGrupper";
            this.m_AdgangButtonJumpValgbareGrupper.UseVisualStyleBackColor = true;
            // 
            // AccessPanelControlPoints
            // 
            resources.ApplyResources(this.AccessPanelControlPoints, "AccessPanelControlPoints");
            // 
            // AccessPanelControlPoints.ClientArea
            // 
            resources.ApplyResources(this.AccessPanelControlPoints.ClientArea, "AccessPanelControlPoints.ClientArea");
            this.AccessPanelControlPoints.ClientArea.Controls.Add(this.p_UsedControlpoints);
            this.AccessPanelControlPoints.ClientArea.Name = "ClientArea";
            this.AccessPanelControlPoints.ClientAreaAutoScroll = true;
            this.AccessPanelControlPoints.ClientAreaAutoSize = false;
            this.AccessPanelControlPoints.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AccessPanelControlPoints.LicenseMessage = null;
            this.AccessPanelControlPoints.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.AccessPanelControlPoints.Name = "AccessPanelControlPoints";
            this.AccessPanelControlPoints.WindowManager = null;
            // 
            // p_UsedControlpoints
            // 
            this.p_UsedControlpoints.Controls.Add(this.sc_UsedControlpoints);
            resources.ApplyResources(this.p_UsedControlpoints, "p_UsedControlpoints");
            this.p_UsedControlpoints.Name = "p_UsedControlpoints";
            // 
            // sc_UsedControlpoints
            // 
            this.sc_UsedControlpoints.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_UsedControlpoints, "sc_UsedControlpoints");
            this.sc_UsedControlpoints.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_UsedControlpoints.Name = "sc_UsedControlpoints";
            // 
            // sc_UsedControlpoints.Panel1
            // 
            this.sc_UsedControlpoints.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedControlpoints.Panel1.Controls.Add(this.tlp_UsedControlpoints);
            resources.ApplyResources(this.sc_UsedControlpoints.Panel1, "sc_UsedControlpoints.Panel1");
            // 
            // sc_UsedControlpoints.Panel2
            // 
            this.sc_UsedControlpoints.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedControlpoints.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_UsedControlpoints
            // 
            resources.ApplyResources(this.tlp_UsedControlpoints, "tlp_UsedControlpoints");
            this.tlp_UsedControlpoints.Controls.Add(this.lblNumberOfAccessibleDoors, 0, 0);
            this.tlp_UsedControlpoints.Controls.Add(this.KPunktAccessList, 0, 1);
            this.tlp_UsedControlpoints.Controls.Add(this.m_KPunkterButtonJump, 1, 0);
            this.tlp_UsedControlpoints.Name = "tlp_UsedControlpoints";
            // 
            // lblNumberOfAccessibleDoors
            // 
            resources.ApplyResources(this.lblNumberOfAccessibleDoors, "lblNumberOfAccessibleDoors");
            this.lblNumberOfAccessibleDoors.Name = "lblNumberOfAccessibleDoors";
            // 
            // KPunktAccessList
            // 
            this.KPunktAccessList.AllowCellNavigation = false;
            this.KPunktAccessList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("KPunktAccessList.AllowedDropTypes")));
            this.tlp_UsedControlpoints.SetColumnSpan(this.KPunktAccessList, 2);
            this.KPunktAccessList.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.KPunktAccessList, "KPunktAccessList");
            this.KPunktAccessList.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.DragType.Copy;
            this.KPunktAccessList.FixedColumnSplitter.Visible = false;
            this.KPunktAccessList.FixedHeaderRows.Add(this.groupByRow1);
            this.KPunktAccessList.FixedHeaderRows.Add(this.columnManagerRow1);
            this.KPunktAccessList.GridLineBackColor = System.Drawing.Color.Transparent;
            this.KPunktAccessList.GridLineColor = System.Drawing.Color.Transparent;
            this.KPunktAccessList.Name = "KPunktAccessList";
            this.KPunktAccessList.ReadOnly = true;
            this.KPunktAccessList.RowSearchColumn = 0;
            this.KPunktAccessList.RowSearchColumnName = "";
            this.KPunktAccessList.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.KPunktAccessList.RowSelectorPane.AllowRowResize = false;
            this.KPunktAccessList.RowSelectorPane.Visible = false;
            this.KPunktAccessList.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // m_KPunkterButtonJump
            // 
            resources.ApplyResources(this.m_KPunkterButtonJump, "m_KPunkterButtonJump");
            this.m_KPunkterButtonJump.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.m_KPunkterButtonJump.Name = "m_KPunkterButtonJump";
            this.m_KPunkterButtonJump.UseVisualStyleBackColor = true;
            this.m_KPunkterButtonJump.Click += new System.EventHandler(this.ButtonPersonerKpunkter1Click);
            // 
            // tabControl_Person1
            // 
            this.tabControl_Person1.Controls.Add(this.tabPage1);
            this.tabControl_Person1.Controls.Add(this.tabPage2);
            this.tabControl_Person1.Controls.Add(this.tabPage3);
            this.tabControl_Person1.Controls.Add(this.tabPage4);
            this.tabControl_Person1.Controls.Add(this.tabPage5);
            this.tabControl_Person1.Controls.Add(this.tabPage6);
            resources.ApplyResources(this.tabControl_Person1, "tabControl_Person1");
            this.tabControl_Person1.HotTrack = true;
            this.tabControl_Person1.Name = "tabControl_Person1";
            this.tabControl_Person1.SelectedIndex = 0;
            this.tabControl_Person1.SelectedIndexChanged += new System.EventHandler(this.tabControl_Person1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.groupBox_Personer_Stamdata1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Person;
            this.tabPage1.Tag = "";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_Personer_Stamdata1
            // 
            this.groupBox_Personer_Stamdata1.Controls.Add(this.buttonStamdataPrintCard);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.buttonStamdataAddImage);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.buttonStamdataDeleteImage);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker13);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker12);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker11);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.pictureBox_Personer_Stamdata1);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker10);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker9);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker8);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker7);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker6);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker5);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker4);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker3);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker2);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata_Marker1);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata13);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata12);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata11);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata10);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata9);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata8);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata7);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata6);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata5);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata4);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.textBox_Personer_Stamdata3);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.tbLastname_Data2);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.tbFirstName_Data1);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata13);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata12);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata11);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata10);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata9);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata8);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata7);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata6);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata5);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata4);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata3);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata2);
            this.groupBox_Personer_Stamdata1.Controls.Add(this.label_Personer_Stamdata1);
            resources.ApplyResources(this.groupBox_Personer_Stamdata1, "groupBox_Personer_Stamdata1");
            this.groupBox_Personer_Stamdata1.Name = "groupBox_Personer_Stamdata1";
            this.groupBox_Personer_Stamdata1.TabStop = false;
            // 
            // buttonStamdataPrintCard
            // 
            resources.ApplyResources(this.buttonStamdataPrintCard, "buttonStamdataPrintCard");
            this.buttonStamdataPrintCard.Name = "buttonStamdataPrintCard";
            this.buttonStamdataPrintCard.UseVisualStyleBackColor = true;
            this.buttonStamdataPrintCard.Click += new System.EventHandler(this.ButtonStamdataPrintCardClick);
            // 
            // buttonStamdataAddImage
            // 
            resources.ApplyResources(this.buttonStamdataAddImage, "buttonStamdataAddImage");
            this.buttonStamdataAddImage.Name = "buttonStamdataAddImage";
            this.buttonStamdataAddImage.UseVisualStyleBackColor = true;
            this.buttonStamdataAddImage.Click += new System.EventHandler(this.OnAddImageButtonClick);
            // 
            // buttonStamdataDeleteImage
            // 
            resources.ApplyResources(this.buttonStamdataDeleteImage, "buttonStamdataDeleteImage");
            this.buttonStamdataDeleteImage.Name = "buttonStamdataDeleteImage";
            this.buttonStamdataDeleteImage.UseVisualStyleBackColor = true;
            this.buttonStamdataDeleteImage.Click += new System.EventHandler(this.OnDeleteImageButtonClick);
            // 
            // label_Personer_Stamdata_Marker13
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker13, "label_Personer_Stamdata_Marker13");
            this.label_Personer_Stamdata_Marker13.Name = "label_Personer_Stamdata_Marker13";
            // 
            // label_Personer_Stamdata_Marker12
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker12, "label_Personer_Stamdata_Marker12");
            this.label_Personer_Stamdata_Marker12.Name = "label_Personer_Stamdata_Marker12";
            // 
            // label_Personer_Stamdata_Marker11
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker11, "label_Personer_Stamdata_Marker11");
            this.label_Personer_Stamdata_Marker11.Name = "label_Personer_Stamdata_Marker11";
            // 
            // pictureBox_Personer_Stamdata1
            // 
            resources.ApplyResources(this.pictureBox_Personer_Stamdata1, "pictureBox_Personer_Stamdata1");
            this.pictureBox_Personer_Stamdata1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_Personer_Stamdata1.Name = "pictureBox_Personer_Stamdata1";
            this.pictureBox_Personer_Stamdata1.TabStop = false;
            // 
            // label_Personer_Stamdata_Marker10
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker10, "label_Personer_Stamdata_Marker10");
            this.label_Personer_Stamdata_Marker10.Name = "label_Personer_Stamdata_Marker10";
            // 
            // label_Personer_Stamdata_Marker9
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker9, "label_Personer_Stamdata_Marker9");
            this.label_Personer_Stamdata_Marker9.Name = "label_Personer_Stamdata_Marker9";
            // 
            // label_Personer_Stamdata_Marker8
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker8, "label_Personer_Stamdata_Marker8");
            this.label_Personer_Stamdata_Marker8.Name = "label_Personer_Stamdata_Marker8";
            // 
            // label_Personer_Stamdata_Marker7
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker7, "label_Personer_Stamdata_Marker7");
            this.label_Personer_Stamdata_Marker7.Name = "label_Personer_Stamdata_Marker7";
            // 
            // label_Personer_Stamdata_Marker6
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker6, "label_Personer_Stamdata_Marker6");
            this.label_Personer_Stamdata_Marker6.Name = "label_Personer_Stamdata_Marker6";
            // 
            // label_Personer_Stamdata_Marker5
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker5, "label_Personer_Stamdata_Marker5");
            this.label_Personer_Stamdata_Marker5.Name = "label_Personer_Stamdata_Marker5";
            // 
            // label_Personer_Stamdata_Marker4
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker4, "label_Personer_Stamdata_Marker4");
            this.label_Personer_Stamdata_Marker4.Name = "label_Personer_Stamdata_Marker4";
            // 
            // label_Personer_Stamdata_Marker3
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker3, "label_Personer_Stamdata_Marker3");
            this.label_Personer_Stamdata_Marker3.Name = "label_Personer_Stamdata_Marker3";
            // 
            // label_Personer_Stamdata_Marker2
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker2, "label_Personer_Stamdata_Marker2");
            this.label_Personer_Stamdata_Marker2.Name = "label_Personer_Stamdata_Marker2";
            // 
            // label_Personer_Stamdata_Marker1
            // 
            resources.ApplyResources(this.label_Personer_Stamdata_Marker1, "label_Personer_Stamdata_Marker1");
            this.label_Personer_Stamdata_Marker1.Name = "label_Personer_Stamdata_Marker1";
            // 
            // textBox_Personer_Stamdata13
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata13, "textBox_Personer_Stamdata13");
            this.textBox_Personer_Stamdata13.Name = "textBox_Personer_Stamdata13";
            this.textBox_Personer_Stamdata13.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata12
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata12, "textBox_Personer_Stamdata12");
            this.textBox_Personer_Stamdata12.Name = "textBox_Personer_Stamdata12";
            this.textBox_Personer_Stamdata12.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata11
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata11, "textBox_Personer_Stamdata11");
            this.textBox_Personer_Stamdata11.Name = "textBox_Personer_Stamdata11";
            this.textBox_Personer_Stamdata11.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata10
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata10, "textBox_Personer_Stamdata10");
            this.textBox_Personer_Stamdata10.Name = "textBox_Personer_Stamdata10";
            this.textBox_Personer_Stamdata10.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata9
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata9, "textBox_Personer_Stamdata9");
            this.textBox_Personer_Stamdata9.Name = "textBox_Personer_Stamdata9";
            this.textBox_Personer_Stamdata9.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata8
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata8, "textBox_Personer_Stamdata8");
            this.textBox_Personer_Stamdata8.Name = "textBox_Personer_Stamdata8";
            this.textBox_Personer_Stamdata8.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata7
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata7, "textBox_Personer_Stamdata7");
            this.textBox_Personer_Stamdata7.Name = "textBox_Personer_Stamdata7";
            this.textBox_Personer_Stamdata7.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata6
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata6, "textBox_Personer_Stamdata6");
            this.textBox_Personer_Stamdata6.Name = "textBox_Personer_Stamdata6";
            this.textBox_Personer_Stamdata6.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata5
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata5, "textBox_Personer_Stamdata5");
            this.textBox_Personer_Stamdata5.Name = "textBox_Personer_Stamdata5";
            this.textBox_Personer_Stamdata5.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata4
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata4, "textBox_Personer_Stamdata4");
            this.textBox_Personer_Stamdata4.Name = "textBox_Personer_Stamdata4";
            this.textBox_Personer_Stamdata4.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // textBox_Personer_Stamdata3
            // 
            resources.ApplyResources(this.textBox_Personer_Stamdata3, "textBox_Personer_Stamdata3");
            this.textBox_Personer_Stamdata3.Name = "textBox_Personer_Stamdata3";
            this.textBox_Personer_Stamdata3.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // tbLastname_Data2
            // 
            resources.ApplyResources(this.tbLastname_Data2, "tbLastname_Data2");
            this.tbLastname_Data2.Name = "tbLastname_Data2";
            this.tbLastname_Data2.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // tbFirstName_Data1
            // 
            resources.ApplyResources(this.tbFirstName_Data1, "tbFirstName_Data1");
            this.tbFirstName_Data1.Name = "tbFirstName_Data1";
            this.tbFirstName_Data1.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // label_Personer_Stamdata13
            // 
            resources.ApplyResources(this.label_Personer_Stamdata13, "label_Personer_Stamdata13");
            this.label_Personer_Stamdata13.Name = "label_Personer_Stamdata13";
            // 
            // label_Personer_Stamdata12
            // 
            resources.ApplyResources(this.label_Personer_Stamdata12, "label_Personer_Stamdata12");
            this.label_Personer_Stamdata12.Name = "label_Personer_Stamdata12";
            // 
            // label_Personer_Stamdata11
            // 
            resources.ApplyResources(this.label_Personer_Stamdata11, "label_Personer_Stamdata11");
            this.label_Personer_Stamdata11.Name = "label_Personer_Stamdata11";
            // 
            // label_Personer_Stamdata10
            // 
            resources.ApplyResources(this.label_Personer_Stamdata10, "label_Personer_Stamdata10");
            this.label_Personer_Stamdata10.Name = "label_Personer_Stamdata10";
            // 
            // label_Personer_Stamdata9
            // 
            resources.ApplyResources(this.label_Personer_Stamdata9, "label_Personer_Stamdata9");
            this.label_Personer_Stamdata9.Name = "label_Personer_Stamdata9";
            // 
            // label_Personer_Stamdata8
            // 
            resources.ApplyResources(this.label_Personer_Stamdata8, "label_Personer_Stamdata8");
            this.label_Personer_Stamdata8.Name = "label_Personer_Stamdata8";
            // 
            // label_Personer_Stamdata7
            // 
            resources.ApplyResources(this.label_Personer_Stamdata7, "label_Personer_Stamdata7");
            this.label_Personer_Stamdata7.Name = "label_Personer_Stamdata7";
            // 
            // label_Personer_Stamdata6
            // 
            resources.ApplyResources(this.label_Personer_Stamdata6, "label_Personer_Stamdata6");
            this.label_Personer_Stamdata6.Name = "label_Personer_Stamdata6";
            // 
            // label_Personer_Stamdata5
            // 
            resources.ApplyResources(this.label_Personer_Stamdata5, "label_Personer_Stamdata5");
            this.label_Personer_Stamdata5.Name = "label_Personer_Stamdata5";
            // 
            // label_Personer_Stamdata4
            // 
            resources.ApplyResources(this.label_Personer_Stamdata4, "label_Personer_Stamdata4");
            this.label_Personer_Stamdata4.Name = "label_Personer_Stamdata4";
            // 
            // label_Personer_Stamdata3
            // 
            resources.ApplyResources(this.label_Personer_Stamdata3, "label_Personer_Stamdata3");
            this.label_Personer_Stamdata3.Name = "label_Personer_Stamdata3";
            // 
            // label_Personer_Stamdata2
            // 
            resources.ApplyResources(this.label_Personer_Stamdata2, "label_Personer_Stamdata2");
            this.label_Personer_Stamdata2.Name = "label_Personer_Stamdata2";
            // 
            // label_Personer_Stamdata1
            // 
            resources.ApplyResources(this.label_Personer_Stamdata1, "label_Personer_Stamdata1");
            this.label_Personer_Stamdata1.Name = "label_Personer_Stamdata1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.tlpWarnings);
            this.tabPage2.Controls.Add(this.cbPinCode);
            this.tabPage2.Controls.Add(this.keyContainerNormal);
            this.tabPage2.Controls.Add(this.keyContainer4);
            this.tabPage2.Controls.Add(this.keyContainer3);
            this.tabPage2.Controls.Add(this.keyContainer2);
            this.tabPage2.Controls.Add(this.btnRandomPin);
            this.tabPage2.Controls.Add(this.tbPinCode);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Key;
            this.tabPage2.Tag = "";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tlpWarnings
            // 
            resources.ApplyResources(this.tlpWarnings, "tlpWarnings");
            this.tlpWarnings.Controls.Add(this.lblNoActiveKeyWarning, 0, 0);
            this.tlpWarnings.Controls.Add(this.lblLicensePlateWarning, 0, 1);
            this.tlpWarnings.Name = "tlpWarnings";
            // 
            // lblNoActiveKeyWarning
            // 
            resources.ApplyResources(this.lblNoActiveKeyWarning, "lblNoActiveKeyWarning");
            this.lblNoActiveKeyWarning.ForeColor = System.Drawing.Color.Red;
            this.lblNoActiveKeyWarning.Name = "lblNoActiveKeyWarning";
            // 
            // lblLicensePlateWarning
            // 
            resources.ApplyResources(this.lblLicensePlateWarning, "lblLicensePlateWarning");
            this.lblLicensePlateWarning.ForeColor = System.Drawing.Color.Red;
            this.lblLicensePlateWarning.Name = "lblLicensePlateWarning";
            // 
            // cbPinCode
            // 
            resources.ApplyResources(this.cbPinCode, "cbPinCode");
            this.cbPinCode.Name = "cbPinCode";
            this.cbPinCode.UseVisualStyleBackColor = true;
            this.cbPinCode.CheckedChanged += new System.EventHandler(this.cbPinCode_CheckedChanged);
            // 
            // keyContainerNormal
            // 
            resources.ApplyResources(this.keyContainerNormal, "keyContainerNormal");
            this.keyContainerNormal.Name = "keyContainerNormal";
            // 
            // keyContainer4
            // 
            resources.ApplyResources(this.keyContainer4, "keyContainer4");
            this.keyContainer4.Name = "keyContainer4";
            // 
            // keyContainer3
            // 
            resources.ApplyResources(this.keyContainer3, "keyContainer3");
            this.keyContainer3.Name = "keyContainer3";
            // 
            // keyContainer2
            // 
            resources.ApplyResources(this.keyContainer2, "keyContainer2");
            this.keyContainer2.Name = "keyContainer2";
            // 
            // btnRandomPin
            // 
            resources.ApplyResources(this.btnRandomPin, "btnRandomPin");
            this.btnRandomPin.Name = "btnRandomPin";
            this.btnRandomPin.UseVisualStyleBackColor = true;
            this.btnRandomPin.Click += new System.EventHandler(this.ButtonNoegler1Click);
            // 
            // tbPinCode
            // 
            resources.ApplyResources(this.tbPinCode, "tbPinCode");
            this.tbPinCode.Name = "tbPinCode";
            this.tbPinCode.Click += new System.EventHandler(this.TextBoxPersonerNoegler31Enter);
            this.tbPinCode.Enter += new System.EventHandler(this.TextBoxPersonerNoegler31Enter);
            this.tbPinCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPersonerNoegler31KeyPress);
            this.tbPinCode.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxNoegler20Validating);
            this.tbPinCode.Validated += new System.EventHandler(this.TextBoxNoegler20Validated);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.Color.Transparent;
            this.tabPage3.Controls.Add(this.LabelValidityActive);
            this.tabPage3.Controls.Add(this.ButtonJumpLicense);
            this.tabPage3.Controls.Add(this.m_GyldighedTextStatus);
            this.tabPage3.Controls.Add(this.label_Personer_Gyldighedsperioder01);
            this.tabPage3.Controls.Add(this.groupBox_Personer_Gyldighedsperioder1);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.License;
            this.tabPage3.Tag = "";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // LabelValidityActive
            // 
            this.LabelValidityActive.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.LabelValidityActive, "LabelValidityActive");
            this.LabelValidityActive.Name = "LabelValidityActive";
            // 
            // ButtonJumpLicense
            // 
            resources.ApplyResources(this.ButtonJumpLicense, "ButtonJumpLicense");
            this.ButtonJumpLicense.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_License_16;
            this.ButtonJumpLicense.Name = "ButtonJumpLicense";
            this.ButtonJumpLicense.UseVisualStyleBackColor = true;
            this.ButtonJumpLicense.Click += new System.EventHandler(this.OnLicenseButtonClick);
            // 
            // m_GyldighedTextStatus
            // 
            this.m_GyldighedTextStatus.BackColor = System.Drawing.Color.PaleGreen;
            resources.ApplyResources(this.m_GyldighedTextStatus, "m_GyldighedTextStatus");
            this.m_GyldighedTextStatus.Name = "m_GyldighedTextStatus";
            this.m_GyldighedTextStatus.ReadOnly = true;
            // 
            // label_Personer_Gyldighedsperioder01
            // 
            resources.ApplyResources(this.label_Personer_Gyldighedsperioder01, "label_Personer_Gyldighedsperioder01");
            this.label_Personer_Gyldighedsperioder01.Name = "label_Personer_Gyldighedsperioder01";
            // 
            // groupBox_Personer_Gyldighedsperioder1
            // 
            this.groupBox_Personer_Gyldighedsperioder1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox_Personer_Gyldighedsperioder1.Controls.Add(this.m_ValidityCheckPeriod);
            resources.ApplyResources(this.groupBox_Personer_Gyldighedsperioder1, "groupBox_Personer_Gyldighedsperioder1");
            this.groupBox_Personer_Gyldighedsperioder1.Name = "groupBox_Personer_Gyldighedsperioder1";
            this.groupBox_Personer_Gyldighedsperioder1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ultpValidityPeriods, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ultpValidityPeriods
            // 
            resources.ApplyResources(this.ultpValidityPeriods, "ultpValidityPeriods");
            this.ultpValidityPeriods.Name = "ultpValidityPeriods";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_ValidityCheckPeriod
            // 
            resources.ApplyResources(this.m_ValidityCheckPeriod, "m_ValidityCheckPeriod");
            this.m_ValidityCheckPeriod.Name = "m_ValidityCheckPeriod";
            this.m_ValidityCheckPeriod.UseVisualStyleBackColor = true;
            this.m_ValidityCheckPeriod.CheckedChanged += new System.EventHandler(this.ValidityActiveCheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Controls.Add(this.accessRestrictablePanel4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.AccessRestriction;
            this.tabPage4.Tag = "";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.Color.Transparent;
            this.tabPage5.Controls.Add(this.AccessPanelControlPoints);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.ControlPoint;
            this.tabPage5.Tag = "";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // tabPage6
            // 
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.BackColor = System.Drawing.Color.Transparent;
            this.tabPage6.Controls.Add(this.m_NoteTextbox);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Note;
            this.tabPage6.Tag = "";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // m_NoteTextbox
            // 
            resources.ApplyResources(this.m_NoteTextbox, "m_NoteTextbox");
            this.m_NoteTextbox.Name = "m_NoteTextbox";
            // 
            // button_Personer_GenerateSearchName
            // 
            this.button_Personer_GenerateSearchName.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_4_Stars_Blue_n_p_24x16;
            resources.ApplyResources(this.button_Personer_GenerateSearchName, "button_Personer_GenerateSearchName");
            this.button_Personer_GenerateSearchName.Name = "button_Personer_GenerateSearchName";
            this.button_Personer_GenerateSearchName.UseVisualStyleBackColor = true;
            this.button_Personer_GenerateSearchName.Click += new System.EventHandler(this.GenerateSearchNameClick);
            // 
            // toolStrip_Personer1
            // 
            resources.ApplyResources(this.toolStrip_Personer1, "toolStrip_Personer1");
            this.toolStrip_Personer1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.toolStrip_Personer1.Name = "toolStrip_Personer1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Key_Blue_Arrow_16_n_p_16x16;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.LoadKeyCodeFromControlPointClicked);
            // 
            // toolTipPersons
            // 
            this.toolTipPersons.AutoPopDelay = 15000;
            this.toolTipPersons.InitialDelay = 100;
            this.toolTipPersons.ReshowDelay = 100;
            // 
            // ilStatusIcons
            // 
            this.ilStatusIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatusIcons.ImageStream")));
            this.ilStatusIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatusIcons.Images.SetKeyName(0, "und_on.ico");
            this.ilStatusIcons.Images.SetKeyName(1, "und_off.ico");
            this.ilStatusIcons.Images.SetKeyName(2, "und_ig.ico");
            this.ilStatusIcons.Images.SetKeyName(3, "Alert or Warning 1 16 n p.png");
            // 
            // ObjectPersons
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ObjectPersons";
            this.SplitPosition = 150;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ObjectPersons_FormClosed);
            this.Load += new System.EventHandler(this.OnWindowLoad);
            this.Shown += new System.EventHandler(this.OnWindowShown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.toolStripPanel_Top.ResumeLayout(false);
            this.toolStripPanel_Top.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tpObjectListAll.ResumeLayout(false);
            this.tpObjectTreeAll.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl_Base1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
            this.accessRestrictablePanel4.ClientArea.ResumeLayout(false);
            this.tlp_AccessRights.ResumeLayout(false);
            this.sc_ControlpointsTimetablesA.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesA.Panel1.PerformLayout();
            this.sc_ControlpointsTimetablesA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesA)).EndInit();
            this.sc_ControlpointsTimetablesA.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesA.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesA.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgteKPunktTabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.sc_ControlpointsTimetablesB.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesB.Panel1.PerformLayout();
            this.sc_ControlpointsTimetablesB.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesB)).EndInit();
            this.sc_ControlpointsTimetablesB.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesB.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareKPunkter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.sc_ControlpointsTimetablesC.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesC.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesC)).EndInit();
            this.sc_ControlpointsTimetablesC.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesC.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareTidstabeller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.sc_PersonGroupsA.Panel1.ResumeLayout(false);
            this.sc_PersonGroupsA.Panel1.PerformLayout();
            this.sc_PersonGroupsA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonGroupsA)).EndInit();
            this.sc_PersonGroupsA.ResumeLayout(false);
            this.tlp_PersonGroupsA.ResumeLayout(false);
            this.tlp_PersonGroupsA.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ValgteGrupper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.sc_PersonGroupsB.Panel1.ResumeLayout(false);
            this.sc_PersonGroupsB.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonGroupsB)).EndInit();
            this.sc_PersonGroupsB.ResumeLayout(false);
            this.tlp_PersonGroupsB.ResumeLayout(false);
            this.tlp_PersonGroupsB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareGrupper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).EndInit();
            this.AccessPanelControlPoints.ClientArea.ResumeLayout(false);
            this.p_UsedControlpoints.ResumeLayout(false);
            this.sc_UsedControlpoints.Panel1.ResumeLayout(false);
            this.sc_UsedControlpoints.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedControlpoints)).EndInit();
            this.sc_UsedControlpoints.ResumeLayout(false);
            this.tlp_UsedControlpoints.ResumeLayout(false);
            this.tlp_UsedControlpoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KPunktAccessList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.tabControl_Person1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_Personer_Stamdata1.ResumeLayout(false);
            this.groupBox_Personer_Stamdata1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Personer_Stamdata1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tlpWarnings.ResumeLayout(false);
            this.tlpWarnings.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox_Personer_Gyldighedsperioder1.ResumeLayout(false);
            this.groupBox_Personer_Gyldighedsperioder1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.toolStrip_Personer1.ResumeLayout(false);
            this.toolStrip_Personer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
