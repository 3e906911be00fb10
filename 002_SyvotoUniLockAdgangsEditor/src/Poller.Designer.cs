namespace Syvoto.UniLock.AdgangsEditor
{
    partial class Poller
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Poller));
            this.filerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loggeIndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.afslutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kpunktOversigtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.genberegnChecksummerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afstilSkærmalarmerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.afstilAlleSkærmalarmerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opsætningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emnerIHjælpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.omUniLockPollerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxKPunkt = new System.Windows.Forms.GroupBox();
            this.lbCPUnknown = new System.Windows.Forms.Label();
            this.lbCPNotPolled = new System.Windows.Forms.Label();
            this.lbCPOnline = new System.Windows.Forms.Label();
            this.lbCPOffline = new System.Windows.Forms.Label();
            this.lbCPTotal = new System.Windows.Forms.Label();
            this.labelUkendt = new System.Windows.Forms.Label();
            this.labelIkkePollede = new System.Windows.Forms.Label();
            this.labelOffLine = new System.Windows.Forms.Label();
            this.labelOnLine = new System.Windows.Forms.Label();
            this.labelIAlt = new System.Windows.Forms.Label();
            this.groupBoxPollingsstatus = new System.Windows.Forms.GroupBox();
            this.cbxDisplayLocations = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lbAction = new System.Windows.Forms.Label();
            this.lbLastPollingSecs = new System.Windows.Forms.Label();
            this.lbLastCheckSecs = new System.Windows.Forms.Label();
            this.lbLastPolled = new System.Windows.Forms.Label();
            this.lbLastChecked = new System.Windows.Forms.Label();
            this.lbPollingTimeSek = new System.Windows.Forms.Label();
            this.labelChekTidSek = new System.Windows.Forms.Label();
            this.labelPollingTime = new System.Windows.Forms.Label();
            this.labelCheckTid = new System.Windows.Forms.Label();
            this.labelHandling = new System.Windows.Forms.Label();
            this.labelSidstPollet = new System.Windows.Forms.Label();
            this.labelSidstChecket = new System.Windows.Forms.Label();
            this.b_Alarms = new System.Windows.Forms.Button();
            this.groupBoxLogs = new System.Windows.Forms.GroupBox();
            this.lvActivityLogs = new Syvoto.UniLock.Common.UnilockControls.ActivityLog.ULLogViewerXceed();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.splitPollerView = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblLocUnknown = new System.Windows.Forms.Label();
            this.lblLocNotPolled = new System.Windows.Forms.Label();
            this.lblLocOnline = new System.Windows.Forms.Label();
            this.lblLocOffline = new System.Windows.Forms.Label();
            this.lblLocTotal = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.b_SelectLastLog = new System.Windows.Forms.Button();
            this.lbPollerTime = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.cbAlarmLogs = new System.Windows.Forms.CheckBox();
            this.cbOperatorLogs = new System.Windows.Forms.CheckBox();
            this.cbSystemLogs = new System.Windows.Forms.CheckBox();
            this.cbControlPointLogs = new System.Windows.Forms.CheckBox();
            this.cbInfoLogs = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cOMportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxKPunkt.SuspendLayout();
            this.groupBoxPollingsstatus.SuspendLayout();
            this.groupBoxLogs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPollerView)).BeginInit();
            this.splitPollerView.Panel1.SuspendLayout();
            this.splitPollerView.Panel2.SuspendLayout();
            this.splitPollerView.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // filerToolStripMenuItem
            // 
            this.filerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loggeIndToolStripMenuItem,
            this.tsiLogout,
            this.toolStripSeparator1,
            this.afslutToolStripMenuItem});
            this.filerToolStripMenuItem.Name = "filerToolStripMenuItem";
            this.filerToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.filerToolStripMenuItem.Text = "&Filer";
            // 
            // loggeIndToolStripMenuItem
            // 
            this.loggeIndToolStripMenuItem.Name = "loggeIndToolStripMenuItem";
            this.loggeIndToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.loggeIndToolStripMenuItem.Text = "Log ind";
            // 
            // tsiLogout
            // 
            this.tsiLogout.Name = "tsiLogout";
            this.tsiLogout.Size = new System.Drawing.Size(114, 22);
            this.tsiLogout.Text = "Log ud";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // afslutToolStripMenuItem
            // 
            this.afslutToolStripMenuItem.Name = "afslutToolStripMenuItem";
            this.afslutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.afslutToolStripMenuItem.Text = "&Afslut";
            // 
            // pollingToolStripMenuItem
            // 
            this.pollingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kpunktOversigtToolStripMenuItem,
            this.genberegnChecksummerToolStripMenuItem});
            this.pollingToolStripMenuItem.Name = "pollingToolStripMenuItem";
            this.pollingToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.pollingToolStripMenuItem.Text = "&Polling";
            // 
            // kpunktOversigtToolStripMenuItem
            // 
            this.kpunktOversigtToolStripMenuItem.Name = "kpunktOversigtToolStripMenuItem";
            this.kpunktOversigtToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.kpunktOversigtToolStripMenuItem.Text = "K-punkt oversigt";
            // 
            // genberegnChecksummerToolStripMenuItem
            // 
            this.genberegnChecksummerToolStripMenuItem.Name = "genberegnChecksummerToolStripMenuItem";
            this.genberegnChecksummerToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.genberegnChecksummerToolStripMenuItem.Text = "&Genberegn checksummer";
            // 
            // alarmerToolStripMenuItem
            // 
            this.alarmerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.afstilSkærmalarmerToolStripMenuItem,
            this.afstilAlleSkærmalarmerToolStripMenuItem});
            this.alarmerToolStripMenuItem.Name = "alarmerToolStripMenuItem";
            this.alarmerToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.alarmerToolStripMenuItem.Text = "&Alarmer";
            // 
            // afstilSkærmalarmerToolStripMenuItem
            // 
            this.afstilSkærmalarmerToolStripMenuItem.Name = "afstilSkærmalarmerToolStripMenuItem";
            this.afstilSkærmalarmerToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.afstilSkærmalarmerToolStripMenuItem.Text = "Afstil skærmalarm";
            // 
            // afstilAlleSkærmalarmerToolStripMenuItem
            // 
            this.afstilAlleSkærmalarmerToolStripMenuItem.Name = "afstilAlleSkærmalarmerToolStripMenuItem";
            this.afstilAlleSkærmalarmerToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.afstilAlleSkærmalarmerToolStripMenuItem.Text = "Afstil alle skærmalarmer";
            // 
            // opsætningToolStripMenuItem
            // 
            this.opsætningToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comportToolStripMenuItem});
            this.opsætningToolStripMenuItem.Name = "opsætningToolStripMenuItem";
            this.opsætningToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.opsætningToolStripMenuItem.Text = "&Opsætning";
            // 
            // comportToolStripMenuItem
            // 
            this.comportToolStripMenuItem.Name = "comportToolStripMenuItem";
            this.comportToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.comportToolStripMenuItem.Text = "COM-port";
            // 
            // hjælpToolStripMenuItem
            // 
            this.hjælpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emnerIHjælpToolStripMenuItem,
            this.omUniLockPollerToolStripMenuItem});
            this.hjælpToolStripMenuItem.Name = "hjælpToolStripMenuItem";
            this.hjælpToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.hjælpToolStripMenuItem.Text = "&Hjælp";
            // 
            // emnerIHjælpToolStripMenuItem
            // 
            this.emnerIHjælpToolStripMenuItem.Name = "emnerIHjælpToolStripMenuItem";
            this.emnerIHjælpToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.emnerIHjælpToolStripMenuItem.Text = "Emner i Hjælp";
            // 
            // omUniLockPollerToolStripMenuItem
            // 
            this.omUniLockPollerToolStripMenuItem.Name = "omUniLockPollerToolStripMenuItem";
            this.omUniLockPollerToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.omUniLockPollerToolStripMenuItem.Text = "Om UniLock Poller";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // groupBoxKPunkt
            // 
            this.groupBoxKPunkt.Controls.Add(this.lbCPUnknown);
            this.groupBoxKPunkt.Controls.Add(this.lbCPNotPolled);
            this.groupBoxKPunkt.Controls.Add(this.lbCPOnline);
            this.groupBoxKPunkt.Controls.Add(this.lbCPOffline);
            this.groupBoxKPunkt.Controls.Add(this.lbCPTotal);
            this.groupBoxKPunkt.Controls.Add(this.labelUkendt);
            this.groupBoxKPunkt.Controls.Add(this.labelIkkePollede);
            this.groupBoxKPunkt.Controls.Add(this.labelOffLine);
            this.groupBoxKPunkt.Controls.Add(this.labelOnLine);
            this.groupBoxKPunkt.Controls.Add(this.labelIAlt);
            this.groupBoxKPunkt.Location = new System.Drawing.Point(221, 3);
            this.groupBoxKPunkt.Name = "groupBoxKPunkt";
            this.groupBoxKPunkt.Size = new System.Drawing.Size(207, 94);
            this.groupBoxKPunkt.TabIndex = 3;
            this.groupBoxKPunkt.TabStop = false;
            this.groupBoxKPunkt.Text = "K-punkter";
            // 
            // lbCPUnknown
            // 
            this.lbCPUnknown.BackColor = System.Drawing.SystemColors.Control;
            this.lbCPUnknown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCPUnknown.CausesValidation = false;
            this.lbCPUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCPUnknown.Location = new System.Drawing.Point(162, 68);
            this.lbCPUnknown.Name = "lbCPUnknown";
            this.lbCPUnknown.Size = new System.Drawing.Size(36, 16);
            this.lbCPUnknown.TabIndex = 14;
            this.lbCPUnknown.Text = "0";
            this.lbCPUnknown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCPNotPolled
            // 
            this.lbCPNotPolled.BackColor = System.Drawing.SystemColors.Control;
            this.lbCPNotPolled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCPNotPolled.CausesValidation = false;
            this.lbCPNotPolled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCPNotPolled.Location = new System.Drawing.Point(162, 43);
            this.lbCPNotPolled.Name = "lbCPNotPolled";
            this.lbCPNotPolled.Size = new System.Drawing.Size(36, 16);
            this.lbCPNotPolled.TabIndex = 13;
            this.lbCPNotPolled.Text = "0";
            this.lbCPNotPolled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCPOnline
            // 
            this.lbCPOnline.BackColor = System.Drawing.SystemColors.Control;
            this.lbCPOnline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCPOnline.CausesValidation = false;
            this.lbCPOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCPOnline.Location = new System.Drawing.Point(49, 43);
            this.lbCPOnline.Name = "lbCPOnline";
            this.lbCPOnline.Size = new System.Drawing.Size(36, 16);
            this.lbCPOnline.TabIndex = 12;
            this.lbCPOnline.Text = "0";
            this.lbCPOnline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCPOffline
            // 
            this.lbCPOffline.BackColor = System.Drawing.SystemColors.Control;
            this.lbCPOffline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCPOffline.CausesValidation = false;
            this.lbCPOffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCPOffline.Location = new System.Drawing.Point(49, 68);
            this.lbCPOffline.Name = "lbCPOffline";
            this.lbCPOffline.Size = new System.Drawing.Size(36, 16);
            this.lbCPOffline.TabIndex = 11;
            this.lbCPOffline.Text = "0";
            this.lbCPOffline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCPTotal
            // 
            this.lbCPTotal.BackColor = System.Drawing.SystemColors.Control;
            this.lbCPTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbCPTotal.CausesValidation = false;
            this.lbCPTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCPTotal.Location = new System.Drawing.Point(49, 18);
            this.lbCPTotal.Name = "lbCPTotal";
            this.lbCPTotal.Size = new System.Drawing.Size(36, 16);
            this.lbCPTotal.TabIndex = 10;
            this.lbCPTotal.Text = "0";
            this.lbCPTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelUkendt
            // 
            this.labelUkendt.AutoSize = true;
            this.labelUkendt.Location = new System.Drawing.Point(92, 70);
            this.labelUkendt.Name = "labelUkendt";
            this.labelUkendt.Size = new System.Drawing.Size(51, 13);
            this.labelUkendt.TabIndex = 4;
            this.labelUkendt.Text = "Ukendte:";
            // 
            // labelIkkePollede
            // 
            this.labelIkkePollede.AutoSize = true;
            this.labelIkkePollede.Location = new System.Drawing.Point(92, 45);
            this.labelIkkePollede.Name = "labelIkkePollede";
            this.labelIkkePollede.Size = new System.Drawing.Size(68, 13);
            this.labelIkkePollede.TabIndex = 3;
            this.labelIkkePollede.Text = "Ikke pollede:";
            // 
            // labelOffLine
            // 
            this.labelOffLine.AutoSize = true;
            this.labelOffLine.Location = new System.Drawing.Point(7, 70);
            this.labelOffLine.Name = "labelOffLine";
            this.labelOffLine.Size = new System.Drawing.Size(43, 13);
            this.labelOffLine.TabIndex = 2;
            this.labelOffLine.Text = "Off-line:";
            // 
            // labelOnLine
            // 
            this.labelOnLine.AutoSize = true;
            this.labelOnLine.Location = new System.Drawing.Point(7, 45);
            this.labelOnLine.Name = "labelOnLine";
            this.labelOnLine.Size = new System.Drawing.Size(43, 13);
            this.labelOnLine.TabIndex = 1;
            this.labelOnLine.Text = "On-line:";
            // 
            // labelIAlt
            // 
            this.labelIAlt.AutoSize = true;
            this.labelIAlt.Location = new System.Drawing.Point(7, 20);
            this.labelIAlt.Name = "labelIAlt";
            this.labelIAlt.Size = new System.Drawing.Size(27, 13);
            this.labelIAlt.TabIndex = 0;
            this.labelIAlt.Text = "I alt:";
            // 
            // groupBoxPollingsstatus
            // 
            this.groupBoxPollingsstatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPollingsstatus.CausesValidation = false;
            this.groupBoxPollingsstatus.Controls.Add(this.cbxDisplayLocations);
            this.groupBoxPollingsstatus.Controls.Add(this.label1);
            this.groupBoxPollingsstatus.Controls.Add(this.lbAction);
            this.groupBoxPollingsstatus.Controls.Add(this.lbLastPollingSecs);
            this.groupBoxPollingsstatus.Controls.Add(this.lbLastCheckSecs);
            this.groupBoxPollingsstatus.Controls.Add(this.lbLastPolled);
            this.groupBoxPollingsstatus.Controls.Add(this.lbLastChecked);
            this.groupBoxPollingsstatus.Controls.Add(this.lbPollingTimeSek);
            this.groupBoxPollingsstatus.Controls.Add(this.labelChekTidSek);
            this.groupBoxPollingsstatus.Controls.Add(this.labelPollingTime);
            this.groupBoxPollingsstatus.Controls.Add(this.labelCheckTid);
            this.groupBoxPollingsstatus.Controls.Add(this.labelHandling);
            this.groupBoxPollingsstatus.Controls.Add(this.labelSidstPollet);
            this.groupBoxPollingsstatus.Controls.Add(this.labelSidstChecket);
            this.groupBoxPollingsstatus.Location = new System.Drawing.Point(434, 3);
            this.groupBoxPollingsstatus.Name = "groupBoxPollingsstatus";
            this.groupBoxPollingsstatus.Size = new System.Drawing.Size(805, 94);
            this.groupBoxPollingsstatus.TabIndex = 0;
            this.groupBoxPollingsstatus.TabStop = false;
            this.groupBoxPollingsstatus.Text = "Pollingsstatus";
            // 
            // cbxDisplayLocations
            // 
            this.cbxDisplayLocations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDisplayLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplayLocations.FormattingEnabled = true;
            this.cbxDisplayLocations.Location = new System.Drawing.Point(534, 38);
            this.cbxDisplayLocations.Name = "cbxDisplayLocations";
            this.cbxDisplayLocations.Size = new System.Drawing.Size(260, 21);
            this.cbxDisplayLocations.TabIndex = 19;
            this.cbxDisplayLocations.SelectedIndexChanged += new System.EventHandler(this.OnFilterIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(534, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Vis pollingstatus for:";
            // 
            // lbAction
            // 
            this.lbAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbAction.CausesValidation = false;
            this.lbAction.Location = new System.Drawing.Point(80, 68);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(714, 17);
            this.lbAction.TabIndex = 17;
            this.lbAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastPollingSecs
            // 
            this.lbLastPollingSecs.BackColor = System.Drawing.SystemColors.Control;
            this.lbLastPollingSecs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLastPollingSecs.CausesValidation = false;
            this.lbLastPollingSecs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLastPollingSecs.Location = new System.Drawing.Point(459, 43);
            this.lbLastPollingSecs.Name = "lbLastPollingSecs";
            this.lbLastPollingSecs.Size = new System.Drawing.Size(40, 16);
            this.lbLastPollingSecs.TabIndex = 16;
            this.lbLastPollingSecs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLastCheckSecs
            // 
            this.lbLastCheckSecs.BackColor = System.Drawing.SystemColors.Control;
            this.lbLastCheckSecs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLastCheckSecs.CausesValidation = false;
            this.lbLastCheckSecs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLastCheckSecs.Location = new System.Drawing.Point(459, 18);
            this.lbLastCheckSecs.Name = "lbLastCheckSecs";
            this.lbLastCheckSecs.Size = new System.Drawing.Size(40, 16);
            this.lbLastCheckSecs.TabIndex = 15;
            this.lbLastCheckSecs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLastPolled
            // 
            this.lbLastPolled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLastPolled.CausesValidation = false;
            this.lbLastPolled.Location = new System.Drawing.Point(80, 43);
            this.lbLastPolled.Name = "lbLastPolled";
            this.lbLastPolled.Size = new System.Drawing.Size(315, 16);
            this.lbLastPolled.TabIndex = 13;
            this.lbLastPolled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastChecked
            // 
            this.lbLastChecked.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbLastChecked.CausesValidation = false;
            this.lbLastChecked.Location = new System.Drawing.Point(80, 18);
            this.lbLastChecked.Name = "lbLastChecked";
            this.lbLastChecked.Size = new System.Drawing.Size(315, 16);
            this.lbLastChecked.TabIndex = 12;
            this.lbLastChecked.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPollingTimeSek
            // 
            this.lbPollingTimeSek.AutoSize = true;
            this.lbPollingTimeSek.Location = new System.Drawing.Point(501, 47);
            this.lbPollingTimeSek.Name = "lbPollingTimeSek";
            this.lbPollingTimeSek.Size = new System.Drawing.Size(27, 13);
            this.lbPollingTimeSek.TabIndex = 11;
            this.lbPollingTimeSek.Text = "sek.";
            // 
            // labelChekTidSek
            // 
            this.labelChekTidSek.AutoSize = true;
            this.labelChekTidSek.Location = new System.Drawing.Point(501, 19);
            this.labelChekTidSek.Name = "labelChekTidSek";
            this.labelChekTidSek.Size = new System.Drawing.Size(27, 13);
            this.labelChekTidSek.TabIndex = 10;
            this.labelChekTidSek.Text = "sek.";
            // 
            // labelPollingTime
            // 
            this.labelPollingTime.AutoSize = true;
            this.labelPollingTime.Location = new System.Drawing.Point(401, 45);
            this.labelPollingTime.Name = "labelPollingTime";
            this.labelPollingTime.Size = new System.Drawing.Size(57, 13);
            this.labelPollingTime.TabIndex = 7;
            this.labelPollingTime.Text = "Pollingstid:";
            // 
            // labelCheckTid
            // 
            this.labelCheckTid.AutoSize = true;
            this.labelCheckTid.Location = new System.Drawing.Point(401, 20);
            this.labelCheckTid.Name = "labelCheckTid";
            this.labelCheckTid.Size = new System.Drawing.Size(52, 13);
            this.labelCheckTid.TabIndex = 6;
            this.labelCheckTid.Text = "Checktid:";
            // 
            // labelHandling
            // 
            this.labelHandling.AutoSize = true;
            this.labelHandling.Location = new System.Drawing.Point(4, 70);
            this.labelHandling.Name = "labelHandling";
            this.labelHandling.Size = new System.Drawing.Size(52, 13);
            this.labelHandling.TabIndex = 2;
            this.labelHandling.Text = "Handling:";
            // 
            // labelSidstPollet
            // 
            this.labelSidstPollet.AutoSize = true;
            this.labelSidstPollet.Location = new System.Drawing.Point(4, 45);
            this.labelSidstPollet.Name = "labelSidstPollet";
            this.labelSidstPollet.Size = new System.Drawing.Size(61, 13);
            this.labelSidstPollet.TabIndex = 1;
            this.labelSidstPollet.Text = "Sidst pollet:";
            // 
            // labelSidstChecket
            // 
            this.labelSidstChecket.AutoSize = true;
            this.labelSidstChecket.Location = new System.Drawing.Point(4, 20);
            this.labelSidstChecket.Name = "labelSidstChecket";
            this.labelSidstChecket.Size = new System.Drawing.Size(75, 13);
            this.labelSidstChecket.TabIndex = 0;
            this.labelSidstChecket.Text = "Sidst checket:";
            // 
            // b_Alarms
            // 
            this.b_Alarms.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.b_Alarms.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Bell_2_Intet_kryds_96pinch_16x16;
            this.b_Alarms.Location = new System.Drawing.Point(670, 3);
            this.b_Alarms.Margin = new System.Windows.Forms.Padding(65, 3, 3, 3);
            this.b_Alarms.Name = "b_Alarms";
            this.b_Alarms.Size = new System.Drawing.Size(135, 23);
            this.b_Alarms.TabIndex = 20;
            this.b_Alarms.Text = "0000 skærmalarmer";
            this.b_Alarms.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b_Alarms.UseVisualStyleBackColor = true;
            this.b_Alarms.Click += new System.EventHandler(this.UiOnShowAlarmOverview);
            // 
            // groupBoxLogs
            // 
            this.groupBoxLogs.AutoSize = true;
            this.groupBoxLogs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxLogs.Controls.Add(this.lvActivityLogs);
            this.groupBoxLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLogs.Location = new System.Drawing.Point(3, 3);
            this.groupBoxLogs.Name = "groupBoxLogs";
            this.groupBoxLogs.Size = new System.Drawing.Size(1239, 592);
            this.groupBoxLogs.TabIndex = 5;
            this.groupBoxLogs.TabStop = false;
            this.groupBoxLogs.Text = "Logninger";
            // 
            // lvActivityLogs
            // 
            this.lvActivityLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvActivityLogs.Location = new System.Drawing.Point(3, 16);
            this.lvActivityLogs.Name = "lvActivityLogs";
            this.lvActivityLogs.Size = new System.Drawing.Size(1233, 573);
            this.lvActivityLogs.TabIndex = 0;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Logge ind/ud";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.ToolTipText = "Lokaliteter";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "toolStripButton6";
            this.toolStripButton6.ToolTipText = "Indstillinger";
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton7.Text = "Webadgang";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton8.Text = "toolStripButton8";
            this.toolStripButton8.ToolTipText = "Om UniLock Poller";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton9.Text = "toolStripButton9";
            this.toolStripButton9.ToolTipText = "Hjælp";
            // 
            // splitPollerView
            // 
            this.splitPollerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPollerView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitPollerView.IsSplitterFixed = true;
            this.splitPollerView.Location = new System.Drawing.Point(0, 0);
            this.splitPollerView.Name = "splitPollerView";
            this.splitPollerView.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPollerView.Panel1
            // 
            this.splitPollerView.Panel1.Controls.Add(this.groupBox1);
            this.splitPollerView.Panel1.Controls.Add(this.groupBoxKPunkt);
            this.splitPollerView.Panel1.Controls.Add(this.groupBoxPollingsstatus);
            this.splitPollerView.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitPollerView.Panel1MinSize = 100;
            // 
            // splitPollerView.Panel2
            // 
            this.splitPollerView.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitPollerView.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitPollerView.Size = new System.Drawing.Size(1245, 742);
            this.splitPollerView.SplitterDistance = 100;
            this.splitPollerView.SplitterWidth = 5;
            this.splitPollerView.TabIndex = 6;
            this.splitPollerView.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblLocUnknown);
            this.groupBox1.Controls.Add(this.lblLocNotPolled);
            this.groupBox1.Controls.Add(this.lblLocOnline);
            this.groupBox1.Controls.Add(this.lblLocOffline);
            this.groupBox1.Controls.Add(this.lblLocTotal);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Location = new System.Drawing.Point(8, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(207, 94);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lokaliteter";
            // 
            // lblLocUnknown
            // 
            this.lblLocUnknown.BackColor = System.Drawing.SystemColors.Control;
            this.lblLocUnknown.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLocUnknown.CausesValidation = false;
            this.lblLocUnknown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocUnknown.Location = new System.Drawing.Point(162, 68);
            this.lblLocUnknown.Name = "lblLocUnknown";
            this.lblLocUnknown.Size = new System.Drawing.Size(36, 16);
            this.lblLocUnknown.TabIndex = 14;
            this.lblLocUnknown.Text = "0";
            this.lblLocUnknown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocNotPolled
            // 
            this.lblLocNotPolled.BackColor = System.Drawing.SystemColors.Control;
            this.lblLocNotPolled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLocNotPolled.CausesValidation = false;
            this.lblLocNotPolled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocNotPolled.Location = new System.Drawing.Point(162, 43);
            this.lblLocNotPolled.Name = "lblLocNotPolled";
            this.lblLocNotPolled.Size = new System.Drawing.Size(36, 16);
            this.lblLocNotPolled.TabIndex = 13;
            this.lblLocNotPolled.Text = "0";
            this.lblLocNotPolled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocOnline
            // 
            this.lblLocOnline.BackColor = System.Drawing.SystemColors.Control;
            this.lblLocOnline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLocOnline.CausesValidation = false;
            this.lblLocOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocOnline.Location = new System.Drawing.Point(49, 43);
            this.lblLocOnline.Name = "lblLocOnline";
            this.lblLocOnline.Size = new System.Drawing.Size(36, 16);
            this.lblLocOnline.TabIndex = 12;
            this.lblLocOnline.Text = "0";
            this.lblLocOnline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocOffline
            // 
            this.lblLocOffline.BackColor = System.Drawing.SystemColors.Control;
            this.lblLocOffline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLocOffline.CausesValidation = false;
            this.lblLocOffline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocOffline.Location = new System.Drawing.Point(49, 68);
            this.lblLocOffline.Name = "lblLocOffline";
            this.lblLocOffline.Size = new System.Drawing.Size(36, 16);
            this.lblLocOffline.TabIndex = 11;
            this.lblLocOffline.Text = "0";
            this.lblLocOffline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLocTotal
            // 
            this.lblLocTotal.BackColor = System.Drawing.SystemColors.Control;
            this.lblLocTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLocTotal.CausesValidation = false;
            this.lblLocTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocTotal.Location = new System.Drawing.Point(49, 18);
            this.lblLocTotal.Name = "lblLocTotal";
            this.lblLocTotal.Size = new System.Drawing.Size(36, 16);
            this.lblLocTotal.TabIndex = 10;
            this.lblLocTotal.Text = "0";
            this.lblLocTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(93, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Ukendte:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(93, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Ikke pollede:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Off-line:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "On-line:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(27, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "I alt:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxLogs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1245, 637);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 603);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1235, 29);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.b_SelectLastLog, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lbPollerTime, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(1069, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(166, 29);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // b_SelectLastLog
            // 
            this.b_SelectLastLog.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_SelectLastLog.Enabled = false;
            this.b_SelectLastLog.Location = new System.Drawing.Point(88, 3);
            this.b_SelectLastLog.Name = "b_SelectLastLog";
            this.b_SelectLastLog.Size = new System.Drawing.Size(75, 23);
            this.b_SelectLastLog.TabIndex = 5;
            this.b_SelectLastLog.Text = "&Auto scroll";
            this.b_SelectLastLog.UseVisualStyleBackColor = true;
            this.b_SelectLastLog.Click += new System.EventHandler(this.UIOnSelectLastLog);
            // 
            // lbPollerTime
            // 
            this.lbPollerTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPollerTime.AutoSize = true;
            this.lbPollerTime.Location = new System.Drawing.Point(3, 8);
            this.lbPollerTime.Name = "lbPollerTime";
            this.lbPollerTime.Size = new System.Drawing.Size(79, 13);
            this.lbPollerTime.TabIndex = 7;
            this.lbPollerTime.Text = "Servertid: --:--:--";
            this.lbPollerTime.MouseHover += new System.EventHandler(this.PollerTimeMouseHover);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 6;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.cbAlarmLogs, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbOperatorLogs, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.b_Alarms, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbSystemLogs, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbControlPointLogs, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbInfoLogs, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(808, 29);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // cbAlarmLogs
            // 
            this.cbAlarmLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAlarmLogs.Checked = true;
            this.cbAlarmLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAlarmLogs.Location = new System.Drawing.Point(487, 4);
            this.cbAlarmLogs.Name = "cbAlarmLogs";
            this.cbAlarmLogs.Size = new System.Drawing.Size(115, 20);
            this.cbAlarmLogs.TabIndex = 6;
            this.cbAlarmLogs.Text = "cbAlarmLogs";
            this.cbAlarmLogs.CheckedChanged += new System.EventHandler(this.LogsFilter_CheckedChanged);
            // 
            // cbOperatorLogs
            // 
            this.cbOperatorLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbOperatorLogs.Checked = true;
            this.cbOperatorLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOperatorLogs.Location = new System.Drawing.Point(366, 4);
            this.cbOperatorLogs.Name = "cbOperatorLogs";
            this.cbOperatorLogs.Size = new System.Drawing.Size(115, 20);
            this.cbOperatorLogs.TabIndex = 3;
            this.cbOperatorLogs.Text = "cbOperatorLogs";
            this.cbOperatorLogs.CheckedChanged += new System.EventHandler(this.LogsFilter_CheckedChanged);
            // 
            // cbSystemLogs
            // 
            this.cbSystemLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSystemLogs.Checked = true;
            this.cbSystemLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSystemLogs.Location = new System.Drawing.Point(245, 4);
            this.cbSystemLogs.Name = "cbSystemLogs";
            this.cbSystemLogs.Size = new System.Drawing.Size(115, 20);
            this.cbSystemLogs.TabIndex = 2;
            this.cbSystemLogs.Text = "cbSystemLogs";
            this.cbSystemLogs.CheckedChanged += new System.EventHandler(this.LogsFilter_CheckedChanged);
            // 
            // cbControlPointLogs
            // 
            this.cbControlPointLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbControlPointLogs.Checked = true;
            this.cbControlPointLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbControlPointLogs.Location = new System.Drawing.Point(124, 4);
            this.cbControlPointLogs.Name = "cbControlPointLogs";
            this.cbControlPointLogs.Size = new System.Drawing.Size(115, 20);
            this.cbControlPointLogs.TabIndex = 1;
            this.cbControlPointLogs.Text = "cbControlPointLogs";
            this.cbControlPointLogs.CheckedChanged += new System.EventHandler(this.LogsFilter_CheckedChanged);
            // 
            // cbInfoLogs
            // 
            this.cbInfoLogs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbInfoLogs.Checked = true;
            this.cbInfoLogs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInfoLogs.Location = new System.Drawing.Point(3, 4);
            this.cbInfoLogs.Name = "cbInfoLogs";
            this.cbInfoLogs.Size = new System.Drawing.Size(115, 20);
            this.cbInfoLogs.TabIndex = 0;
            this.cbInfoLogs.Text = "cbInfoLogs";
            this.cbInfoLogs.CheckedChanged += new System.EventHandler(this.LogsFilter_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitPollerView);
            this.splitContainer1.Size = new System.Drawing.Size(1245, 771);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 15;
            this.splitContainer1.TabStop = false;
            // 
            // cOMportToolStripMenuItem1
            // 
            this.cOMportToolStripMenuItem1.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Options_3_16_n_p_16x16;
            this.cOMportToolStripMenuItem1.Name = "cOMportToolStripMenuItem1";
            this.cOMportToolStripMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.cOMportToolStripMenuItem1.Text = "COM-port";
            // 
            // Poller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(1245, 771);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "Poller";
            this.ShowInTaskbar = false;
            this.Text = "Poller";
            this.Activated += new System.EventHandler(this.Poller_Activated);
            this.Shown += new System.EventHandler(this.Poller_Shown);
            this.groupBoxKPunkt.ResumeLayout(false);
            this.groupBoxKPunkt.PerformLayout();
            this.groupBoxPollingsstatus.ResumeLayout(false);
            this.groupBoxPollingsstatus.PerformLayout();
            this.groupBoxLogs.ResumeLayout(false);
            this.splitPollerView.Panel1.ResumeLayout(false);
            this.splitPollerView.Panel2.ResumeLayout(false);
            this.splitPollerView.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitPollerView)).EndInit();
            this.splitPollerView.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem filerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opsætningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hjælpToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.GroupBox groupBoxKPunkt;
        private System.Windows.Forms.GroupBox groupBoxPollingsstatus;
        private System.Windows.Forms.GroupBox groupBoxLogs;
        private System.Windows.Forms.Label labelUkendt;
        private System.Windows.Forms.Label labelIkkePollede;
        private System.Windows.Forms.Label labelOffLine;
        private System.Windows.Forms.Label labelOnLine;
        private System.Windows.Forms.Label labelIAlt;
        private System.Windows.Forms.Label labelHandling;
        private System.Windows.Forms.Label labelSidstPollet;
        private System.Windows.Forms.Label labelSidstChecket;
        private System.Windows.Forms.Label labelPollingTime;
        private System.Windows.Forms.Label labelCheckTid;
        private System.Windows.Forms.Label labelChekTidSek;
        private System.Windows.Forms.ToolStripMenuItem loggeIndToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiLogout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem afslutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kpunktOversigtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem genberegnChecksummerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afstilSkærmalarmerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem afstilAlleSkærmalarmerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emnerIHjælpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem omUniLockPollerToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitPollerView;
        private System.Windows.Forms.Label lbCPTotal;
        private System.Windows.Forms.Label lbCPOnline;
        private System.Windows.Forms.Label lbCPOffline;
        private System.Windows.Forms.Label lbCPUnknown;
        private System.Windows.Forms.Label lbCPNotPolled;
        private System.Windows.Forms.Label lbPollingTimeSek;
        private System.Windows.Forms.Label lbLastChecked;
        private System.Windows.Forms.Label lbAction;
        private System.Windows.Forms.Label lbLastPollingSecs;
        private System.Windows.Forms.Label lbLastCheckSecs;
        private System.Windows.Forms.Label lbLastPolled;
        private Syvoto.UniLock.Common.UnilockControls.UniLockComboBox cbxDisplayLocations;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbOperatorLogs;
        private System.Windows.Forms.CheckBox cbSystemLogs;
        private System.Windows.Forms.CheckBox cbControlPointLogs;
        private System.Windows.Forms.CheckBox cbInfoLogs;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Syvoto.UniLock.Common.UnilockControls.ActivityLog.ULLogViewerXceed lvActivityLogs;
        private System.Windows.Forms.CheckBox cbAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem cOMportToolStripMenuItem1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button b_Alarms;
        private System.Windows.Forms.Button b_SelectLastLog;
        private System.Windows.Forms.Label lbPollerTime;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblLocUnknown;
        private System.Windows.Forms.Label lblLocNotPolled;
        private System.Windows.Forms.Label lblLocOnline;
        private System.Windows.Forms.Label lblLocOffline;
        private System.Windows.Forms.Label lblLocTotal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
    }
}
