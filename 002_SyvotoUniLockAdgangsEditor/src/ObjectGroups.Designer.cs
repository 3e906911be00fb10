using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectGroups
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Tabcontrols
        protected System.Windows.Forms.TabControl tab_Group;
        protected UniLockTabPage tpAccessRights;
        protected UniLockTabPage tpPersons;
        //Persons object selector controls
        protected System.Windows.Forms.Label lblSelectedNumberOfPersons;
        protected System.Windows.Forms.Button btnJumpSelectedPersons;
        protected System.Windows.Forms.Label lblAvailableNumberOfPersons;
        protected System.Windows.Forms.Button btnJumpAvailablePersons;
        protected System.Windows.Forms.Button btnRemovePerson;
        protected System.Windows.Forms.Button btnAddPerson;

        //Notes tabpage
        private UniLockTabPage tpNote;
        private System.Windows.Forms.TextBox textBox_Notat;

        //Grids in ValgbaratimeTables/Kpunkter/Personer/GroupBy/ManegerGather
        private ULXceedGrid ValgbarePersoner;
        private Xceed.Grid.Column column1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private ULXceedGrid ValgtePersoner;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate3;
        private Xceed.Grid.GroupByRow groupByRow3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow3;
        private Xceed.Grid.DataRow dataRowTemplate4;
        private Xceed.Grid.GroupByRow groupByRow4;
        private Xceed.Grid.ColumnManagerRow columnManagerRow4;
        private Xceed.Grid.DataRow dataRowTemplate5;
        private Xceed.Grid.GroupByRow groupByRow5;
        private Xceed.Grid.ColumnManagerRow columnManagerRow5;

        //access
        private AccessRestrictablePanel AccessPanelAccessRights;
        private AccessRestrictablePanel AccessPanelPersons;

        //Containers for tab_AccessRights
        private System.Windows.Forms.Panel p_AccessRights;
        private System.Windows.Forms.SplitContainer sc_ControlpointsTimetablesA;
        private System.Windows.Forms.TableLayoutPanel tlp_ControlpointsTimetablesA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        protected System.Windows.Forms.Button button_Grupper_Adgangsrettigheder11;
        protected System.Windows.Forms.Button btnAddAccessRight;
        protected System.Windows.Forms.Button btnRemoveAccessRight;
        private ULXceedGrid ValgteKPunkter;
        private System.Windows.Forms.SplitContainer sc_ControlpointsTimetablesB;
        private System.Windows.Forms.TableLayoutPanel tlp_ControlpointsTimetablesB;
        private ULXceedGrid ValgbareKPunkter;
        protected System.Windows.Forms.Button button_Grupper_Adgangsrettigheder21;
        private System.Windows.Forms.SplitContainer sc_ControlpointsTimetablesC;
        private System.Windows.Forms.TableLayoutPanel tlp_ControlpointsTimetablesC;
        private ULXceedGrid ValgbareTidstabeller;
        protected System.Windows.Forms.Button button_Grupper_Adgangsrettigheder31;

        //Containers for tab_persons
        private System.Windows.Forms.Panel p_Persons;
        private System.Windows.Forms.SplitContainer sc_PersonsA;
        private System.Windows.Forms.TableLayoutPanel tlp_PersonsA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.SplitContainer sc_PersonsB;
        private System.Windows.Forms.TableLayoutPanel tlp_PersonsB;

        //for Translation
        protected System.Windows.Forms.Label lblSelectedNumberOfDoorsAndTimeTables;
        protected System.Windows.Forms.Label lblAvailableNumberOfDoors;
        protected System.Windows.Forms.Label lblAvailableNumberOfTimeTables;
        private System.Windows.Forms.Label lblAddDoorCount;
        private System.Windows.Forms.Label lblRemoveDoorCount;
        private System.Windows.Forms.Label lblAddPersonCount;
        private System.Windows.Forms.Label lblRemovePersonCount;
        private System.Windows.Forms.Button btnUpdate;

        //Controls for Tidstabeller_BrugesAf
        private System.Windows.Forms.TabPage tpUsedBy;
        private AccessRestrictablePanel AccessPanelUsedBy;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.GroupByRow groupByRow6;
        private Xceed.Grid.ColumnManagerRow columnManagerRow6;
        //Controls
        private System.Windows.Forms.Panel p_UsedBy;
        private System.Windows.Forms.SplitContainer sc_UsedBy;
        private System.Windows.Forms.TableLayoutPanel tlp_UsedBy;
        protected System.Windows.Forms.Label label_Tidstabeller_BrugesAf01;
        private ULXceedGrid UsedByList;
        private Xceed.Grid.DataRow dataRow2;
        private Xceed.Grid.GroupByRow groupByRow7;
        private Xceed.Grid.ColumnManagerRow columnManagerRow7;
        protected System.Windows.Forms.Button button_Tidstabeller_BrugesAf01;
        private System.Windows.Forms.Button btnUpdateUsedBy;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectGroups));
            this.AccessPanelAccessRights = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.p_AccessRights = new System.Windows.Forms.Panel();
            this.sc_ControlpointsTimetablesA = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesA = new System.Windows.Forms.TableLayoutPanel();
            this.button_Grupper_Adgangsrettigheder11 = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddAccessRight = new System.Windows.Forms.Button();
            this.btnRemoveAccessRight = new System.Windows.Forms.Button();
            this.lblAddDoorCount = new System.Windows.Forms.Label();
            this.lblRemoveDoorCount = new System.Windows.Forms.Label();
            this.ValgteKPunkter = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate3 = new Xceed.Grid.DataRow();
            this.groupByRow3 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow3 = new Xceed.Grid.ColumnManagerRow();
            this.lblSelectedNumberOfDoorsAndTimeTables = new System.Windows.Forms.Label();
            this.sc_ControlpointsTimetablesB = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesB = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableNumberOfDoors = new System.Windows.Forms.Label();
            this.ValgbareKPunkter = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate4 = new Xceed.Grid.DataRow();
            this.groupByRow4 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.button_Grupper_Adgangsrettigheder21 = new System.Windows.Forms.Button();
            this.sc_ControlpointsTimetablesC = new System.Windows.Forms.SplitContainer();
            this.tlp_ControlpointsTimetablesC = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableNumberOfTimeTables = new System.Windows.Forms.Label();
            this.ValgbareTidstabeller = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.groupByRow5 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.button_Grupper_Adgangsrettigheder31 = new System.Windows.Forms.Button();
            this.AccessPanelPersons = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.p_Persons = new System.Windows.Forms.Panel();
            this.sc_PersonsA = new System.Windows.Forms.SplitContainer();
            this.tlp_PersonsA = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectedNumberOfPersons = new System.Windows.Forms.Label();
            this.btnJumpSelectedPersons = new System.Windows.Forms.Button();
            this.ValgtePersoner = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddPerson = new System.Windows.Forms.Button();
            this.btnRemovePerson = new System.Windows.Forms.Button();
            this.lblAddPersonCount = new System.Windows.Forms.Label();
            this.lblRemovePersonCount = new System.Windows.Forms.Label();
            this.sc_PersonsB = new System.Windows.Forms.SplitContainer();
            this.tlp_PersonsB = new System.Windows.Forms.TableLayoutPanel();
            this.lblAvailableNumberOfPersons = new System.Windows.Forms.Label();
            this.btnJumpAvailablePersons = new System.Windows.Forms.Button();
            this.ValgbarePersoner = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.column1 = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.AccessPanelUsedBy = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
            this.p_UsedBy = new System.Windows.Forms.Panel();
            this.sc_UsedBy = new System.Windows.Forms.SplitContainer();
            this.tlp_UsedBy = new System.Windows.Forms.TableLayoutPanel();
            this.label_Tidstabeller_BrugesAf01 = new System.Windows.Forms.Label();
            this.UsedByList = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.groupByRow7 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow7 = new Xceed.Grid.ColumnManagerRow();
            this.button_Tidstabeller_BrugesAf01 = new System.Windows.Forms.Button();
            this.btnUpdateUsedBy = new System.Windows.Forms.Button();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow6 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow6 = new Xceed.Grid.ColumnManagerRow();
            this.tab_Group = new System.Windows.Forms.TabControl();
            this.tpAccessRights = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tpPersons = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.tpUsedBy = new System.Windows.Forms.TabPage();
            this.tpNote = new Syvoto.UniLock.Common.UnilockControls.UniLockTabPage(this.components);
            this.textBox_Notat = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
            this.AccessPanelAccessRights.ClientArea.SuspendLayout();
            this.p_AccessRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesA)).BeginInit();
            this.sc_ControlpointsTimetablesA.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesA.Panel2.SuspendLayout();
            this.sc_ControlpointsTimetablesA.SuspendLayout();
            this.tlp_ControlpointsTimetablesA.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgteKPunkter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesB)).BeginInit();
            this.sc_ControlpointsTimetablesB.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesB.Panel2.SuspendLayout();
            this.sc_ControlpointsTimetablesB.SuspendLayout();
            this.tlp_ControlpointsTimetablesB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareKPunkter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesC)).BeginInit();
            this.sc_ControlpointsTimetablesC.Panel1.SuspendLayout();
            this.sc_ControlpointsTimetablesC.SuspendLayout();
            this.tlp_ControlpointsTimetablesC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareTidstabeller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.AccessPanelPersons.ClientArea.SuspendLayout();
            this.p_Persons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonsA)).BeginInit();
            this.sc_PersonsA.Panel1.SuspendLayout();
            this.sc_PersonsA.Panel2.SuspendLayout();
            this.sc_PersonsA.SuspendLayout();
            this.tlp_PersonsA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgtePersoner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonsB)).BeginInit();
            this.sc_PersonsB.Panel1.SuspendLayout();
            this.sc_PersonsB.SuspendLayout();
            this.tlp_PersonsB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbarePersoner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.AccessPanelUsedBy.ClientArea.SuspendLayout();
            this.p_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).BeginInit();
            this.sc_UsedBy.Panel1.SuspendLayout();
            this.sc_UsedBy.SuspendLayout();
            this.tlp_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).BeginInit();
            this.tab_Group.SuspendLayout();
            this.tpAccessRights.SuspendLayout();
            this.tpPersons.SuspendLayout();
            this.tpUsedBy.SuspendLayout();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            resources.ApplyResources(this.toolStripPanel_Top, "toolStripPanel_Top");
            // 
            // toolStripPanel_Buttom
            // 
            resources.ApplyResources(this.toolStripPanel_Buttom, "toolStripPanel_Buttom");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            // 
            // tpObjectListAll
            // 
            resources.ApplyResources(this.tpObjectListAll, "tpObjectListAll");
            // 
            // tpObjectTreeAll
            // 
            resources.ApplyResources(this.tpObjectTreeAll, "tpObjectTreeAll");
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ObjectTreeAll, "ObjectTreeAll");
            // 
            // tbObjectName
            // 
            resources.ApplyResources(this.tbObjectName, "tbObjectName");
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tab_Group);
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
            // 
            // AccessPanelAccessRights
            // 
            resources.ApplyResources(this.AccessPanelAccessRights, "AccessPanelAccessRights");
            // 
            // AccessPanelAccessRights.ClientArea
            // 
            resources.ApplyResources(this.AccessPanelAccessRights.ClientArea, "AccessPanelAccessRights.ClientArea");
            this.AccessPanelAccessRights.ClientArea.Controls.Add(this.p_AccessRights);
            this.AccessPanelAccessRights.ClientArea.Name = "ClientArea";
            this.AccessPanelAccessRights.ClientAreaAutoScroll = true;
            this.AccessPanelAccessRights.ClientAreaAutoSize = false;
            this.AccessPanelAccessRights.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AccessPanelAccessRights.LicenseMessage = null;
            this.AccessPanelAccessRights.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.AccessPanelAccessRights.Name = "AccessPanelAccessRights";
            this.AccessPanelAccessRights.WindowManager = null;
            // 
            // p_AccessRights
            // 
            this.p_AccessRights.Controls.Add(this.sc_ControlpointsTimetablesA);
            resources.ApplyResources(this.p_AccessRights, "p_AccessRights");
            this.p_AccessRights.Name = "p_AccessRights";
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
            this.sc_ControlpointsTimetablesA.Panel1.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesA.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesA);
            // 
            // sc_ControlpointsTimetablesA.Panel2
            // 
            this.sc_ControlpointsTimetablesA.Panel2.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesA.Panel2.Controls.Add(this.sc_ControlpointsTimetablesB);
            this.sc_ControlpointsTimetablesA.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesA
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesA, "tlp_ControlpointsTimetablesA");
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.button_Grupper_Adgangsrettigheder11, 1, 0);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.tableLayoutPanel2, 2, 1);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.ValgteKPunkter, 0, 1);
            this.tlp_ControlpointsTimetablesA.Controls.Add(this.lblSelectedNumberOfDoorsAndTimeTables, 0, 0);
            this.tlp_ControlpointsTimetablesA.Name = "tlp_ControlpointsTimetablesA";
            // 
            // button_Grupper_Adgangsrettigheder11
            // 
            resources.ApplyResources(this.button_Grupper_Adgangsrettigheder11, "button_Grupper_Adgangsrettigheder11");
            this.button_Grupper_Adgangsrettigheder11.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.button_Grupper_Adgangsrettigheder11.Name = "button_Grupper_Adgangsrettigheder11";
            this.button_Grupper_Adgangsrettigheder11.UseVisualStyleBackColor = true;
            this.button_Grupper_Adgangsrettigheder11.Click += new System.EventHandler(this.JumpToValgteKPunkterClick);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnAddAccessRight, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnRemoveAccessRight, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblAddDoorCount, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblRemoveDoorCount, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnAddAccessRight
            // 
            resources.ApplyResources(this.btnAddAccessRight, "btnAddAccessRight");
            this.btnAddAccessRight.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.btnAddAccessRight.Name = "btnAddAccessRight";
            this.btnAddAccessRight.UseVisualStyleBackColor = true;
            this.btnAddAccessRight.Click += new System.EventHandler(this.ButtonGrupperAdgangsrettigheder4Click);
            // 
            // btnRemoveAccessRight
            // 
            resources.ApplyResources(this.btnRemoveAccessRight, "btnRemoveAccessRight");
            this.btnRemoveAccessRight.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.btnRemoveAccessRight.Name = "btnRemoveAccessRight";
            this.btnRemoveAccessRight.UseVisualStyleBackColor = true;
            this.btnRemoveAccessRight.Click += new System.EventHandler(this.ButtonGrupperAdgangsrettigheder5Click);
            // 
            // lblAddDoorCount
            // 
            resources.ApplyResources(this.lblAddDoorCount, "lblAddDoorCount");
            this.lblAddDoorCount.Name = "lblAddDoorCount";
            // 
            // lblRemoveDoorCount
            // 
            resources.ApplyResources(this.lblRemoveDoorCount, "lblRemoveDoorCount");
            this.lblRemoveDoorCount.Name = "lblRemoveDoorCount";
            // 
            // ValgteKPunkter
            // 
            this.ValgteKPunkter.AllowCellNavigation = false;
            this.ValgteKPunkter.AllowDrop = true;
            this.ValgteKPunkter.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgteKPunkter.AllowedDropTypes")));
            this.tlp_ControlpointsTimetablesA.SetColumnSpan(this.ValgteKPunkter, 2);
            this.ValgteKPunkter.DataRowTemplate = this.dataRowTemplate3;
            resources.ApplyResources(this.ValgteKPunkter, "ValgteKPunkter");
            this.ValgteKPunkter.DragType = 0;
            this.ValgteKPunkter.FixedColumnSplitter.Visible = false;
            this.ValgteKPunkter.FixedHeaderRows.Add(this.groupByRow3);
            this.ValgteKPunkter.FixedHeaderRows.Add(this.columnManagerRow3);
            this.ValgteKPunkter.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgteKPunkter.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgteKPunkter.Name = "ValgteKPunkter";
            this.ValgteKPunkter.ReadOnly = true;
            this.ValgteKPunkter.RowSearchColumn = 0;
            this.ValgteKPunkter.RowSearchColumnName = "";
            this.ValgteKPunkter.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgteKPunkter.RowSelectorPane.AllowRowResize = false;
            this.ValgteKPunkter.RowSelectorPane.Visible = false;
            this.ValgteKPunkter.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.ValgteKPunkter.SelectedRowsChanged += new System.EventHandler(this.KPunkter_SelectedRowsChanged);
            this.ValgteKPunkter.DragDrop += new System.Windows.Forms.DragEventHandler(this.ValgteKPunkter_DragDrop);
            this.ValgteKPunkter.DragOver += new System.Windows.Forms.DragEventHandler(this.ValgteKPunkter_DragOver);
            // 
            // lblSelectedNumberOfDoorsAndTimeTables
            // 
            resources.ApplyResources(this.lblSelectedNumberOfDoorsAndTimeTables, "lblSelectedNumberOfDoorsAndTimeTables");
            this.lblSelectedNumberOfDoorsAndTimeTables.Name = "lblSelectedNumberOfDoorsAndTimeTables";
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
            this.sc_ControlpointsTimetablesB.Panel1.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesB.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesB);
            resources.ApplyResources(this.sc_ControlpointsTimetablesB.Panel1, "sc_ControlpointsTimetablesB.Panel1");
            // 
            // sc_ControlpointsTimetablesB.Panel2
            // 
            this.sc_ControlpointsTimetablesB.Panel2.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesB.Panel2.Controls.Add(this.sc_ControlpointsTimetablesC);
            this.sc_ControlpointsTimetablesB.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesB
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesB, "tlp_ControlpointsTimetablesB");
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.lblAvailableNumberOfDoors, 0, 0);
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.ValgbareKPunkter, 0, 1);
            this.tlp_ControlpointsTimetablesB.Controls.Add(this.button_Grupper_Adgangsrettigheder21, 1, 0);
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
            this.ValgbareKPunkter.DataRowTemplate = this.dataRowTemplate4;
            resources.ApplyResources(this.ValgbareKPunkter, "ValgbareKPunkter");
            this.ValgbareKPunkter.DragType = 0;
            this.ValgbareKPunkter.FixedColumnSplitter.Visible = false;
            this.ValgbareKPunkter.FixedHeaderRows.Add(this.groupByRow4);
            this.ValgbareKPunkter.FixedHeaderRows.Add(this.columnManagerRow4);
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
            this.ValgbareKPunkter.SelectedRowsChanged += new System.EventHandler(this.KPunkter_SelectedRowsChanged);
            this.ValgbareKPunkter.DragDrop += new System.Windows.Forms.DragEventHandler(this.ValgbareKPunkter_DragDrop);
            // 
            // button_Grupper_Adgangsrettigheder21
            // 
            resources.ApplyResources(this.button_Grupper_Adgangsrettigheder21, "button_Grupper_Adgangsrettigheder21");
            this.button_Grupper_Adgangsrettigheder21.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.button_Grupper_Adgangsrettigheder21.Name = "button_Grupper_Adgangsrettigheder21";
            this.button_Grupper_Adgangsrettigheder21.UseVisualStyleBackColor = true;
            this.button_Grupper_Adgangsrettigheder21.Click += new System.EventHandler(this.JumpToValgbareKPunkterClick);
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
            this.sc_ControlpointsTimetablesC.Panel1.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesC.Panel1.Controls.Add(this.tlp_ControlpointsTimetablesC);
            resources.ApplyResources(this.sc_ControlpointsTimetablesC.Panel1, "sc_ControlpointsTimetablesC.Panel1");
            // 
            // sc_ControlpointsTimetablesC.Panel2
            // 
            this.sc_ControlpointsTimetablesC.Panel2.BackColor = System.Drawing.Color.White;
            this.sc_ControlpointsTimetablesC.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_ControlpointsTimetablesC
            // 
            resources.ApplyResources(this.tlp_ControlpointsTimetablesC, "tlp_ControlpointsTimetablesC");
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.lblAvailableNumberOfTimeTables, 0, 0);
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.ValgbareTidstabeller, 0, 1);
            this.tlp_ControlpointsTimetablesC.Controls.Add(this.button_Grupper_Adgangsrettigheder31, 1, 0);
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
            this.ValgbareTidstabeller.DataRowTemplate = this.dataRowTemplate5;
            resources.ApplyResources(this.ValgbareTidstabeller, "ValgbareTidstabeller");
            this.ValgbareTidstabeller.DragType = 0;
            this.ValgbareTidstabeller.FixedColumnSplitter.Visible = false;
            this.ValgbareTidstabeller.FixedHeaderRows.Add(this.groupByRow5);
            this.ValgbareTidstabeller.FixedHeaderRows.Add(this.columnManagerRow5);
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
            // button_Grupper_Adgangsrettigheder31
            // 
            resources.ApplyResources(this.button_Grupper_Adgangsrettigheder31, "button_Grupper_Adgangsrettigheder31");
            this.button_Grupper_Adgangsrettigheder31.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Clock_16_n_p_16x16;
            this.button_Grupper_Adgangsrettigheder31.Name = "button_Grupper_Adgangsrettigheder31";
            this.button_Grupper_Adgangsrettigheder31.UseVisualStyleBackColor = true;
            this.button_Grupper_Adgangsrettigheder31.Click += new System.EventHandler(this.JumpToTimetable1Click);
            // 
            // AccessPanelPersons
            // 
            resources.ApplyResources(this.AccessPanelPersons, "AccessPanelPersons");
            // 
            // AccessPanelPersons.ClientArea
            // 
            resources.ApplyResources(this.AccessPanelPersons.ClientArea, "AccessPanelPersons.ClientArea");
            this.AccessPanelPersons.ClientArea.Controls.Add(this.p_Persons);
            this.AccessPanelPersons.ClientArea.Name = "ClientArea";
            this.AccessPanelPersons.ClientAreaAutoScroll = true;
            this.AccessPanelPersons.ClientAreaAutoSize = false;
            this.AccessPanelPersons.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AccessPanelPersons.LicenseMessage = null;
            this.AccessPanelPersons.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.AccessPanelPersons.Name = "AccessPanelPersons";
            this.AccessPanelPersons.WindowManager = null;
            // 
            // p_Persons
            // 
            this.p_Persons.Controls.Add(this.sc_PersonsA);
            resources.ApplyResources(this.p_Persons, "p_Persons");
            this.p_Persons.Name = "p_Persons";
            // 
            // sc_PersonsA
            // 
            this.sc_PersonsA.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_PersonsA, "sc_PersonsA");
            this.sc_PersonsA.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_PersonsA.Name = "sc_PersonsA";
            // 
            // sc_PersonsA.Panel1
            // 
            this.sc_PersonsA.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonsA.Panel1.Controls.Add(this.tlp_PersonsA);
            // 
            // sc_PersonsA.Panel2
            // 
            this.sc_PersonsA.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonsA.Panel2.Controls.Add(this.sc_PersonsB);
            this.sc_PersonsA.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_PersonsA
            // 
            resources.ApplyResources(this.tlp_PersonsA, "tlp_PersonsA");
            this.tlp_PersonsA.Controls.Add(this.lblSelectedNumberOfPersons, 0, 0);
            this.tlp_PersonsA.Controls.Add(this.btnJumpSelectedPersons, 1, 0);
            this.tlp_PersonsA.Controls.Add(this.ValgtePersoner, 0, 1);
            this.tlp_PersonsA.Controls.Add(this.tableLayoutPanel4, 2, 1);
            this.tlp_PersonsA.Name = "tlp_PersonsA";
            // 
            // lblSelectedNumberOfPersons
            // 
            resources.ApplyResources(this.lblSelectedNumberOfPersons, "lblSelectedNumberOfPersons");
            this.lblSelectedNumberOfPersons.Name = "lblSelectedNumberOfPersons";
            // 
            // btnJumpSelectedPersons
            // 
            resources.ApplyResources(this.btnJumpSelectedPersons, "btnJumpSelectedPersons");
            this.btnJumpSelectedPersons.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_User_3_16_n_p_16x16;
            this.btnJumpSelectedPersons.Name = "btnJumpSelectedPersons";
            this.btnJumpSelectedPersons.UseVisualStyleBackColor = true;
            // 
            // ValgtePersoner
            // 
            this.ValgtePersoner.AllowCellNavigation = false;
            this.ValgtePersoner.AllowDrop = true;
            this.ValgtePersoner.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgtePersoner.AllowedDropTypes")));
            this.tlp_PersonsA.SetColumnSpan(this.ValgtePersoner, 2);
            this.ValgtePersoner.DataRowTemplate = this.dataRowTemplate2;
            resources.ApplyResources(this.ValgtePersoner, "ValgtePersoner");
            this.ValgtePersoner.DragType = 0;
            this.ValgtePersoner.FixedColumnSplitter.Visible = false;
            this.ValgtePersoner.FixedHeaderRows.Add(this.groupByRow2);
            this.ValgtePersoner.FixedHeaderRows.Add(this.columnManagerRow2);
            this.ValgtePersoner.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgtePersoner.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgtePersoner.Name = "ValgtePersoner";
            this.ValgtePersoner.ReadOnly = true;
            this.ValgtePersoner.RowSearchColumn = 0;
            this.ValgtePersoner.RowSearchColumnName = "";
            this.ValgtePersoner.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgtePersoner.RowSelectorPane.AllowRowResize = false;
            this.ValgtePersoner.RowSelectorPane.Visible = false;
            this.ValgtePersoner.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnAddPerson, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.btnRemovePerson, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblAddPersonCount, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblRemovePersonCount, 0, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnAddPerson
            // 
            resources.ApplyResources(this.btnAddPerson, "btnAddPerson");
            this.btnAddPerson.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.UseVisualStyleBackColor = true;
            // 
            // btnRemovePerson
            // 
            resources.ApplyResources(this.btnRemovePerson, "btnRemovePerson");
            this.btnRemovePerson.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.btnRemovePerson.Name = "btnRemovePerson";
            this.btnRemovePerson.UseVisualStyleBackColor = true;
            // 
            // lblAddPersonCount
            // 
            resources.ApplyResources(this.lblAddPersonCount, "lblAddPersonCount");
            this.lblAddPersonCount.Name = "lblAddPersonCount";
            // 
            // lblRemovePersonCount
            // 
            resources.ApplyResources(this.lblRemovePersonCount, "lblRemovePersonCount");
            this.lblRemovePersonCount.Name = "lblRemovePersonCount";
            // 
            // sc_PersonsB
            // 
            this.sc_PersonsB.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_PersonsB, "sc_PersonsB");
            this.sc_PersonsB.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_PersonsB.Name = "sc_PersonsB";
            // 
            // sc_PersonsB.Panel1
            // 
            this.sc_PersonsB.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonsB.Panel1.Controls.Add(this.tlp_PersonsB);
            resources.ApplyResources(this.sc_PersonsB.Panel1, "sc_PersonsB.Panel1");
            // 
            // sc_PersonsB.Panel2
            // 
            this.sc_PersonsB.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_PersonsB.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_PersonsB
            // 
            resources.ApplyResources(this.tlp_PersonsB, "tlp_PersonsB");
            this.tlp_PersonsB.Controls.Add(this.lblAvailableNumberOfPersons, 0, 0);
            this.tlp_PersonsB.Controls.Add(this.btnJumpAvailablePersons, 2, 0);
            this.tlp_PersonsB.Controls.Add(this.ValgbarePersoner, 0, 1);
            this.tlp_PersonsB.Controls.Add(this.btnUpdate, 1, 0);
            this.tlp_PersonsB.Name = "tlp_PersonsB";
            // 
            // lblAvailableNumberOfPersons
            // 
            resources.ApplyResources(this.lblAvailableNumberOfPersons, "lblAvailableNumberOfPersons");
            this.lblAvailableNumberOfPersons.Name = "lblAvailableNumberOfPersons";
            // 
            // btnJumpAvailablePersons
            // 
            resources.ApplyResources(this.btnJumpAvailablePersons, "btnJumpAvailablePersons");
            this.btnJumpAvailablePersons.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_User_3_16_n_p_16x16;
            this.btnJumpAvailablePersons.Name = "btnJumpAvailablePersons";
            this.btnJumpAvailablePersons.UseVisualStyleBackColor = true;
            // 
            // ValgbarePersoner
            // 
            this.ValgbarePersoner.AllowCellNavigation = false;
            this.ValgbarePersoner.AllowDrop = true;
            this.ValgbarePersoner.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ValgbarePersoner.AllowedDropTypes")));
            this.ValgbarePersoner.Columns.Add(this.column1);
            this.tlp_PersonsB.SetColumnSpan(this.ValgbarePersoner, 3);
            this.ValgbarePersoner.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.ValgbarePersoner, "ValgbarePersoner");
            this.ValgbarePersoner.DragType = 0;
            this.ValgbarePersoner.FixedColumnSplitter.Visible = false;
            this.ValgbarePersoner.FixedHeaderRows.Add(this.groupByRow1);
            this.ValgbarePersoner.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ValgbarePersoner.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ValgbarePersoner.GridLineColor = System.Drawing.Color.Transparent;
            this.ValgbarePersoner.Name = "ValgbarePersoner";
            this.ValgbarePersoner.ReadOnly = true;
            this.ValgbarePersoner.RowSearchColumn = 0;
            this.ValgbarePersoner.RowSearchColumnName = "column1";
            this.ValgbarePersoner.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.ValgbarePersoner.RowSelectorPane.AllowRowResize = false;
            this.ValgbarePersoner.RowSelectorPane.Visible = false;
            this.ValgbarePersoner.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            // 
            // column1
            // 
            resources.ApplyResources(this.column1, "column1");
            this.column1.ReadOnly = true;
            this.column1.Initialize("column1", typeof(string));
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.celldataRowTemplate1column1.Initialize("column1");
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.cellcolumnManagerRow1column1.Initialize("column1");
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // AccessPanelUsedBy
            // 
            resources.ApplyResources(this.AccessPanelUsedBy, "AccessPanelUsedBy");
            // 
            // AccessPanelUsedBy.ClientArea
            // 
            resources.ApplyResources(this.AccessPanelUsedBy.ClientArea, "AccessPanelUsedBy.ClientArea");
            this.AccessPanelUsedBy.ClientArea.Controls.Add(this.p_UsedBy);
            this.AccessPanelUsedBy.ClientArea.Name = "ClientArea";
            this.AccessPanelUsedBy.ClientAreaAutoScroll = true;
            this.AccessPanelUsedBy.ClientAreaAutoSize = false;
            this.AccessPanelUsedBy.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AccessPanelUsedBy.LicenseMessage = null;
            this.AccessPanelUsedBy.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.AccessPanelUsedBy.Name = "AccessPanelUsedBy";
            this.AccessPanelUsedBy.WindowManager = null;
            // 
            // p_UsedBy
            // 
            this.p_UsedBy.Controls.Add(this.sc_UsedBy);
            resources.ApplyResources(this.p_UsedBy, "p_UsedBy");
            this.p_UsedBy.Name = "p_UsedBy";
            // 
            // sc_UsedBy
            // 
            this.sc_UsedBy.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.sc_UsedBy, "sc_UsedBy");
            this.sc_UsedBy.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc_UsedBy.Name = "sc_UsedBy";
            // 
            // sc_UsedBy.Panel1
            // 
            this.sc_UsedBy.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedBy.Panel1.Controls.Add(this.tlp_UsedBy);
            resources.ApplyResources(this.sc_UsedBy.Panel1, "sc_UsedBy.Panel1");
            // 
            // sc_UsedBy.Panel2
            // 
            this.sc_UsedBy.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.sc_UsedBy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.UiOnSplitterMoved);
            // 
            // tlp_UsedBy
            // 
            resources.ApplyResources(this.tlp_UsedBy, "tlp_UsedBy");
            this.tlp_UsedBy.Controls.Add(this.label_Tidstabeller_BrugesAf01, 0, 0);
            this.tlp_UsedBy.Controls.Add(this.UsedByList, 0, 1);
            this.tlp_UsedBy.Controls.Add(this.button_Tidstabeller_BrugesAf01, 2, 0);
            this.tlp_UsedBy.Controls.Add(this.btnUpdateUsedBy, 1, 0);
            this.tlp_UsedBy.Name = "tlp_UsedBy";
            // 
            // label_Tidstabeller_BrugesAf01
            // 
            resources.ApplyResources(this.label_Tidstabeller_BrugesAf01, "label_Tidstabeller_BrugesAf01");
            this.label_Tidstabeller_BrugesAf01.Name = "label_Tidstabeller_BrugesAf01";
            // 
            // UsedByList
            // 
            this.UsedByList.AllowCellNavigation = false;
            this.UsedByList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("UsedByList.AllowedDropTypes")));
            this.tlp_UsedBy.SetColumnSpan(this.UsedByList, 3);
            this.UsedByList.DataRowTemplate = this.dataRow2;
            resources.ApplyResources(this.UsedByList, "UsedByList");
            this.UsedByList.DragType = 0;
            this.UsedByList.FixedColumnSplitter.Visible = false;
            this.UsedByList.FixedHeaderRows.Add(this.groupByRow7);
            this.UsedByList.FixedHeaderRows.Add(this.columnManagerRow7);
            this.UsedByList.GridLineBackColor = System.Drawing.Color.Transparent;
            this.UsedByList.GridLineColor = System.Drawing.Color.Transparent;
            this.UsedByList.Name = "UsedByList";
            this.UsedByList.ReadOnly = true;
            this.UsedByList.RowSearchColumn = 0;
            this.UsedByList.RowSearchColumnName = "";
            this.UsedByList.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.None;
            this.UsedByList.RowSelectorPane.AllowRowResize = false;
            this.UsedByList.RowSelectorPane.Visible = false;
            this.UsedByList.MinimumSizeChanged += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.EventArguments.MinimumSizeEventArgs>(this.UiOnMinimumSizeChanged);
            this.UsedByList.SelectedRowsChanged += new System.EventHandler(this.UsedByList_SelectedRowsChanged);
            // 
            // button_Tidstabeller_BrugesAf01
            // 
            resources.ApplyResources(this.button_Tidstabeller_BrugesAf01, "button_Tidstabeller_BrugesAf01");
            this.button_Tidstabeller_BrugesAf01.Name = "button_Tidstabeller_BrugesAf01";
            this.button_Tidstabeller_BrugesAf01.UseVisualStyleBackColor = true;
            this.button_Tidstabeller_BrugesAf01.Click += new System.EventHandler(this.ButtonTidstabellerBrugesAf01Click);
            // 
            // btnUpdateUsedBy
            // 
            this.btnUpdateUsedBy.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            resources.ApplyResources(this.btnUpdateUsedBy, "btnUpdateUsedBy");
            this.btnUpdateUsedBy.Name = "btnUpdateUsedBy";
            this.btnUpdateUsedBy.UseVisualStyleBackColor = true;
            this.btnUpdateUsedBy.Click += new System.EventHandler(this.btnUpdateUsedBy_Click);
            // 
            // tab_Group
            // 
            this.tab_Group.Controls.Add(this.tpAccessRights);
            this.tab_Group.Controls.Add(this.tpPersons);
            this.tab_Group.Controls.Add(this.tpUsedBy);
            this.tab_Group.Controls.Add(this.tpNote);
            resources.ApplyResources(this.tab_Group, "tab_Group");
            this.tab_Group.HotTrack = true;
            this.tab_Group.Name = "tab_Group";
            this.tab_Group.SelectedIndex = 0;
            this.tab_Group.SelectedIndexChanged += new System.EventHandler(this.tabControl_Grupper1_SelectedIndexChanged);
            // 
            // tpAccessRights
            // 
            this.tpAccessRights.BackColor = System.Drawing.Color.Transparent;
            this.tpAccessRights.Controls.Add(this.AccessPanelAccessRights);
            resources.ApplyResources(this.tpAccessRights, "tpAccessRights");
            this.tpAccessRights.Name = "tpAccessRights";
            this.tpAccessRights.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.UniLockAccessRight;
            this.tpAccessRights.UseVisualStyleBackColor = true;
            this.tpAccessRights.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // tpPersons
            // 
            this.tpPersons.BackColor = System.Drawing.Color.Transparent;
            this.tpPersons.Controls.Add(this.AccessPanelPersons);
            resources.ApplyResources(this.tpPersons, "tpPersons");
            this.tpPersons.Name = "tpPersons";
            this.tpPersons.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.UniLockPerson;
            this.tpPersons.UseVisualStyleBackColor = true;
            this.tpPersons.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.BackColor = System.Drawing.Color.Transparent;
            this.tpUsedBy.Controls.Add(this.AccessPanelUsedBy);
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            this.tpUsedBy.Name = "tpUsedBy";
            this.tpUsedBy.UseVisualStyleBackColor = true;
            this.tpUsedBy.SizeChanged += new System.EventHandler(this.UiOnTabPageSizeChanged);
            // 
            // tpNote
            // 
            resources.ApplyResources(this.tpNote, "tpNote");
            this.tpNote.Controls.Add(this.textBox_Notat);
            this.tpNote.Name = "tpNote";
            this.tpNote.ObjectType = Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.Note;
            this.tpNote.UseVisualStyleBackColor = true;
            // 
            // textBox_Notat
            // 
            resources.ApplyResources(this.textBox_Notat, "textBox_Notat");
            this.textBox_Notat.Name = "textBox_Notat";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ObjectGroups";
            this.SplitPosition = 150;
            this.Shown += new System.EventHandler(this.EditFormGrupperShown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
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
            this.AccessPanelAccessRights.ClientArea.ResumeLayout(false);
            this.p_AccessRights.ResumeLayout(false);
            this.sc_ControlpointsTimetablesA.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesA.Panel1.PerformLayout();
            this.sc_ControlpointsTimetablesA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesA)).EndInit();
            this.sc_ControlpointsTimetablesA.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesA.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesA.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgteKPunkter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow3)).EndInit();
            this.sc_ControlpointsTimetablesB.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesB.Panel1.PerformLayout();
            this.sc_ControlpointsTimetablesB.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesB)).EndInit();
            this.sc_ControlpointsTimetablesB.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesB.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareKPunkter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.sc_ControlpointsTimetablesC.Panel1.ResumeLayout(false);
            this.sc_ControlpointsTimetablesC.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_ControlpointsTimetablesC)).EndInit();
            this.sc_ControlpointsTimetablesC.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesC.ResumeLayout(false);
            this.tlp_ControlpointsTimetablesC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbareTidstabeller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.AccessPanelPersons.ClientArea.ResumeLayout(false);
            this.p_Persons.ResumeLayout(false);
            this.sc_PersonsA.Panel1.ResumeLayout(false);
            this.sc_PersonsA.Panel1.PerformLayout();
            this.sc_PersonsA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonsA)).EndInit();
            this.sc_PersonsA.ResumeLayout(false);
            this.tlp_PersonsA.ResumeLayout(false);
            this.tlp_PersonsA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgtePersoner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.sc_PersonsB.Panel1.ResumeLayout(false);
            this.sc_PersonsB.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_PersonsB)).EndInit();
            this.sc_PersonsB.ResumeLayout(false);
            this.tlp_PersonsB.ResumeLayout(false);
            this.tlp_PersonsB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValgbarePersoner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.AccessPanelUsedBy.ClientArea.ResumeLayout(false);
            this.p_UsedBy.ResumeLayout(false);
            this.sc_UsedBy.Panel1.ResumeLayout(false);
            this.sc_UsedBy.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc_UsedBy)).EndInit();
            this.sc_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.ResumeLayout(false);
            this.tlp_UsedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsedByList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow6)).EndInit();
            this.tab_Group.ResumeLayout(false);
            this.tpAccessRights.ResumeLayout(false);
            this.tpAccessRights.PerformLayout();
            this.tpPersons.ResumeLayout(false);
            this.tpPersons.PerformLayout();
            this.tpUsedBy.ResumeLayout(false);
            this.tpUsedBy.PerformLayout();
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
