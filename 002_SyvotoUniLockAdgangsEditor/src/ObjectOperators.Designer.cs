namespace Syvoto.UniLock.AdgangsEditor
{
    partial class ObjectOperators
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tab_Operator = new System.Windows.Forms.TabControl();
            this.tpLogin = new System.Windows.Forms.TabPage();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.tbLoginName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblOperatorType = new System.Windows.Forms.Label();
            this.lblOperatorTypeValue = new System.Windows.Forms.Label();
            this.cbAutoLogout = new System.Windows.Forms.CheckBox();
            this.nudAutoLogoutDelay = new System.Windows.Forms.NumericUpDown();
            this.lblAutoLogoutUnit = new System.Windows.Forms.Label();
            this.tpGroups = new System.Windows.Forms.TabPage();
            this.clbGroups = new System.Windows.Forms.CheckedListBox();
            this.tpNote = new System.Windows.Forms.TabPage();
            this.textBox_Notat = new System.Windows.Forms.TextBox();
            this.tab_Operator.SuspendLayout();
            this.tpLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoLogoutDelay)).BeginInit();
            this.tpGroups.SuspendLayout();
            this.tpNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_Operator
            // 
            this.tab_Operator.Controls.Add(this.tpLogin);
            this.tab_Operator.Controls.Add(this.tpGroups);
            this.tab_Operator.Controls.Add(this.tpNote);
            this.tab_Operator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_Operator.Name = "tab_Operator";
            this.tab_Operator.SelectedIndex = 0;
            this.tab_Operator.TabIndex = 0;
            // 
            // tpLogin
            // 
            this.tpLogin.Controls.Add(this.lblLoginName);
            this.tpLogin.Controls.Add(this.tbLoginName);
            this.tpLogin.Controls.Add(this.lblPassword);
            this.tpLogin.Controls.Add(this.tbPassword);
            this.tpLogin.Controls.Add(this.lblOperatorType);
            this.tpLogin.Controls.Add(this.lblOperatorTypeValue);
            this.tpLogin.Controls.Add(this.cbAutoLogout);
            this.tpLogin.Controls.Add(this.nudAutoLogoutDelay);
            this.tpLogin.Controls.Add(this.lblAutoLogoutUnit);
            this.tpLogin.Name = "tpLogin";
            this.tpLogin.Padding = new System.Windows.Forms.Padding(3);
            this.tpLogin.Text = "Login";
            this.tpLogin.UseVisualStyleBackColor = true;
            // 
            // lblLoginName
            // 
            this.lblLoginName.Location = new System.Drawing.Point(12, 18);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(120, 20);
            this.lblLoginName.Text = "Brugernavn";
            // 
            // tbLoginName
            // 
            this.tbLoginName.Location = new System.Drawing.Point(140, 15);
            this.tbLoginName.MaxLength = 50;
            this.tbLoginName.Name = "tbLoginName";
            this.tbLoginName.Size = new System.Drawing.Size(220, 20);
            this.tbLoginName.TabIndex = 1;
            this.tbLoginName.TextChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 46);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(120, 20);
            this.lblPassword.Text = "Adgangskode";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(140, 43);
            this.tbPassword.MaxLength = 50;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(220, 20);
            this.tbPassword.TabIndex = 2;
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.TextChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // lblOperatorType
            // 
            this.lblOperatorType.Location = new System.Drawing.Point(12, 74);
            this.lblOperatorType.Name = "lblOperatorType";
            this.lblOperatorType.Size = new System.Drawing.Size(120, 20);
            this.lblOperatorType.Text = "Type";
            // 
            // lblOperatorTypeValue
            // 
            this.lblOperatorTypeValue.Location = new System.Drawing.Point(140, 74);
            this.lblOperatorTypeValue.Name = "lblOperatorTypeValue";
            this.lblOperatorTypeValue.Size = new System.Drawing.Size(220, 20);
            // 
            // cbAutoLogout
            // 
            this.cbAutoLogout.Location = new System.Drawing.Point(12, 102);
            this.cbAutoLogout.Name = "cbAutoLogout";
            this.cbAutoLogout.Size = new System.Drawing.Size(200, 22);
            this.cbAutoLogout.TabIndex = 3;
            this.cbAutoLogout.Text = "Log automatisk ud efter";
            this.cbAutoLogout.CheckedChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // nudAutoLogoutDelay
            // 
            this.nudAutoLogoutDelay.Location = new System.Drawing.Point(218, 103);
            this.nudAutoLogoutDelay.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.nudAutoLogoutDelay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAutoLogoutDelay.Name = "nudAutoLogoutDelay";
            this.nudAutoLogoutDelay.Size = new System.Drawing.Size(60, 20);
            this.nudAutoLogoutDelay.TabIndex = 4;
            this.nudAutoLogoutDelay.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.nudAutoLogoutDelay.ValueChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // lblAutoLogoutUnit
            // 
            this.lblAutoLogoutUnit.Location = new System.Drawing.Point(284, 105);
            this.lblAutoLogoutUnit.Name = "lblAutoLogoutUnit";
            this.lblAutoLogoutUnit.Size = new System.Drawing.Size(80, 20);
            this.lblAutoLogoutUnit.Text = "minutter";
            // 
            // tpGroups
            // 
            this.tpGroups.Controls.Add(this.clbGroups);
            this.tpGroups.Name = "tpGroups";
            this.tpGroups.Padding = new System.Windows.Forms.Padding(3);
            this.tpGroups.Text = "Operatørgrupper";
            this.tpGroups.UseVisualStyleBackColor = true;
            // 
            // clbGroups
            // 
            this.clbGroups.CheckOnClick = true;
            this.clbGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbGroups.Name = "clbGroups";
            this.clbGroups.TabIndex = 5;
            this.clbGroups.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnControlChanged);
            // 
            // tpNote
            // 
            this.tpNote.Controls.Add(this.textBox_Notat);
            this.tpNote.Name = "tpNote";
            this.tpNote.Padding = new System.Windows.Forms.Padding(3);
            this.tpNote.Text = "Notat";
            this.tpNote.UseVisualStyleBackColor = true;
            // 
            // textBox_Notat
            // 
            this.textBox_Notat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Notat.Multiline = true;
            this.textBox_Notat.Name = "textBox_Notat";
            this.textBox_Notat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Notat.TabIndex = 6;
            this.textBox_Notat.TextChanged += new System.EventHandler(this.OnControlChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tab_Operator);
            // 
            // ObjectOperators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Name = "ObjectOperators";
            this.Text = "Operatører";
            this.Shown += new System.EventHandler(this.ObjectOperatorsShown);
            this.tab_Operator.ResumeLayout(false);
            this.tpLogin.ResumeLayout(false);
            this.tpLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoLogoutDelay)).EndInit();
            this.tpGroups.ResumeLayout(false);
            this.tpNote.ResumeLayout(false);
            this.tpNote.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tab_Operator;
        private System.Windows.Forms.TabPage tpLogin;
        private System.Windows.Forms.Label lblLoginName;
        private System.Windows.Forms.TextBox tbLoginName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblOperatorType;
        private System.Windows.Forms.Label lblOperatorTypeValue;
        private System.Windows.Forms.CheckBox cbAutoLogout;
        private System.Windows.Forms.NumericUpDown nudAutoLogoutDelay;
        private System.Windows.Forms.Label lblAutoLogoutUnit;
        private System.Windows.Forms.TabPage tpGroups;
        private System.Windows.Forms.CheckedListBox clbGroups;
        private System.Windows.Forms.TabPage tpNote;
        private System.Windows.Forms.TextBox textBox_Notat;
    }
}
