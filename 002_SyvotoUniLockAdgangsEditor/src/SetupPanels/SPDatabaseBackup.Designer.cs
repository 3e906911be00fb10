namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    partial class SPDatabaseBackup
    {
        /// <summary> 
        /// Påkrævet designervariabel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Ryd alle anvendte ressourcer.
        /// </summary>
        /// <param name="disposing">sand, hvis managed ressourcer skal bortskaffes; ellers falsk.</param>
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
        /// Krævet metode til designer-understøttelse - indholdet af denne metode må ikke ændres
        /// med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SPDatabaseBackup));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tpBackupManual = new System.Windows.Forms.TabPage();
            this.fsv_ManualBackupFolder = new Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator();
            this.label34 = new System.Windows.Forms.Label();
            this.cbManBackupSubfolders = new System.Windows.Forms.CheckBox();
            this.btnPerformManualBackup = new System.Windows.Forms.Button();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.tpBackupAuto = new System.Windows.Forms.TabPage();
            this.tbLastAutoStatus = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbPrevBackup = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tbNextBackup = new System.Windows.Forms.TextBox();
            this.btAutoTestBackup = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWednesday = new System.Windows.Forms.CheckBox();
            this.cbTuesday = new System.Windows.Forms.CheckBox();
            this.cbThursday = new System.Windows.Forms.CheckBox();
            this.cbMonday = new System.Windows.Forms.CheckBox();
            this.udDaysBetweenBackups = new System.Windows.Forms.NumericUpDown();
            this.cbFriday = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbSaturday = new System.Windows.Forms.CheckBox();
            this.rbAutoDaily = new System.Windows.Forms.RadioButton();
            this.cbSunday = new System.Windows.Forms.CheckBox();
            this.rbAutoInterval = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.cbAutoActive = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbAutoBackupSubfolders = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.udNumberOfBackups = new System.Windows.Forms.NumericUpDown();
            this.dtAutoBackupTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.fsv_AutomaticBackupFolder = new Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator();
            this.tpRestore = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbBytesCopied = new System.Windows.Forms.Label();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tbLastStatus = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.picCopy = new System.Windows.Forms.PictureBox();
            this.picLog = new System.Windows.Forms.PictureBox();
            this.picDatabase = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbLastBackup = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.pbSubFolders = new System.Windows.Forms.ProgressBar();
            this.pbLog = new System.Windows.Forms.ProgressBar();
            this.pbDatabase = new System.Windows.Forms.ProgressBar();
            this.label19 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tpBackupManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            this.tpBackupAuto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDaysBetweenBackups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberOfBackups)).BeginInit();
            this.tpRestore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Controls.Add(this.tpBackupManual);
            this.tabControl1.Controls.Add(this.tpBackupAuto);
            this.tabControl1.Controls.Add(this.tpRestore);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.pictureBox2);
            this.tabInfo.Controls.Add(this.label29);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Info_Round_Blue_32_n_p;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // tpBackupManual
            // 
            this.tpBackupManual.Controls.Add(this.fsv_ManualBackupFolder);
            this.tpBackupManual.Controls.Add(this.label34);
            this.tpBackupManual.Controls.Add(this.cbManBackupSubfolders);
            this.tpBackupManual.Controls.Add(this.btnPerformManualBackup);
            this.tpBackupManual.Controls.Add(this.pictureBox18);
            resources.ApplyResources(this.tpBackupManual, "tpBackupManual");
            this.tpBackupManual.Name = "tpBackupManual";
            this.tpBackupManual.UseVisualStyleBackColor = true;
            // 
            // fsv_ManualBackupFolder
            // 
            resources.ApplyResources(this.fsv_ManualBackupFolder, "fsv_ManualBackupFolder");
            this.fsv_ManualBackupFolder.FolderBrowserDescription = null;
            this.fsv_ManualBackupFolder.Header = "Backup mappe:";
            this.fsv_ManualBackupFolder.Name = "fsv_ManualBackupFolder";
            this.fsv_ManualBackupFolder.ProgramFunction = Syvoto.UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.Backup_Manual;
            this.fsv_ManualBackupFolder.UseDefaultChanged += new System.EventHandler<System.EventArgs>(this.UiOnManualUseDefaultChanged);
            this.fsv_ManualBackupFolder.FolderChanged += new System.EventHandler<System.EventArgs>(this.UiOnManualFolderChanged);
            this.fsv_ManualBackupFolder.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
            this.fsv_ManualBackupFolder.BrowseFolders += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.BrowseFoldersEventArgs>(this.UiOnBrowseFolders);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // cbManBackupSubfolders
            // 
            resources.ApplyResources(this.cbManBackupSubfolders, "cbManBackupSubfolders");
            this.cbManBackupSubfolders.Name = "cbManBackupSubfolders";
            this.cbManBackupSubfolders.UseVisualStyleBackColor = true;
            this.cbManBackupSubfolders.CheckedChanged += new System.EventHandler(this.cbManBackupSubfolders_CheckedChanged);
            // 
            // btnPerformManualBackup
            // 
            resources.ApplyResources(this.btnPerformManualBackup, "btnPerformManualBackup");
            this.btnPerformManualBackup.Name = "btnPerformManualBackup";
            this.btnPerformManualBackup.UseVisualStyleBackColor = true;
            this.btnPerformManualBackup.Click += new System.EventHandler(this.UiOnManualBackup);
            // 
            // pictureBox18
            // 
            resources.ApplyResources(this.pictureBox18, "pictureBox18");
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.TabStop = false;
            // 
            // tpBackupAuto
            // 
            this.tpBackupAuto.Controls.Add(this.tbLastAutoStatus);
            this.tpBackupAuto.Controls.Add(this.label21);
            this.tpBackupAuto.Controls.Add(this.tbPrevBackup);
            this.tpBackupAuto.Controls.Add(this.pictureBox1);
            this.tpBackupAuto.Controls.Add(this.tbNextBackup);
            this.tpBackupAuto.Controls.Add(this.btAutoTestBackup);
            this.tpBackupAuto.Controls.Add(this.panel1);
            this.tpBackupAuto.Controls.Add(this.label9);
            this.tpBackupAuto.Controls.Add(this.cbAutoActive);
            this.tpBackupAuto.Controls.Add(this.label11);
            this.tpBackupAuto.Controls.Add(this.label7);
            this.tpBackupAuto.Controls.Add(this.cbAutoBackupSubfolders);
            this.tpBackupAuto.Controls.Add(this.label8);
            this.tpBackupAuto.Controls.Add(this.udNumberOfBackups);
            this.tpBackupAuto.Controls.Add(this.dtAutoBackupTime);
            this.tpBackupAuto.Controls.Add(this.label1);
            this.tpBackupAuto.Controls.Add(this.label10);
            this.tpBackupAuto.Controls.Add(this.fsv_AutomaticBackupFolder);
            resources.ApplyResources(this.tpBackupAuto, "tpBackupAuto");
            this.tpBackupAuto.Name = "tpBackupAuto";
            this.tpBackupAuto.UseVisualStyleBackColor = true;
            // 
            // tbLastAutoStatus
            // 
            resources.ApplyResources(this.tbLastAutoStatus, "tbLastAutoStatus");
            this.tbLastAutoStatus.Name = "tbLastAutoStatus";
            this.tbLastAutoStatus.ReadOnly = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // tbPrevBackup
            // 
            resources.ApplyResources(this.tbPrevBackup, "tbPrevBackup");
            this.tbPrevBackup.Name = "tbPrevBackup";
            this.tbPrevBackup.ReadOnly = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // tbNextBackup
            // 
            resources.ApplyResources(this.tbNextBackup, "tbNextBackup");
            this.tbNextBackup.Name = "tbNextBackup";
            this.tbNextBackup.ReadOnly = true;
            // 
            // btAutoTestBackup
            // 
            resources.ApplyResources(this.btAutoTestBackup, "btAutoTestBackup");
            this.btAutoTestBackup.Name = "btAutoTestBackup";
            this.btAutoTestBackup.UseVisualStyleBackColor = true;
            this.btAutoTestBackup.Click += new System.EventHandler(this.btAutoTestBackup_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cbWednesday);
            this.panel1.Controls.Add(this.cbTuesday);
            this.panel1.Controls.Add(this.cbThursday);
            this.panel1.Controls.Add(this.cbMonday);
            this.panel1.Controls.Add(this.udDaysBetweenBackups);
            this.panel1.Controls.Add(this.cbFriday);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cbSaturday);
            this.panel1.Controls.Add(this.rbAutoDaily);
            this.panel1.Controls.Add(this.cbSunday);
            this.panel1.Controls.Add(this.rbAutoInterval);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbWednesday
            // 
            resources.ApplyResources(this.cbWednesday, "cbWednesday");
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.UseVisualStyleBackColor = true;
            this.cbWednesday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // cbTuesday
            // 
            resources.ApplyResources(this.cbTuesday, "cbTuesday");
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.UseVisualStyleBackColor = true;
            this.cbTuesday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // cbThursday
            // 
            resources.ApplyResources(this.cbThursday, "cbThursday");
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.UseVisualStyleBackColor = true;
            this.cbThursday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // cbMonday
            // 
            resources.ApplyResources(this.cbMonday, "cbMonday");
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.UseVisualStyleBackColor = true;
            this.cbMonday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // udDaysBetweenBackups
            // 
            resources.ApplyResources(this.udDaysBetweenBackups, "udDaysBetweenBackups");
            this.udDaysBetweenBackups.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDaysBetweenBackups.Name = "udDaysBetweenBackups";
            this.udDaysBetweenBackups.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udDaysBetweenBackups.ValueChanged += new System.EventHandler(this.udDaysBetweenBackups_ValueChanged);
            // 
            // cbFriday
            // 
            resources.ApplyResources(this.cbFriday, "cbFriday");
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.UseVisualStyleBackColor = true;
            this.cbFriday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cbSaturday
            // 
            resources.ApplyResources(this.cbSaturday, "cbSaturday");
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.UseVisualStyleBackColor = true;
            this.cbSaturday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // rbAutoDaily
            // 
            resources.ApplyResources(this.rbAutoDaily, "rbAutoDaily");
            this.rbAutoDaily.Name = "rbAutoDaily";
            this.rbAutoDaily.TabStop = true;
            this.rbAutoDaily.UseVisualStyleBackColor = true;
            this.rbAutoDaily.CheckedChanged += new System.EventHandler(this.EnableBackupTypes);
            // 
            // cbSunday
            // 
            resources.ApplyResources(this.cbSunday, "cbSunday");
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.UseVisualStyleBackColor = true;
            this.cbSunday.CheckedChanged += new System.EventHandler(this.DailyDayChanged);
            // 
            // rbAutoInterval
            // 
            resources.ApplyResources(this.rbAutoInterval, "rbAutoInterval");
            this.rbAutoInterval.Name = "rbAutoInterval";
            this.rbAutoInterval.TabStop = true;
            this.rbAutoInterval.UseVisualStyleBackColor = true;
            this.rbAutoInterval.CheckedChanged += new System.EventHandler(this.EnableBackupTypes);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cbAutoActive
            // 
            resources.ApplyResources(this.cbAutoActive, "cbAutoActive");
            this.cbAutoActive.Name = "cbAutoActive";
            this.cbAutoActive.UseVisualStyleBackColor = true;
            this.cbAutoActive.CheckedChanged += new System.EventHandler(this.cbAutoActive_CheckedChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbAutoBackupSubfolders
            // 
            resources.ApplyResources(this.cbAutoBackupSubfolders, "cbAutoBackupSubfolders");
            this.cbAutoBackupSubfolders.Name = "cbAutoBackupSubfolders";
            this.cbAutoBackupSubfolders.UseVisualStyleBackColor = true;
            this.cbAutoBackupSubfolders.CheckedChanged += new System.EventHandler(this.cbAutoBackupSubfolders_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // udNumberOfBackups
            // 
            resources.ApplyResources(this.udNumberOfBackups, "udNumberOfBackups");
            this.udNumberOfBackups.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumberOfBackups.Name = "udNumberOfBackups";
            this.udNumberOfBackups.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udNumberOfBackups.ValueChanged += new System.EventHandler(this.udNumberOfBackups_ValueChanged);
            // 
            // dtAutoBackupTime
            // 
            resources.ApplyResources(this.dtAutoBackupTime, "dtAutoBackupTime");
            this.dtAutoBackupTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtAutoBackupTime.Name = "dtAutoBackupTime";
            this.dtAutoBackupTime.ShowUpDown = true;
            this.dtAutoBackupTime.ValueChanged += new System.EventHandler(this.dtAutoBackupTime_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // fsv_AutomaticBackupFolder
            // 
            resources.ApplyResources(this.fsv_AutomaticBackupFolder, "fsv_AutomaticBackupFolder");
            this.fsv_AutomaticBackupFolder.FolderBrowserDescription = null;
            this.fsv_AutomaticBackupFolder.Header = "Backup mappe:";
            this.fsv_AutomaticBackupFolder.Name = "fsv_AutomaticBackupFolder";
            this.fsv_AutomaticBackupFolder.ProgramFunction = Syvoto.UniLock.Common.Types.DataContracts.Enums.PollerProgramFunction.Backup_Auto;
            this.fsv_AutomaticBackupFolder.UseDefaultChanged += new System.EventHandler<System.EventArgs>(this.UiOnAutomaticUseDefaultChanged);
            this.fsv_AutomaticBackupFolder.FolderChanged += new System.EventHandler<System.EventArgs>(this.UiOnAutomaticFolderChanged);
            this.fsv_AutomaticBackupFolder.JumpToUserAccount += new System.EventHandler<System.EventArgs>(this.UiOnJumpToUserAccount);
            this.fsv_AutomaticBackupFolder.BrowseFolders += new System.EventHandler<Syvoto.UniLock.Common.UnilockControls.BrowseFoldersEventArgs>(this.UiOnBrowseFolders);
            // 
            // tpRestore
            // 
            this.tpRestore.Controls.Add(this.label6);
            this.tpRestore.Controls.Add(this.label32);
            this.tpRestore.Controls.Add(this.pictureBox19);
            resources.ApplyResources(this.tpRestore, "tpRestore");
            this.tpRestore.Name = "tpRestore";
            this.tpRestore.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Database_Rollback_32_n_p;
            resources.ApplyResources(this.pictureBox19, "pictureBox19");
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lbBytesCopied);
            this.groupBox5.Controls.Add(this.pictureBox17);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.tbLastStatus);
            this.groupBox5.Controls.Add(this.label20);
            this.groupBox5.Controls.Add(this.picCopy);
            this.groupBox5.Controls.Add(this.picLog);
            this.groupBox5.Controls.Add(this.picDatabase);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.tbLastBackup);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.pbSubFolders);
            this.groupBox5.Controls.Add(this.pbLog);
            this.groupBox5.Controls.Add(this.pbDatabase);
            this.groupBox5.Controls.Add(this.label19);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // lbBytesCopied
            // 
            resources.ApplyResources(this.lbBytesCopied, "lbBytesCopied");
            this.lbBytesCopied.Name = "lbBytesCopied";
            // 
            // pictureBox17
            // 
            this.pictureBox17.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Backup_to_Hard_Drive_32_n_p;
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tbLastStatus
            // 
            resources.ApplyResources(this.tbLastStatus, "tbLastStatus");
            this.tbLastStatus.Name = "tbLastStatus";
            this.tbLastStatus.ReadOnly = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // picCopy
            // 
            resources.ApplyResources(this.picCopy, "picCopy");
            this.picCopy.Name = "picCopy";
            this.picCopy.TabStop = false;
            // 
            // picLog
            // 
            resources.ApplyResources(this.picLog, "picLog");
            this.picLog.Name = "picLog";
            this.picLog.TabStop = false;
            // 
            // picDatabase
            // 
            resources.ApplyResources(this.picDatabase, "picDatabase");
            this.picDatabase.Name = "picDatabase";
            this.picDatabase.TabStop = false;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbLastBackup
            // 
            resources.ApplyResources(this.tbLastBackup, "tbLastBackup");
            this.tbLastBackup.Name = "tbLastBackup";
            this.tbLastBackup.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // pbSubFolders
            // 
            resources.ApplyResources(this.pbSubFolders, "pbSubFolders");
            this.pbSubFolders.Name = "pbSubFolders";
            // 
            // pbLog
            // 
            resources.ApplyResources(this.pbLog, "pbLog");
            this.pbLog.Name = "pbLog";
            // 
            // pbDatabase
            // 
            resources.ApplyResources(this.pbDatabase, "pbDatabase");
            this.pbDatabase.MarqueeAnimationSpeed = 1;
            this.pbDatabase.Name = "pbDatabase";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox5);
            this.Name = "SPDatabaseBackup";
            this.Load += new System.EventHandler(this.SPDatabaseBackup_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tpBackupManual.ResumeLayout(false);
            this.tpBackupManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            this.tpBackupAuto.ResumeLayout(false);
            this.tpBackupAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDaysBetweenBackups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udNumberOfBackups)).EndInit();
            this.tpRestore.ResumeLayout(false);
            this.tpRestore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabase)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.PictureBox pictureBox18;
        private System.Windows.Forms.Button btnPerformManualBackup;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.PictureBox pictureBox17;
        private System.Windows.Forms.CheckBox cbManBackupSubfolders;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cbAutoBackupSubfolders;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbAutoInterval;
        private System.Windows.Forms.RadioButton rbAutoDaily;
        private System.Windows.Forms.DateTimePicker dtAutoBackupTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btAutoTestBackup;
        private System.Windows.Forms.CheckBox cbMonday;
        private System.Windows.Forms.CheckBox cbSunday;
        private System.Windows.Forms.CheckBox cbSaturday;
        private System.Windows.Forms.CheckBox cbFriday;
        private System.Windows.Forms.CheckBox cbThursday;
        private System.Windows.Forms.CheckBox cbWednesday;
        private System.Windows.Forms.CheckBox cbTuesday;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox cbAutoActive;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbNextBackup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbPrevBackup;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown udNumberOfBackups;
        private System.Windows.Forms.NumericUpDown udDaysBetweenBackups;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpBackupManual;
        private System.Windows.Forms.TabPage tpBackupAuto;
        private System.Windows.Forms.TabPage tpRestore;
        private Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator fsv_ManualBackupFolder;
        private Syvoto.UniLock.Common.UnilockControls.ULFolderSelectorValidator fsv_AutomaticBackupFolder;
        protected System.Windows.Forms.Label lbFolderValidAccessStatus;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbLastBackup;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ProgressBar pbSubFolders;
        private System.Windows.Forms.ProgressBar pbLog;
        private System.Windows.Forms.ProgressBar pbDatabase;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.PictureBox picCopy;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.PictureBox picDatabase;
        private System.Windows.Forms.TextBox tbLastStatus;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox tbLastAutoStatus;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lbBytesCopied;
    }
}
