namespace Syvoto.UniLock.AdgangsEditor.Controls.Keys
{
	partial class Key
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Key));
			this.gbKey = new System.Windows.Forms.GroupBox();
			this.cbActive = new System.Windows.Forms.CheckBox();
			this.tbDecimal = new System.Windows.Forms.TextBox();
			this.cbbKeyType = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
			this.label_Personer_Noegler25 = new System.Windows.Forms.Label();
			this.lblKeyType = new System.Windows.Forms.Label();
			this.tbKeyCode = new System.Windows.Forms.TextBox();
			this.lblKeyCode = new System.Windows.Forms.Label();
			this.tbKeyData = new System.Windows.Forms.MaskedTextBox();
			this.tbKeyText = new System.Windows.Forms.TextBox();
			this.lblKeyData = new System.Windows.Forms.Label();
			this.lblKeyText = new System.Windows.Forms.Label();
			this.pbActive = new System.Windows.Forms.PictureBox();
			this.gbKey.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbActive)).BeginInit();
			this.SuspendLayout();
			// 
			// gbKey
			// 
			this.gbKey.Controls.Add(this.cbActive);
			this.gbKey.Controls.Add(this.tbDecimal);
			this.gbKey.Controls.Add(this.cbbKeyType);
			this.gbKey.Controls.Add(this.label_Personer_Noegler25);
			this.gbKey.Controls.Add(this.lblKeyType);
			this.gbKey.Controls.Add(this.tbKeyCode);
			this.gbKey.Controls.Add(this.lblKeyCode);
			this.gbKey.Controls.Add(this.tbKeyData);
			this.gbKey.Controls.Add(this.tbKeyText);
			this.gbKey.Controls.Add(this.lblKeyData);
			this.gbKey.Controls.Add(this.lblKeyText);
			resources.ApplyResources(this.gbKey, "gbKey");
			this.gbKey.Name = "gbKey";
			this.gbKey.TabStop = false;
			this.gbKey.Enter += new System.EventHandler(this.gbKey_Enter);
			// 
			// cbActive
			// 
			resources.ApplyResources(this.cbActive, "cbActive");
			this.cbActive.Name = "cbActive";
			this.cbActive.UseVisualStyleBackColor = true;
			this.cbActive.CheckedChanged += new System.EventHandler(this.cbActive_CheckedChanged);
			// 
			// tbDecimal
			// 
			this.tbDecimal.BackColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this.tbDecimal, "tbDecimal");
			this.tbDecimal.Name = "tbDecimal";
			this.tbDecimal.ReadOnly = true;
			// 
			// cbbKeyType
			// 
			this.cbbKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbKeyType.FormattingEnabled = true;
			resources.ApplyResources(this.cbbKeyType, "cbbKeyType");
			this.cbbKeyType.Name = "cbbKeyType";
			this.cbbKeyType.SelectedIndexChanged += new System.EventHandler(this.cbbKeyType_SelectedIndexChanged);
			// 
			// label_Personer_Noegler25
			// 
			resources.ApplyResources(this.label_Personer_Noegler25, "label_Personer_Noegler25");
			this.label_Personer_Noegler25.Name = "label_Personer_Noegler25";
			// 
			// lblKeyType
			// 
			resources.ApplyResources(this.lblKeyType, "lblKeyType");
			this.lblKeyType.Name = "lblKeyType";
			// 
			// tbKeyCode
			// 
			this.tbKeyCode.BackColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this.tbKeyCode, "tbKeyCode");
			this.tbKeyCode.Name = "tbKeyCode";
			this.tbKeyCode.ReadOnly = true;
			// 
			// lblKeyCode
			// 
			resources.ApplyResources(this.lblKeyCode, "lblKeyCode");
			this.lblKeyCode.Name = "lblKeyCode";
			// 
			// tbKeyData
			// 
			this.tbKeyData.AsciiOnly = true;
			this.tbKeyData.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			resources.ApplyResources(this.tbKeyData, "tbKeyData");
			this.tbKeyData.Name = "tbKeyData";
			this.tbKeyData.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.tbKeyData.Click += new System.EventHandler(this.TbKeyData_Click);
			this.tbKeyData.TextChanged += new System.EventHandler(this.tbKeyData_TextChanged);
			this.tbKeyData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbKeyData_KeyDown);
			// 
			// tbKeyText
			// 
			resources.ApplyResources(this.tbKeyText, "tbKeyText");
			this.tbKeyText.Name = "tbKeyText";
			this.tbKeyText.TextChanged += new System.EventHandler(this.tbKeyText_TextChanged);
			// 
			// lblKeyData
			// 
			resources.ApplyResources(this.lblKeyData, "lblKeyData");
			this.lblKeyData.Name = "lblKeyData";
			// 
			// lblKeyText
			// 
			resources.ApplyResources(this.lblKeyText, "lblKeyText");
			this.lblKeyText.Name = "lblKeyText";
			// 
			// pbActive
			// 
			resources.ApplyResources(this.pbActive, "pbActive");
			this.pbActive.Name = "pbActive";
			this.pbActive.TabStop = false;
			// 
			// Key
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pbActive);
			this.Controls.Add(this.gbKey);
			this.Name = "Key";
			this.Load += new System.EventHandler(this.Key_Load);
			this.Enter += new System.EventHandler(this.Key_Enter);
			this.Leave += new System.EventHandler(this.Key_Leave);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Key_MouseClick);
			this.gbKey.ResumeLayout(false);
			this.gbKey.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbActive)).EndInit();
			this.ResumeLayout(false);
		}

		protected System.Windows.Forms.GroupBox gbKey;
		protected System.Windows.Forms.TextBox tbDecimal;
		protected Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbbKeyType;
		protected System.Windows.Forms.Label label_Personer_Noegler25;
		protected System.Windows.Forms.Label lblKeyType;
		protected System.Windows.Forms.TextBox tbKeyCode;
		protected System.Windows.Forms.Label lblKeyCode;
		protected System.Windows.Forms.MaskedTextBox tbKeyData;
		protected System.Windows.Forms.TextBox tbKeyText;
		protected System.Windows.Forms.Label lblKeyData;
		protected System.Windows.Forms.Label lblKeyText;
		private System.Windows.Forms.CheckBox cbActive;
		private System.Windows.Forms.PictureBox pbActive;
	}
}
