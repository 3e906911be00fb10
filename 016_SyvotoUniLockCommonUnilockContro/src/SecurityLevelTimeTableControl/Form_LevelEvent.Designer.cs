namespace Syvoto.UniLock.Common.UnilockControls.SecurityLevelTimeTableControl
{
    partial class Form_LevelEvent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LevelEvent));
            this.Button_Overwrite = new System.Windows.Forms.Button();
            this.Button_Add = new System.Windows.Forms.Button();
            this.PictureBox_Trashcan = new System.Windows.Forms.PictureBox();
            this.Button_Delete = new System.Windows.Forms.Button();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.ComboBox_SecurityLevel = new UniLockComboBox(this.components);
            this.Label_Time = new System.Windows.Forms.Label();
            this.Label_SecurityLevel = new System.Windows.Forms.Label();
            this.ComboBox_Day = new UniLockComboBox(this.components);
            this.DateTimePicker_Time = new System.Windows.Forms.DateTimePicker();
            this.DataGridView_LevelEvents = new ULDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Trashcan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_LevelEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // Button_Overwrite
            // 
            this.Button_Overwrite.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Button_Overwrite.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Blue_Arrow_Down_16_n_p;
            this.Button_Overwrite.Location = new System.Drawing.Point(154, 58);
            this.Button_Overwrite.Name = "Button_Overwrite";
            this.Button_Overwrite.Size = new System.Drawing.Size(90, 23);
            this.Button_Overwrite.TabIndex = 5;
            this.Button_Overwrite.Text = "Overskriv";
            this.Button_Overwrite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Button_Overwrite.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Button_Overwrite.UseVisualStyleBackColor = true;
            this.Button_Overwrite.Click += new System.EventHandler(this.Button_Overwrite_Click);
            // 
            // Button_Add
            // 
            this.Button_Add.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.Button_Add.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Blue_Arrow_Down_16_n_p;
            this.Button_Add.Location = new System.Drawing.Point(250, 58);
            this.Button_Add.Name = "Button_Add";
            this.Button_Add.Size = new System.Drawing.Size(90, 23);
            this.Button_Add.TabIndex = 6;
            this.Button_Add.Text = "Tilføj";
            this.Button_Add.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Button_Add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Button_Add.UseVisualStyleBackColor = true;
            this.Button_Add.Click += new System.EventHandler(this.Button_Add_Click);
            // 
            // PictureBox_Trashcan
            // 
            this.PictureBox_Trashcan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureBox_Trashcan.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Trash_Plastic_Full_2_32_n_p;
            this.PictureBox_Trashcan.Location = new System.Drawing.Point(518, 87);
            this.PictureBox_Trashcan.Name = "PictureBox_Trashcan";
            this.PictureBox_Trashcan.Size = new System.Drawing.Size(35, 36);
            this.PictureBox_Trashcan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox_Trashcan.TabIndex = 12;
            this.PictureBox_Trashcan.TabStop = false;
            // 
            // Button_Delete
            // 
            this.Button_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Delete.Image = global::Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Blue_Arrow_Right_16_n_p;
            this.Button_Delete.Location = new System.Drawing.Point(488, 92);
            this.Button_Delete.Name = "Button_Delete";
            this.Button_Delete.Size = new System.Drawing.Size(24, 24);
            this.Button_Delete.TabIndex = 8;
            this.Button_Delete.UseVisualStyleBackColor = true;
            this.Button_Delete.Click += new System.EventHandler(this.Button_Delete_Click);
            // 
            // Button_Ok
            // 
            this.Button_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Button_Ok.Location = new System.Drawing.Point(200, 639);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(90, 23);
            this.Button_Ok.TabIndex = 9;
            this.Button_Ok.Text = "Luk";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // ComboBox_SecurityLevel
            // 
            this.ComboBox_SecurityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox_SecurityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_SecurityLevel.FormattingEnabled = true;
            this.ComboBox_SecurityLevel.Location = new System.Drawing.Point(226, 31);
            this.ComboBox_SecurityLevel.Name = "ComboBox_SecurityLevel";
            this.ComboBox_SecurityLevel.Size = new System.Drawing.Size(327, 21);
            this.ComboBox_SecurityLevel.TabIndex = 4;
            // 
            // Label_Time
            // 
            this.Label_Time.AutoSize = true;
            this.Label_Time.Location = new System.Drawing.Point(8, 13);
            this.Label_Time.Name = "Label_Time";
            this.Label_Time.Size = new System.Drawing.Size(57, 13);
            this.Label_Time.TabIndex = 0;
            this.Label_Time.Text = "Tidspunkt:";
            // 
            // Label_SecurityLevel
            // 
            this.Label_SecurityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_SecurityLevel.AutoSize = true;
            this.Label_SecurityLevel.Location = new System.Drawing.Point(223, 13);
            this.Label_SecurityLevel.Name = "Label_SecurityLevel";
            this.Label_SecurityLevel.Size = new System.Drawing.Size(95, 13);
            this.Label_SecurityLevel.TabIndex = 1;
            this.Label_SecurityLevel.Text = "Sikkerhedsniveau:";
            // 
            // ComboBox_Day
            // 
            this.ComboBox_Day.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox_Day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_Day.FormattingEnabled = true;
            this.ComboBox_Day.Location = new System.Drawing.Point(11, 31);
            this.ComboBox_Day.Name = "ComboBox_Day";
            this.ComboBox_Day.Size = new System.Drawing.Size(150, 21);
            this.ComboBox_Day.TabIndex = 2;
            this.ComboBox_Day.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Day_SelectedIndexChanged);
            // 
            // DateTimePicker_Time
            // 
            this.DateTimePicker_Time.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DateTimePicker_Time.CustomFormat = "HH:mm";
            this.DateTimePicker_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePicker_Time.Location = new System.Drawing.Point(167, 32);
            this.DateTimePicker_Time.Name = "DateTimePicker_Time";
            this.DateTimePicker_Time.ShowUpDown = true;
            this.DateTimePicker_Time.Size = new System.Drawing.Size(53, 20);
            this.DateTimePicker_Time.TabIndex = 3;
            this.DateTimePicker_Time.Value = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            // 
            // DataGridView_LevelEvents
            // 
            this.DataGridView_LevelEvents.AllowedDropTypes = null;
            this.DataGridView_LevelEvents.AllowUserToAddRows = false;
            this.DataGridView_LevelEvents.AllowUserToDeleteRows = false;
            this.DataGridView_LevelEvents.AllowUserToResizeColumns = false;
            this.DataGridView_LevelEvents.AllowUserToResizeRows = false;
            this.DataGridView_LevelEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_LevelEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.DataGridView_LevelEvents.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DataGridView_LevelEvents.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.DataGridView_LevelEvents.ColumnHeadersVisible = false;
            this.DataGridView_LevelEvents.Location = new System.Drawing.Point(12, 87);
            this.DataGridView_LevelEvents.MultiSelect = false;
            this.DataGridView_LevelEvents.Name = "DataGridView_LevelEvents";
            this.DataGridView_LevelEvents.ReadOnly = true;
            this.DataGridView_LevelEvents.RowHeadersVisible = false;
            this.DataGridView_LevelEvents.RowSearchColumn = 0u;
            this.DataGridView_LevelEvents.RowSearchEnabled = false;
            this.DataGridView_LevelEvents.RowSearchResetInterval = 1000;
            this.DataGridView_LevelEvents.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.DataGridView_LevelEvents.RowTemplate.Height = 17;
            this.DataGridView_LevelEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_LevelEvents.Size = new System.Drawing.Size(470, 546);
            this.DataGridView_LevelEvents.TabIndex = 7;
            this.DataGridView_LevelEvents.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGridView_LevelEvents_ColumnAdded);
            this.DataGridView_LevelEvents.SelectionChanged += new System.EventHandler(this.DataGridView_LevelEvents_SelectionChanged);
            // 
            // Form_LevelEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 674);
            this.Controls.Add(this.DataGridView_LevelEvents);
            this.Controls.Add(this.DateTimePicker_Time);
            this.Controls.Add(this.ComboBox_Day);
            this.Controls.Add(this.Label_SecurityLevel);
            this.Controls.Add(this.Label_Time);
            this.Controls.Add(this.ComboBox_SecurityLevel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.PictureBox_Trashcan);
            this.Controls.Add(this.Button_Delete);
            this.Controls.Add(this.Button_Add);
            this.Controls.Add(this.Button_Overwrite);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_LevelEvent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sikkerhedsniveautidstabeller";
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox_Trashcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_LevelEvents)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button Button_Overwrite;
        private System.Windows.Forms.Button Button_Add;
        private System.Windows.Forms.PictureBox PictureBox_Trashcan;
        private System.Windows.Forms.Button Button_Delete;
        private System.Windows.Forms.Button Button_Ok;
        private UniLockComboBox ComboBox_SecurityLevel;
        private System.Windows.Forms.Label Label_Time;
        private System.Windows.Forms.Label Label_SecurityLevel;
        private UniLockComboBox ComboBox_Day;
        private System.Windows.Forms.DateTimePicker DateTimePicker_Time;
        private ULDataGridView DataGridView_LevelEvents;
    }
}
