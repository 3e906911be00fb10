namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    partial class Form_EditValidityPeriods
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_EditValidityPeriods));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_UseSharedExceptionPeriod = new System.Windows.Forms.CheckBox();
            this.tlp_SharedExceptionPeriod = new System.Windows.Forms.TableLayoutPanel();
            this.cb_SharedExceptionPeriod = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.lblSharedPeriodName = new System.Windows.Forms.Label();
            this.b_JumpToSharedExceptionPeriod = new System.Windows.Forms.Button();
            this.ul_TimePeriods = new Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods.UlTimePeriods();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pri_Message = new Syvoto.UniLock.Common.UnilockControls.PageRightsInfo();
            this.cb_UseValidityPeriods = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tlp_SharedExceptionPeriod.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ul_TimePeriods, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pri_Message, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_UseValidityPeriods, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cb_UseSharedExceptionPeriod, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tlp_SharedExceptionPeriod, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cb_UseSharedExceptionPeriod
            // 
            resources.ApplyResources(this.cb_UseSharedExceptionPeriod, "cb_UseSharedExceptionPeriod");
            this.cb_UseSharedExceptionPeriod.Name = "cb_UseSharedExceptionPeriod";
            this.cb_UseSharedExceptionPeriod.UseVisualStyleBackColor = true;
            this.cb_UseSharedExceptionPeriod.CheckedChanged += new System.EventHandler(this.UiOnSharedExceptionCheckedChanged);
            // 
            // tlp_SharedExceptionPeriod
            // 
            resources.ApplyResources(this.tlp_SharedExceptionPeriod, "tlp_SharedExceptionPeriod");
            this.tlp_SharedExceptionPeriod.Controls.Add(this.cb_SharedExceptionPeriod, 0, 0);
            this.tlp_SharedExceptionPeriod.Controls.Add(this.lblSharedPeriodName, 0, 0);
            this.tlp_SharedExceptionPeriod.Controls.Add(this.b_JumpToSharedExceptionPeriod, 2, 0);
            this.tlp_SharedExceptionPeriod.Name = "tlp_SharedExceptionPeriod";
            // 
            // cb_SharedExceptionPeriod
            // 
            resources.ApplyResources(this.cb_SharedExceptionPeriod, "cb_SharedExceptionPeriod");
            this.cb_SharedExceptionPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SharedExceptionPeriod.FormattingEnabled = true;
            this.cb_SharedExceptionPeriod.Name = "cb_SharedExceptionPeriod";
            this.cb_SharedExceptionPeriod.SelectedIndexChanged += new System.EventHandler(this.UiOnSelectedIndexChanged);
            // 
            // lblSharedPeriodName
            // 
            resources.ApplyResources(this.lblSharedPeriodName, "lblSharedPeriodName");
            this.lblSharedPeriodName.Name = "lblSharedPeriodName";
            // 
            // b_JumpToSharedExceptionPeriod
            // 
            resources.ApplyResources(this.b_JumpToSharedExceptionPeriod, "b_JumpToSharedExceptionPeriod");
            this.b_JumpToSharedExceptionPeriod.Name = "b_JumpToSharedExceptionPeriod";
            this.b_JumpToSharedExceptionPeriod.UseVisualStyleBackColor = true;
            this.b_JumpToSharedExceptionPeriod.Click += new System.EventHandler(this.UiOnJumpToObject);
            // 
            // ul_TimePeriods
            // 
            resources.ApplyResources(this.ul_TimePeriods, "ul_TimePeriods");
            this.ul_TimePeriods.Name = "ul_TimePeriods";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.bCancel, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.bOk, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.UiOnCancel);
            // 
            // bOk
            // 
            resources.ApplyResources(this.bOk, "bOk");
            this.bOk.Name = "bOk";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.UiOnOk);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pri_Message
            // 
            resources.ApplyResources(this.pri_Message, "pri_Message");
            this.pri_Message.CurrentDisplayRight = Syvoto.UniLock.Common.Types.PageRight.None;
            this.pri_Message.LicenseMessage = null;
            this.pri_Message.Name = "pri_Message";
            this.pri_Message.TextColor = System.Drawing.SystemColors.ControlText;
            this.pri_Message.WindowManager = null;
            // 
            // cb_UseValidityPeriods
            // 
            resources.ApplyResources(this.cb_UseValidityPeriods, "cb_UseValidityPeriods");
            this.cb_UseValidityPeriods.Name = "cb_UseValidityPeriods";
            this.cb_UseValidityPeriods.UseVisualStyleBackColor = true;
            this.cb_UseValidityPeriods.CheckedChanged += new System.EventHandler(this.UiOnUseValidityPeriodsCheckedChanged);
            // 
            // Form_EditValidityPeriods
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EditValidityPeriods";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UiOnClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tlp_SharedExceptionPeriod.ResumeLayout(false);
            this.tlp_SharedExceptionPeriod.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        protected System.Windows.Forms.CheckBox cb_UseSharedExceptionPeriod;
        private System.Windows.Forms.TableLayoutPanel tlp_SharedExceptionPeriod;
        protected System.Windows.Forms.Button b_JumpToSharedExceptionPeriod;
        private System.Windows.Forms.Label lblSharedPeriodName;
        protected Common.UnilockControls.UniLockComboBox cb_SharedExceptionPeriod;
        private Controls.TimePeriods.UlTimePeriods ul_TimePeriods;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Common.UnilockControls.PageRightsInfo pri_Message;
        protected System.Windows.Forms.CheckBox cb_UseValidityPeriods;
    }
}
