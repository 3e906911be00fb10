using System;
using System.ComponentModel;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {

    partial class UlTimePeriods {

        private Xceed.Grid.DataRow ulxgDataRowTemplate;
        private Xceed.Grid.GroupByRow ulxgGroupByRow;
        private Xceed.Grid.ColumnManagerRow ulxgColumnManagerRow;
        private Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid ulxgPeriods;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button bAdd;
        protected System.Windows.Forms.ImageList ilStatusIcons;

        #region IDisposable Support

        protected override void Dispose(Boolean disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Implementation

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UlTimePeriods));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.bAdd = new System.Windows.Forms.Button();
            this.ilStatusIcons = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.bAdd, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // bAdd
            // 
            this.bAdd.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Plus_16_n_p_16x16;
            this.bAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bAdd.Location = new System.Drawing.Point(3, 22);
            this.bAdd.Margin = new System.Windows.Forms.Padding(3, 22, 0, 3);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(23, 23);
            this.bAdd.TabIndex = 16;
            this.bAdd.UseVisualStyleBackColor = true;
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
            // UlTimePeriods
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UlTimePeriods";
            this.Size = new System.Drawing.Size(300, 100);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
