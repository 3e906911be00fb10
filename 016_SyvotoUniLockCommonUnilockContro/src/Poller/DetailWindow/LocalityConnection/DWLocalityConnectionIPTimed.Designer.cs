namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection
{
    partial class DWLocalityConnectionIPTimed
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
            this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
            this.gb_CallUpdate = new System.Windows.Forms.GroupBox();
            this.tlp_CallUpdate = new System.Windows.Forms.TableLayoutPanel();
            this.l_CallUpdate = new System.Windows.Forms.Label();
            this.b_CallAndUpdate = new System.Windows.Forms.Button();
            this.uc_LocalityStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
            this.uc_PollingGroup = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingGroup();
            this.tlp_Locality.SuspendLayout();
            this.gb_CallUpdate.SuspendLayout();
            this.tlp_CallUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_Locality
            // 
            this.tlp_Locality.AutoSize = true;
            this.tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.ColumnCount = 2;
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Locality.Controls.Add(this.uc_ControlPointStatistics, 0, 3);
            this.tlp_Locality.Controls.Add(this.uc_PollingStatus, 0, 0);
            this.tlp_Locality.Controls.Add(this.gb_CallUpdate, 1, 1);
            this.tlp_Locality.Controls.Add(this.uc_LocalityStatistics, 0, 2);
            this.tlp_Locality.Controls.Add(this.uc_PollingGroup, 0, 1);
            this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
            this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Locality.Name = "tlp_Locality";
            this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11);
            this.tlp_Locality.RowCount = 4;
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Locality.Size = new System.Drawing.Size(755, 489);
            this.tlp_Locality.TabIndex = 0;
            // 
            // uc_ControlPointStatistics
            // 
            this.uc_ControlPointStatistics.AutoSize = true;
            this.uc_ControlPointStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_ControlPointStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_ControlPointStatistics.HeaderVisible = true;
            this.uc_ControlPointStatistics.Location = new System.Drawing.Point(11, 363);
            this.uc_ControlPointStatistics.Margin = new System.Windows.Forms.Padding(0);
            this.uc_ControlPointStatistics.Name = "uc_ControlPointStatistics";
            this.uc_ControlPointStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.ControlPoint;
            this.uc_ControlPointStatistics.Size = new System.Drawing.Size(314, 115);
            this.uc_ControlPointStatistics.TabIndex = 5;
            // 
            // uc_PollingStatus
            // 
            this.uc_PollingStatus.AutoSize = true;
            this.uc_PollingStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_Locality.SetColumnSpan(this.uc_PollingStatus, 2);
            this.uc_PollingStatus.Location = new System.Drawing.Point(11, 11);
            this.uc_PollingStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_PollingStatus.Name = "uc_PollingStatus";
            this.uc_PollingStatus.Size = new System.Drawing.Size(733, 117);
            this.uc_PollingStatus.TabIndex = 2;
            // 
            // gb_CallUpdate
            // 
            this.gb_CallUpdate.AutoSize = true;
            this.gb_CallUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb_CallUpdate.Controls.Add(this.tlp_CallUpdate);
            this.gb_CallUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_CallUpdate.Location = new System.Drawing.Point(338, 139);
            this.gb_CallUpdate.Margin = new System.Windows.Forms.Padding(13, 0, 0, 11);
            this.gb_CallUpdate.Name = "gb_CallUpdate";
            this.gb_CallUpdate.Padding = new System.Windows.Forms.Padding(6, 12, 6, 9);
            this.gb_CallUpdate.Size = new System.Drawing.Size(406, 87);
            this.gb_CallUpdate.TabIndex = 6;
            this.gb_CallUpdate.TabStop = false;
            // 
            // tlp_CallUpdate
            // 
            this.tlp_CallUpdate.AutoSize = true;
            this.tlp_CallUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_CallUpdate.ColumnCount = 2;
            this.tlp_CallUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CallUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_CallUpdate.Controls.Add(this.l_CallUpdate, 1, 0);
            this.tlp_CallUpdate.Controls.Add(this.b_CallAndUpdate, 0, 0);
            this.tlp_CallUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_CallUpdate.Location = new System.Drawing.Point(6, 25);
            this.tlp_CallUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_CallUpdate.Name = "tlp_CallUpdate";
            this.tlp_CallUpdate.RowCount = 1;
            this.tlp_CallUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_CallUpdate.Size = new System.Drawing.Size(394, 53);
            this.tlp_CallUpdate.TabIndex = 0;
            // 
            // l_CallUpdate
            // 
            this.l_CallUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.l_CallUpdate.AutoSize = true;
            this.l_CallUpdate.Location = new System.Drawing.Point(105, 13);
            this.l_CallUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.l_CallUpdate.Name = "l_CallUpdate";
            this.l_CallUpdate.Size = new System.Drawing.Size(289, 26);
            this.l_CallUpdate.TabIndex = 1;
            this.l_CallUpdate.Text = "Kalder op til alle pollede lokaliteter i denne gruppe,\nog opdaterer alle k-punkt" +
    "er";
            // 
            // b_CallAndUpdate
            // 
            this.b_CallAndUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.b_CallAndUpdate.Location = new System.Drawing.Point(15, 15);
            this.b_CallAndUpdate.Margin = new System.Windows.Forms.Padding(15);
            this.b_CallAndUpdate.Name = "b_CallAndUpdate";
            this.b_CallAndUpdate.Size = new System.Drawing.Size(75, 23);
            this.b_CallAndUpdate.TabIndex = 0;
            this.b_CallAndUpdate.Text = "Opdatér alle";
            this.b_CallAndUpdate.UseVisualStyleBackColor = true;
            this.b_CallAndUpdate.Click += new System.EventHandler(this.UIOnUpdateAll);
            // 
            // uc_LocalityStatistics
            // 
            this.uc_LocalityStatistics.AutoSize = true;
            this.uc_LocalityStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_LocalityStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_LocalityStatistics.HeaderVisible = true;
            this.uc_LocalityStatistics.Location = new System.Drawing.Point(11, 237);
            this.uc_LocalityStatistics.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_LocalityStatistics.Name = "uc_LocalityStatistics";
            this.uc_LocalityStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.Locality;
            this.uc_LocalityStatistics.Size = new System.Drawing.Size(314, 115);
            this.uc_LocalityStatistics.TabIndex = 4;
            // 
            // uc_PollingGroup
            // 
            this.uc_PollingGroup.AutoSize = true;
            this.uc_PollingGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_PollingGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_PollingGroup.Location = new System.Drawing.Point(11, 139);
            this.uc_PollingGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
            this.uc_PollingGroup.Name = "uc_PollingGroup";
            this.uc_PollingGroup.Size = new System.Drawing.Size(314, 87);
            this.uc_PollingGroup.TabIndex = 7;
            // 
            // DWLocalityConnectionIPTimed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlp_Locality);
            this.Name = "DWLocalityConnectionIPTimed";
            this.Size = new System.Drawing.Size(755, 489);
            this.tlp_Locality.ResumeLayout(false);
            this.tlp_Locality.PerformLayout();
            this.gb_CallUpdate.ResumeLayout(false);
            this.gb_CallUpdate.PerformLayout();
            this.tlp_CallUpdate.ResumeLayout(false);
            this.tlp_CallUpdate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_Locality;
        private DetailControl.dcPollingStatus uc_PollingStatus;
        private DetailControl.dcPollingStatistics uc_LocalityStatistics;
        private DetailControl.dcPollingStatistics uc_ControlPointStatistics;
        private System.Windows.Forms.GroupBox gb_CallUpdate;
        private System.Windows.Forms.Label l_CallUpdate;
        private System.Windows.Forms.Button b_CallAndUpdate;
        private System.Windows.Forms.TableLayoutPanel tlp_CallUpdate;
        private DetailControl.dcPollingGroup uc_PollingGroup;
    }
}
