using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The frame every object window shares: the tool bar on top, the object list and tree on
        /// the left, the object name above the window's own tabs on the right and the status bar
        /// at the bottom. The windows resize and fill it in their own InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripPanel_Top = new System.Windows.Forms.ToolStripPanel();
            this.toolStrip_Top = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Base_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Base_AddEqual = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Base_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Base_Accept = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Base_Undo = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFirst = new System.Windows.Forms.ToolStripButton();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbLast = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Base_Print = new System.Windows.Forms.ToolStripButton();
            this.toolStripPanel_Buttom = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip_Buttom = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl_Base1 = new System.Windows.Forms.TabControl();
            this.tpObjectListAll = new System.Windows.Forms.TabPage();
            this.ObjectListAll = new ULXceedGrid(this.components);
            this.tpObjectTreeAll = new System.Windows.Forms.TabPage();
            this.tpObjectListSearch = new System.Windows.Forms.TabPage();
            this.ObjectListSearch = new ULXceedGrid(this.components);
            this.ObjectTreeAll = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label_Base_Name = new System.Windows.Forms.Label();
            this.tbObjectName = new System.Windows.Forms.TextBox();
            this.lbNewObjectNotSaved = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl_Base1.SuspendLayout();
            this.tpObjectListAll.SuspendLayout();
            this.tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_Top
            // 
            this.toolStrip_Top.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_Top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Base_Add, this.toolStripButton_Base_AddEqual, this.toolStripButton_Base_Delete, this.toolStripButton_Base_Accept, this.toolStripButton_Base_Undo, this.tsSeparator1,
            this.tsbFirst, this.tsbPrevious, this.tsbNext, this.tsbLast, this.tsSeparator2, this.tsbSearch, this.toolStripButton_Base_Print});
            this.toolStrip_Top.Location = new System.Drawing.Point(3, 0);
            this.toolStrip_Top.Name = "toolStrip_Top";
            this.toolStripButton_Base_Add.Name = "toolStripButton_Base_Add";
            this.toolStripButton_Base_Add.Text = "Opret";
            this.toolStripButton_Base_AddEqual.Name = "toolStripButton_Base_AddEqual";
            this.toolStripButton_Base_AddEqual.Text = "Opret magen til";
            this.toolStripButton_Base_Delete.Name = "toolStripButton_Base_Delete";
            this.toolStripButton_Base_Delete.Text = "Slet";
            this.toolStripButton_Base_Accept.Name = "toolStripButton_Base_Accept";
            this.toolStripButton_Base_Accept.Text = "Gem";
            this.toolStripButton_Base_Undo.Name = "toolStripButton_Base_Undo";
            this.toolStripButton_Base_Undo.Text = "Fortryd";
            this.tsbFirst.Name = "tsbFirst";
            this.tsbFirst.Text = "|<";
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Text = "<";
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Text = ">";
            this.tsbLast.Name = "tsbLast";
            this.tsbLast.Text = ">|";
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "Søg";
            this.toolStripButton_Base_Print.Name = "toolStripButton_Base_Print";
            this.toolStripButton_Base_Print.Text = "Udskriv";
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Controls.Add(this.toolStrip_Top);
            this.toolStripPanel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripPanel_Top.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel_Top.Name = "toolStripPanel_Top";
            this.toolStripPanel_Top.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_Top.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel_Top.Size = new System.Drawing.Size(800, 25);
            // 
            // statusStrip_Buttom
            // 
            this.statusStrip_Buttom.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip_Buttom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsslStatus });
            this.statusStrip_Buttom.Name = "statusStrip_Buttom";
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Spring = true;
            this.tsslStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Controls.Add(this.statusStrip_Buttom);
            this.toolStripPanel_Buttom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 578);
            this.toolStripPanel_Buttom.Name = "toolStripPanel_Buttom";
            this.toolStripPanel_Buttom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel_Buttom.RowMargin = new System.Windows.Forms.Padding(0);
            this.toolStripPanel_Buttom.Size = new System.Drawing.Size(800, 22);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectListAll.Location = new System.Drawing.Point(3, 3);
            this.ObjectListAll.Name = "ObjectListAll";
            this.ObjectListAll.Size = new System.Drawing.Size(163, 521);
            this.ObjectListAll.TabIndex = 0;
            // 
            // tpObjectListAll
            // 
            this.tpObjectListAll.Controls.Add(this.ObjectListAll);
            this.tpObjectListAll.Location = new System.Drawing.Point(4, 22);
            this.tpObjectListAll.Name = "tpObjectListAll";
            this.tpObjectListAll.Padding = new System.Windows.Forms.Padding(3);
            this.tpObjectListAll.Size = new System.Drawing.Size(169, 527);
            this.tpObjectListAll.TabIndex = 0;
            this.tpObjectListAll.Text = "Alle";
            this.tpObjectListAll.UseVisualStyleBackColor = true;
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectTreeAll.HideSelection = false;
            this.ObjectTreeAll.Location = new System.Drawing.Point(3, 3);
            this.ObjectTreeAll.Name = "ObjectTreeAll";
            this.ObjectTreeAll.Size = new System.Drawing.Size(163, 521);
            this.ObjectTreeAll.TabIndex = 0;
            this.ObjectTreeAll.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnObjectTreeAfterSelect);
            // 
            // tpObjectTreeAll
            // 
            this.tpObjectTreeAll.Controls.Add(this.ObjectTreeAll);
            this.tpObjectTreeAll.Location = new System.Drawing.Point(4, 22);
            this.tpObjectTreeAll.Name = "tpObjectTreeAll";
            this.tpObjectTreeAll.Padding = new System.Windows.Forms.Padding(3);
            this.tpObjectTreeAll.Size = new System.Drawing.Size(169, 527);
            this.tpObjectTreeAll.TabIndex = 1;
            this.tpObjectTreeAll.Text = "Navigator";
            this.tpObjectTreeAll.UseVisualStyleBackColor = true;
            // 
            // ObjectListSearch
            // 
            this.ObjectListSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ObjectListSearch.Location = new System.Drawing.Point(3, 3);
            this.ObjectListSearch.Name = "ObjectListSearch";
            this.ObjectListSearch.Size = new System.Drawing.Size(163, 521);
            this.ObjectListSearch.TabIndex = 0;
            // 
            // tpObjectListSearch (shown when a search has results)
            // 
            this.tpObjectListSearch.Controls.Add(this.ObjectListSearch);
            this.tpObjectListSearch.Location = new System.Drawing.Point(4, 22);
            this.tpObjectListSearch.Name = "tpObjectListSearch";
            this.tpObjectListSearch.Padding = new System.Windows.Forms.Padding(3);
            this.tpObjectListSearch.Size = new System.Drawing.Size(169, 527);
            this.tpObjectListSearch.TabIndex = 2;
            this.tpObjectListSearch.Text = "Søgeresultat";
            this.tpObjectListSearch.UseVisualStyleBackColor = true;
            // 
            // tabControl_Base1
            // 
            this.tabControl_Base1.Controls.Add(this.tpObjectListAll);
            this.tabControl_Base1.Controls.Add(this.tpObjectTreeAll);
            this.tabControl_Base1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Base1.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Base1.Name = "tabControl_Base1";
            this.tabControl_Base1.SelectedIndex = 0;
            this.tabControl_Base1.Size = new System.Drawing.Size(177, 553);
            this.tabControl_Base1.TabIndex = 0;
            this.tabControl_Base1.SelectedIndexChanged += new System.EventHandler(this.OnNavigationTabChanged);
            // 
            // label_Base_Name
            // 
            this.label_Base_Name.AutoSize = true;
            this.label_Base_Name.Location = new System.Drawing.Point(6, 9);
            this.label_Base_Name.Name = "label_Base_Name";
            this.label_Base_Name.Size = new System.Drawing.Size(33, 13);
            this.label_Base_Name.Text = "Navn";
            // 
            // tbObjectName
            // 
            this.tbObjectName.Location = new System.Drawing.Point(60, 6);
            this.tbObjectName.MaxLength = 50;
            this.tbObjectName.Name = "tbObjectName";
            this.tbObjectName.Size = new System.Drawing.Size(260, 20);
            this.tbObjectName.TabIndex = 0;
            this.tbObjectName.TextChanged += new System.EventHandler(this.OnDirtyCheck);
            // 
            // lbNewObjectNotSaved
            // 
            this.lbNewObjectNotSaved.AutoSize = true;
            this.lbNewObjectNotSaved.ForeColor = System.Drawing.Color.Red;
            this.lbNewObjectNotSaved.Location = new System.Drawing.Point(330, 9);
            this.lbNewObjectNotSaved.Name = "lbNewObjectNotSaved";
            this.lbNewObjectNotSaved.Size = new System.Drawing.Size(120, 13);
            this.lbNewObjectNotSaved.Text = "Nyt objekt - ikke gemt";
            this.lbNewObjectNotSaved.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.label_Base_Name);
            this.splitContainer2.Panel1.Controls.Add(this.tbObjectName);
            this.splitContainer2.Panel1.Controls.Add(this.lbNewObjectNotSaved);
            this.splitContainer2.Size = new System.Drawing.Size(619, 553);
            this.splitContainer2.SplitterDistance = 32;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControl_Base1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(800, 553);
            this.splitContainer1.SplitterDistance = 177;
            this.splitContainer1.TabIndex = 0;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // ObjectBase
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripPanel_Top);
            this.Controls.Add(this.toolStripPanel_Buttom);
            this.KeyPreview = true;
            this.Name = "ObjectBase";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl_Base1.ResumeLayout(false);
            this.tpObjectListAll.ResumeLayout(false);
            this.tpObjectTreeAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ObjectListSearch)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.ToolStripPanel toolStripPanel_Top;
        protected System.Windows.Forms.ToolStrip toolStrip_Top;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_Add;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_AddEqual;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_Delete;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_Accept;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_Undo;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        protected System.Windows.Forms.ToolStripButton tsbFirst;
        protected System.Windows.Forms.ToolStripButton tsbPrevious;
        protected System.Windows.Forms.ToolStripButton tsbNext;
        protected System.Windows.Forms.ToolStripButton tsbLast;
        private System.Windows.Forms.ToolStripSeparator tsSeparator2;
        protected System.Windows.Forms.ToolStripButton tsbSearch;
        protected System.Windows.Forms.ToolStripButton toolStripButton_Base_Print;
        protected System.Windows.Forms.ToolStripPanel toolStripPanel_Buttom;
        protected System.Windows.Forms.StatusStrip statusStrip_Buttom;
        protected System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.TabControl tabControl_Base1;
        protected System.Windows.Forms.TabPage tpObjectListAll;
        protected ULXceedGrid ObjectListAll;
        protected System.Windows.Forms.TabPage tpObjectTreeAll;
        protected System.Windows.Forms.TreeView ObjectTreeAll;
        protected System.Windows.Forms.TabPage tpObjectListSearch;
        protected ULXceedGrid ObjectListSearch;
        protected System.Windows.Forms.SplitContainer splitContainer2;
        protected System.Windows.Forms.Label label_Base_Name;
        protected System.Windows.Forms.TextBox tbObjectName;
        protected System.Windows.Forms.Label lbNewObjectNotSaved;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        protected System.Windows.Forms.ToolTip toolTip;
    }
}
