namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    partial class ObjectIDCardDesign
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectIDCardDesign));
            this.tsObjectTypes = new System.Windows.Forms.ToolStrip();
            this.tsbAddText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddPicture = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddGraphics = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeleteObject = new System.Windows.Forms.ToolStripButton();
            this.gbIDCardDesign = new System.Windows.Forms.GroupBox();
            this.CopyToBack = new System.Windows.Forms.Button();
            this.CopyToFront = new System.Windows.Forms.Button();
            this.cbPrintBackReverse = new System.Windows.Forms.CheckBox();
            this.lbLowerPriority = new System.Windows.Forms.Label();
            this.lbHigherPriority = new System.Windows.Forms.Label();
            this.pbBack = new System.Windows.Forms.PictureBox();
            this.pbFront = new System.Windows.Forms.PictureBox();
            this.idCardBack = new Syvoto.UniLock.Common.UnilockControls.IDCardDesign.IDCard();
            this.idCardFront = new Syvoto.UniLock.Common.UnilockControls.IDCardDesign.IDCard();
            this.cbUseBack = new System.Windows.Forms.CheckBox();
            this.btObjectDown = new System.Windows.Forms.Button();
            this.btObjectUp = new System.Windows.Forms.Button();
            this.libItemsBack = new System.Windows.Forms.ListBox();
            this.lbItemsBack = new System.Windows.Forms.Label();
            this.btPrintPreview = new System.Windows.Forms.Button();
            this.cbShowFrameOnText = new System.Windows.Forms.CheckBox();
            this.lbItemsFront = new System.Windows.Forms.Label();
            this.libItemsFront = new System.Windows.Forms.ListBox();
            this.gbLandscapeOrPortrait = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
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
            this.tsObjectTypes.SuspendLayout();
            this.gbIDCardDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFront)).BeginInit();
            this.gbLandscapeOrPortrait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripPanel_Top
            // 
            this.toolStripPanel_Top.Size = new System.Drawing.Size(1313, 25);
            // 
            // toolStripPanel_Buttom
            // 
            this.toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 836);
            this.toolStripPanel_Buttom.Size = new System.Drawing.Size(1313, 22);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Size = new System.Drawing.Size(1313, 811);
            // 
            // tpObjectListAll
            // 
            this.tpObjectListAll.Size = new System.Drawing.Size(132, 785);
            // 
            // ObjectTreeAll
            // 
            this.ObjectTreeAll.LineColor = System.Drawing.Color.Black;
            // 
            // splitContainer2
            // 
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gbIDCardDesign);
            this.splitContainer2.Size = new System.Drawing.Size(1168, 811);
            // 
            // tabControl_Base1
            // 
            this.tabControl_Base1.Size = new System.Drawing.Size(140, 811);
            // 
            // ObjectListAll
            // 
            this.ObjectListAll.FixedColumnSplitter.Visible = false;
            this.ObjectListAll.RowSelectorPane.AllowRowResize = false;
            this.ObjectListAll.RowSelectorPane.Visible = false;
            this.ObjectListAll.Size = new System.Drawing.Size(126, 779);
            // 
            // tsObjectTypes
            // 
            this.tsObjectTypes.Dock = System.Windows.Forms.DockStyle.None;
            this.tsObjectTypes.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsObjectTypes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddText,
            this.toolStripSeparator1,
            this.tsbAddPicture,
            this.toolStripSeparator3,
            this.tsbAddGraphics,
            this.toolStripSeparator4,
            this.tsbDeleteObject});
            this.tsObjectTypes.Location = new System.Drawing.Point(16, 14);
            this.tsObjectTypes.Name = "tsObjectTypes";
            this.tsObjectTypes.Size = new System.Drawing.Size(113, 25);
            this.tsObjectTypes.TabIndex = 0;
            this.tsObjectTypes.Text = "toolStrip1";
            // 
            // tsbAddText
            // 
            this.tsbAddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddText.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddText.Image")));
            this.tsbAddText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddText.Name = "tsbAddText";
            this.tsbAddText.Size = new System.Drawing.Size(23, 22);
            this.tsbAddText.Text = "Tilføj en tekst";
            this.tsbAddText.Click += new System.EventHandler(this.ShowObjectType);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAddPicture
            // 
            this.tsbAddPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddPicture.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddPicture.Image")));
            this.tsbAddPicture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddPicture.Name = "tsbAddPicture";
            this.tsbAddPicture.Size = new System.Drawing.Size(23, 22);
            this.tsbAddPicture.Text = "Tilføj et billede";
            this.tsbAddPicture.Click += new System.EventHandler(this.ShowObjectType);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAddGraphics
            // 
            this.tsbAddGraphics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddGraphics.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.shape_group_icon;
            this.tsbAddGraphics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGraphics.Name = "tsbAddGraphics";
            this.tsbAddGraphics.Size = new System.Drawing.Size(23, 22);
            this.tsbAddGraphics.Text = "Tilføj et grafisk element";
            this.tsbAddGraphics.Click += new System.EventHandler(this.ShowObjectType);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDeleteObject
            // 
            this.tsbDeleteObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteObject.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Minus_16_n_p_16x16;
            this.tsbDeleteObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteObject.Name = "tsbDeleteObject";
            this.tsbDeleteObject.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteObject.Text = "Slet element";
            // 
            // gbIDCardDesign
            // 
            this.gbIDCardDesign.Controls.Add(this.CopyToBack);
            this.gbIDCardDesign.Controls.Add(this.CopyToFront);
            this.gbIDCardDesign.Controls.Add(this.cbPrintBackReverse);
            this.gbIDCardDesign.Controls.Add(this.lbLowerPriority);
            this.gbIDCardDesign.Controls.Add(this.lbHigherPriority);
            this.gbIDCardDesign.Controls.Add(this.pbBack);
            this.gbIDCardDesign.Controls.Add(this.pbFront);
            this.gbIDCardDesign.Controls.Add(this.idCardBack);
            this.gbIDCardDesign.Controls.Add(this.idCardFront);
            this.gbIDCardDesign.Controls.Add(this.cbUseBack);
            this.gbIDCardDesign.Controls.Add(this.btObjectDown);
            this.gbIDCardDesign.Controls.Add(this.btObjectUp);
            this.gbIDCardDesign.Controls.Add(this.libItemsBack);
            this.gbIDCardDesign.Controls.Add(this.lbItemsBack);
            this.gbIDCardDesign.Controls.Add(this.btPrintPreview);
            this.gbIDCardDesign.Controls.Add(this.cbShowFrameOnText);
            this.gbIDCardDesign.Controls.Add(this.lbItemsFront);
            this.gbIDCardDesign.Controls.Add(this.libItemsFront);
            this.gbIDCardDesign.Controls.Add(this.gbLandscapeOrPortrait);
            this.gbIDCardDesign.Controls.Add(this.tsObjectTypes);
            this.gbIDCardDesign.Location = new System.Drawing.Point(4, 5);
            this.gbIDCardDesign.Name = "gbIDCardDesign";
            this.gbIDCardDesign.Size = new System.Drawing.Size(1158, 770);
            this.gbIDCardDesign.TabIndex = 1;
            this.gbIDCardDesign.TabStop = false;
            // 
            // CopyToBack
            // 
            this.CopyToBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CopyToBack.Image = ((System.Drawing.Image)(resources.GetObject("CopyToBack.Image")));
            this.CopyToBack.Location = new System.Drawing.Point(196, 181);
            this.CopyToBack.Name = "CopyToBack";
            this.CopyToBack.Size = new System.Drawing.Size(24, 24);
            this.CopyToBack.TabIndex = 44;
            this.toolTip.SetToolTip(this.CopyToBack, "Kopier til bagside");
            this.CopyToBack.UseVisualStyleBackColor = true;
            this.CopyToBack.Click += new System.EventHandler(this.CopyToBack_Click);
            // 
            // CopyToFront
            // 
            this.CopyToFront.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CopyToFront.Image = ((System.Drawing.Image)(resources.GetObject("CopyToFront.Image")));
            this.CopyToFront.Location = new System.Drawing.Point(196, 152);
            this.CopyToFront.Name = "CopyToFront";
            this.CopyToFront.Size = new System.Drawing.Size(24, 24);
            this.CopyToFront.TabIndex = 43;
            this.toolTip.SetToolTip(this.CopyToFront, "Kopier til forside");
            this.CopyToFront.UseVisualStyleBackColor = true;
            this.CopyToFront.Click += new System.EventHandler(this.CopyToFront_Click);
            // 
            // cbPrintBackReverse
            // 
            this.cbPrintBackReverse.AutoSize = true;
            this.cbPrintBackReverse.Location = new System.Drawing.Point(665, 50);
            this.cbPrintBackReverse.Name = "cbPrintBackReverse";
            this.cbPrintBackReverse.Size = new System.Drawing.Size(146, 17);
            this.cbPrintBackReverse.TabIndex = 42;
            this.cbPrintBackReverse.Text = "Roter bagside 180 grader";
            this.cbPrintBackReverse.UseVisualStyleBackColor = true;
            // 
            // lbLowerPriority
            // 
            this.lbLowerPriority.AutoSize = true;
            this.lbLowerPriority.Location = new System.Drawing.Point(226, 121);
            this.lbLowerPriority.Name = "lbLowerPriority";
            this.lbLowerPriority.Size = new System.Drawing.Size(77, 13);
            this.lbLowerPriority.TabIndex = 41;
            this.lbLowerPriority.Text = "Lavere prioritet";
            // 
            // lbHigherPriority
            // 
            this.lbHigherPriority.AutoSize = true;
            this.lbHigherPriority.Location = new System.Drawing.Point(227, 91);
            this.lbHigherPriority.Name = "lbHigherPriority";
            this.lbHigherPriority.Size = new System.Drawing.Size(75, 13);
            this.lbHigherPriority.TabIndex = 40;
            this.lbHigherPriority.Text = "Højere prioritet";
            // 
            // pbBack
            // 
            this.pbBack.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.A4_24x24;
            this.pbBack.Location = new System.Drawing.Point(944, 718);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new System.Drawing.Size(24, 24);
            this.pbBack.TabIndex = 38;
            this.pbBack.TabStop = false;
            this.pbBack.Visible = false;
            // 
            // pbFront
            // 
            this.pbFront.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.A4_24x24;
            this.pbFront.Location = new System.Drawing.Point(944, 397);
            this.pbFront.Name = "pbFront";
            this.pbFront.Size = new System.Drawing.Size(24, 24);
            this.pbFront.TabIndex = 37;
            this.pbFront.TabStop = false;
            this.pbFront.Visible = false;
            // 
            // idCardBack
            // 
            this.idCardBack.BackColor = System.Drawing.SystemColors.Control;
            this.idCardBack.DrawBoxAroundText = false;
            this.idCardBack.ElementList = null;
            this.idCardBack.IDCardSide = Syvoto.UniLock.Common.Types.DataContracts.Enums.IDCardSideEnum.Front;
            this.idCardBack.LicenseToIDCard = false;
            this.idCardBack.Location = new System.Drawing.Point(472, 436);
            this.idCardBack.Name = "idCardBack";
            this.idCardBack.PrintBackReverse = false;
            this.idCardBack.PrintPreview = false;
            this.idCardBack.SelectedElement = null;
            this.idCardBack.SelectElementEnable = true;
            this.idCardBack.ShowRulers = true;
            this.idCardBack.Size = new System.Drawing.Size(466, 306);
            this.idCardBack.TabIndex = 36;
            this.idCardBack.Click += new System.EventHandler(this.ElementSelectionClick);
            // 
            // idCardFront
            // 
            this.idCardFront.BackColor = System.Drawing.SystemColors.Control;
            this.idCardFront.DrawBoxAroundText = false;
            this.idCardFront.ElementList = null;
            this.idCardFront.IDCardSide = Syvoto.UniLock.Common.Types.DataContracts.Enums.IDCardSideEnum.Front;
            this.idCardFront.LicenseToIDCard = false;
            this.idCardFront.Location = new System.Drawing.Point(472, 115);
            this.idCardFront.Name = "idCardFront";
            this.idCardFront.PrintBackReverse = false;
            this.idCardFront.PrintPreview = false;
            this.idCardFront.SelectedElement = null;
            this.idCardFront.SelectElementEnable = true;
            this.idCardFront.ShowRulers = true;
            this.idCardFront.Size = new System.Drawing.Size(466, 306);
            this.idCardFront.TabIndex = 35;
            this.idCardFront.Click += new System.EventHandler(this.ElementSelectionClick);
            // 
            // cbUseBack
            // 
            this.cbUseBack.AutoSize = true;
            this.cbUseBack.Location = new System.Drawing.Point(665, 28);
            this.cbUseBack.Name = "cbUseBack";
            this.cbUseBack.Size = new System.Drawing.Size(103, 17);
            this.cbUseBack.TabIndex = 34;
            this.cbUseBack.Text = "Anvend bagside";
            this.cbUseBack.UseVisualStyleBackColor = true;
            this.cbUseBack.CheckedChanged += new System.EventHandler(this.CbUseBackCheckedChanged);
            // 
            // btObjectDown
            // 
            this.btObjectDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btObjectDown.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Down_16_n_p_16x16;
            this.btObjectDown.Location = new System.Drawing.Point(196, 115);
            this.btObjectDown.Name = "btObjectDown";
            this.btObjectDown.Size = new System.Drawing.Size(24, 24);
            this.btObjectDown.TabIndex = 27;
            this.toolTip.SetToolTip(this.btObjectDown, "Giv lavere prioritet");
            this.btObjectDown.UseVisualStyleBackColor = true;
            this.btObjectDown.Click += new System.EventHandler(this.MoveLayerLevelDown);
            // 
            // btObjectUp
            // 
            this.btObjectUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btObjectUp.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG_Blue_Arrow_Up_16_n_p_16x16;
            this.btObjectUp.Location = new System.Drawing.Point(196, 85);
            this.btObjectUp.Name = "btObjectUp";
            this.btObjectUp.Size = new System.Drawing.Size(24, 24);
            this.btObjectUp.TabIndex = 26;
            this.toolTip.SetToolTip(this.btObjectUp, "Giv højere prioritet");
            this.btObjectUp.UseVisualStyleBackColor = true;
            this.btObjectUp.Click += new System.EventHandler(this.MoveLayerLevelUp);
            // 
            // libItemsBack
            // 
            this.libItemsBack.FormattingEnabled = true;
            this.libItemsBack.Location = new System.Drawing.Point(230, 58);
            this.libItemsBack.Name = "libItemsBack";
            this.libItemsBack.ScrollAlwaysVisible = true;
            this.libItemsBack.Size = new System.Drawing.Size(170, 147);
            this.libItemsBack.TabIndex = 25;
            this.libItemsBack.Click += new System.EventHandler(this.ElementSelectionClick);
            this.libItemsBack.SelectedIndexChanged += new System.EventHandler(this.IndexChanged);
            // 
            // lbItemsBack
            // 
            this.lbItemsBack.AutoSize = true;
            this.lbItemsBack.Location = new System.Drawing.Point(227, 40);
            this.lbItemsBack.Name = "lbItemsBack";
            this.lbItemsBack.Size = new System.Drawing.Size(102, 13);
            this.lbItemsBack.TabIndex = 24;
            this.lbItemsBack.Text = "Objekter på bagside";
            // 
            // btPrintPreview
            // 
            this.btPrintPreview.Location = new System.Drawing.Point(835, 66);
            this.btPrintPreview.Name = "btPrintPreview";
            this.btPrintPreview.Size = new System.Drawing.Size(98, 23);
            this.btPrintPreview.TabIndex = 23;
            this.btPrintPreview.Text = "Testudskrivning";
            this.btPrintPreview.UseVisualStyleBackColor = true;
            this.btPrintPreview.Click += new System.EventHandler(this.BtPrintPreviewClick);
            // 
            // cbShowFrameOnText
            // 
            this.cbShowFrameOnText.AutoSize = true;
            this.cbShowFrameOnText.Location = new System.Drawing.Point(665, 73);
            this.cbShowFrameOnText.Name = "cbShowFrameOnText";
            this.cbShowFrameOnText.Size = new System.Drawing.Size(152, 17);
            this.cbShowFrameOnText.TabIndex = 21;
            this.cbShowFrameOnText.Text = "Vis rammer omkring tekster";
            this.cbShowFrameOnText.UseVisualStyleBackColor = true;
            this.cbShowFrameOnText.CheckedChanged += new System.EventHandler(this.CbShowFrameOnTextCheckedChanged);
            // 
            // lbItemsFront
            // 
            this.lbItemsFront.AutoSize = true;
            this.lbItemsFront.Location = new System.Drawing.Point(13, 42);
            this.lbItemsFront.Name = "lbItemsFront";
            this.lbItemsFront.Size = new System.Drawing.Size(96, 13);
            this.lbItemsFront.TabIndex = 19;
            this.lbItemsFront.Text = "Objekter på forside";
            // 
            // libItemsFront
            // 
            this.libItemsFront.FormattingEnabled = true;
            this.libItemsFront.Location = new System.Drawing.Point(16, 58);
            this.libItemsFront.Name = "libItemsFront";
            this.libItemsFront.ScrollAlwaysVisible = true;
            this.libItemsFront.Size = new System.Drawing.Size(170, 147);
            this.libItemsFront.TabIndex = 15;
            this.libItemsFront.Click += new System.EventHandler(this.ElementSelectionClick);
            this.libItemsFront.SelectedIndexChanged += new System.EventHandler(this.IndexChanged);
            // 
            // gbLandscapeOrPortrait
            // 
            this.gbLandscapeOrPortrait.Controls.Add(this.pictureBox2);
            this.gbLandscapeOrPortrait.Controls.Add(this.pictureBox1);
            this.gbLandscapeOrPortrait.Controls.Add(this.rbPortrait);
            this.gbLandscapeOrPortrait.Controls.Add(this.rbLandscape);
            this.gbLandscapeOrPortrait.Location = new System.Drawing.Point(472, 19);
            this.gbLandscapeOrPortrait.Name = "gbLandscapeOrPortrait";
            this.gbLandscapeOrPortrait.Size = new System.Drawing.Size(171, 70);
            this.gbLandscapeOrPortrait.TabIndex = 1;
            this.gbLandscapeOrPortrait.TabStop = false;
            this.gbLandscapeOrPortrait.Text = "ID-kort retning";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Contact_16_n_p_up;
            this.pictureBox2.Location = new System.Drawing.Point(15, 45);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Contact_16_n_p;
            this.pictureBox1.Location = new System.Drawing.Point(15, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // rbPortrait
            // 
            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Location = new System.Drawing.Point(37, 45);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(128, 17);
            this.rbPortrait.TabIndex = 1;
            this.rbPortrait.Text = "Stående (54 x 86 mm)";
            this.rbPortrait.UseVisualStyleBackColor = true;
            this.rbPortrait.CheckedChanged += new System.EventHandler(this.PortraitOrLandscapeChanged);
            // 
            // rbLandscape
            // 
            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Checked = true;
            this.rbLandscape.Location = new System.Drawing.Point(37, 19);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(132, 17);
            this.rbLandscape.TabIndex = 0;
            this.rbLandscape.TabStop = true;
            this.rbLandscape.Text = "Liggende (86 x 54 mm)";
            this.rbLandscape.UseVisualStyleBackColor = true;
            this.rbLandscape.CheckedChanged += new System.EventHandler(this.PortraitOrLandscapeChanged);
            // 
            // ObjectIDCardDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1313, 858);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectIDCardDesign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ID-kort design";
            this.Shown += new System.EventHandler(this.ObjectIDCardDesignShown);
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
            this.tsObjectTypes.ResumeLayout(false);
            this.tsObjectTypes.PerformLayout();
            this.gbIDCardDesign.ResumeLayout(false);
            this.gbIDCardDesign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFront)).EndInit();
            this.gbLandscapeOrPortrait.ResumeLayout(false);
            this.gbLandscapeOrPortrait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsObjectTypes;
        private System.Windows.Forms.GroupBox gbIDCardDesign;
        private System.Windows.Forms.GroupBox gbLandscapeOrPortrait;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton rbPortrait;
        private System.Windows.Forms.RadioButton rbLandscape;
        private System.Windows.Forms.ListBox libItemsFront;
        private System.Windows.Forms.Label lbItemsFront;
        private System.Windows.Forms.CheckBox cbShowFrameOnText;
        private System.Windows.Forms.ToolStripButton tsbDeleteObject;
        private System.Windows.Forms.Button btPrintPreview;
        private System.Windows.Forms.ListBox libItemsBack;
        private System.Windows.Forms.Label lbItemsBack;
        protected System.Windows.Forms.Button btObjectDown;
        protected System.Windows.Forms.Button btObjectUp;
        private System.Windows.Forms.CheckBox cbUseBack;
        private System.Windows.Forms.ToolStripButton tsbAddText;
        private System.Windows.Forms.ToolStripButton tsbAddPicture;
        private System.Windows.Forms.ToolStripButton tsbAddGraphics;
        private System.Windows.Forms.PictureBox pbBack;
        private System.Windows.Forms.PictureBox pbFront;
        private System.Windows.Forms.Label lbLowerPriority;
        private System.Windows.Forms.Label lbHigherPriority;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public Syvoto.UniLock.Common.UnilockControls.IDCardDesign.IDCard idCardFront;
        public Syvoto.UniLock.Common.UnilockControls.IDCardDesign.IDCard idCardBack;
        private System.Windows.Forms.CheckBox cbPrintBackReverse;
        protected System.Windows.Forms.Button CopyToBack;
        protected System.Windows.Forms.Button CopyToFront;
    }
}
