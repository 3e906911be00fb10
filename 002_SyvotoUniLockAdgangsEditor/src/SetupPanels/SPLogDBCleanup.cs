/*
 * Shows statistics about the log database, edits the automatic cleanup settings and starts a
 * manual cleanup, all through the shared service client. The constructor builds the controls and
 * leaves them disabled. PopulateReadOnly fills the info boxes, and Populate loads the saved
 * settings and the last run; both end by calling Enabling. Edits to the checkbox or the month
 * count run DirtyCheck, and Persist writes the settings back only while the page is dirty. The
 * field m_LogCount links fetching and enabling: a negative value hides the info panel and locks
 * every control.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public class SPLogDBCleanup : SetupPanelBase
    {
        private IContainer components;
        protected System.Windows.Forms.GroupBox gb_LogDBCleanup;
        protected Label l_OldestRecord;
        protected TextBox tb_RecordCount;
        protected Label l_RecordCount;
        protected TextBox tb_LogDBSize;
        protected Label l_LogDBSize;
        protected Label l_Header;
        private GroupBox gb_LogDBInfo;
        protected TextBox tb_OldestRecord;
        private PictureBox pb_Icon;
        protected Label l_CachedPeriode;
        private CheckBox cb_AutomaticCleanup;
        private Button b_ExecuteCleanup;
        protected Label l_LogDBSizeUnit;
        protected Label l_CachedPeriodeDescription;
        private NumericUpDown nud_CachedPeriode;
        private Panel p_LogDBInfo;
        private Label l_LogDBDefect;
        /// <summary>
        /// Written straight from the service's out parameter in PopulateReadOnly. Enabling_exe
        /// reads a negative value as "database info unavailable". The starting 0 keeps the info
        /// panel visible until the first fetch.
        /// </summary>
        private long m_LogCount = 0;
        private Button b_InfoUpdate;
        protected Label l_Notice;
        private PictureBox pb_Notice;
        protected Label l_LastCleanup;
        protected TextBox tb_LastCleanup;
        private GroupBox gb_Settings;
        protected Label l_SettingsHeader;
        protected Label l_InfoTrailer;
        /// <summary>
        /// Loaded settings record, reused by Persist: BoolValue is the automatic flag and
        /// NumberValue the months to keep. Populate replaces it, and Persist overwrites its fields
        /// before sending the same instance back.
        /// </summary>
        private DomGeneralElement m_Setup = new DomGeneralElement();
        /// <summary>
        /// Record of the last cleanup run: DateTimeValue is when it ran, NumberValue how many logs
        /// it removed.
        /// </summary>
        private DomGeneralElement m_Executed = new DomGeneralElement();
        protected TextBox tb_LogsAffected;
        protected Label l_LogsAffected;
        private Label l_NoticeHeader;
        protected Label L_ExecuteCleanup;
        protected Label L_ExecuteCleanup_Header;
       
        public SPLogDBCleanup(UIBase host)
            : base(host, UniLockObjectType.SetupPageLogDBCleanup)
        {
            InitializeComponent();
            // The checkbox gets its Click handler in InitializeComponent. This handler makes
            // typing in the month box also rerun the dirty check and enabling.
            nud_CachedPeriode.TextChanged += UiOnSettingsChanged;
            // Controls stay disabled until data has been loaded.
            Enabling_exe(false);
        }

        public override void Enabling(bool enable = true)
        {
            Enabling_exe(enable);
        }

        public override UniLockDBResult PopulateReadOnly()
        {
            var dbRes = UniLockDBResult.None;

            try
            {
                SafeInvoker.Call(() =>
                {
                    string db = null;
                    double autoShrink = 0;
                    double dbSize = 0;
                    var prefix = new PrefixValue("Byte");
                    // Returns the database name, the size limit, the current size, the log count
                    // and the oldest record time in one call. m_LogCount is overwritten even when
                    // the result is not OK, so a failed fetch can still switch the page into its
                    // defect state.
                    dbRes = ULServiceClient.UniqueInstance.Data.GetLogDBInfo(out db, out autoShrink, out dbSize, out m_LogCount, out var oldestRecord);
                    if (dbRes == UniLockDBResult.OK)
                    {
                        // Splits the size into a number with two decimals and a unit, which go
                        // into two separate controls.
                        prefix.GetPrefixedValue(dbSize, 2, out var s, out var u);
                        tb_LogDBSize.Text = s;
                        l_LogDBSizeUnit.Text = u;
                        l_InfoTrailer.Text = $@"Vær opmærksom på at {db} ikke tillader databaser over {prefix.GetPrefixedValue(autoShrink)}.";
                        // A new CultureInfo gives a writable NumberFormat; the current culture's
                        // own format may be read-only. With zero decimals, "{0:N}" adds only group
                        // separators, so 1234567 in a Danish culture becomes "1.234.567".
                        var nfi = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;
                        nfi.NumberDecimalDigits = 0;
                        tb_RecordCount.Text = string.Format(nfi, "{0:N}", m_LogCount);
                        tb_OldestRecord.Text = FormatUtils.FormatTime_YMD_HMS(oldestRecord);
                    }
                    // Check if the Database is busy
                    else if (dbRes == UniLockDBResult.None && dbSize < 0)
                    {
                        UserMessage = new Message("Logdatabase oprydning\u000BLogdatabase info kan ikke opdateres da logdatabase oprydning er startet.", null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    }
                }, this);
                // Runs after both success and failure; Enabling_exe then uses m_LogCount to decide
                // whether anything is enabled.
                Enabling(true);
            }
            catch
            {
                dbRes = UniLockDBResult.Error;
            }
            return dbRes;
        }


        public override UniLockDBResult Populate()
        {
            UniLockDBResult dbRes;

            try
            {
                dbRes = ULServiceClient.UniqueInstance.Data.LoadLogDBCleanupSetup(out m_Setup, out m_Executed);
                if (dbRes.IsOk)
                {
                    // While IsPopulating is set, DirtyCheck does nothing, so filling the controls
                    // does not mark the page dirty. The flag is cleared first and the check then
                    // runs once on the loaded values.
                    IsPopulating = true;
                    ControlUtils.Populate(cb_AutomaticCleanup, m_Setup.BoolValue);
                    ControlUtils.Populate(nud_CachedPeriode, m_Setup.NumberValue);
                    // A date at or below the database minimum means no cleanup has been recorded,
                    // so both boxes show "-".
                    if (m_Executed.DateTimeValue > DatetimeExtensions.MinValueDB)
                    {
                        tb_LastCleanup.Text = FormatUtils.FormatTime_YMD_HM(m_Executed.DateTimeValue);
                        var nfi = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;
                        nfi.NumberDecimalDigits = 0;
                        tb_LogsAffected.Text = string.Format(nfi, "{0:N}", m_Executed.NumberValue);
                    }
                    else
                    {
                        tb_LastCleanup.Text = @"-";
                        tb_LogsAffected.Text = @"-";
                    }

                    IsPopulating = false;
                    DirtyCheck();
                    Enabling();
                }
            }
            catch
            {
                dbRes = UniLockDBResult.Error;
            }
            return dbRes;
        }


        public override UniLockDBResult Persist()
        {
            var dbRes = UniLockDBResult.None;
            try
            {
                // Without changes nothing is sent and the result stays None.
                if (IsDirty)
                {
                    m_Setup.ElementType = GeneralElementType.Timeout;
                    m_Setup.DateTimeValue = DateTime.Now;
                    m_Setup.BoolValue = cb_AutomaticCleanup.Checked;
                    // The designer limits the spinner to 1–120 whole months, so the cast loses
                    // nothing.
                    m_Setup.NumberValue = (int)nud_CachedPeriode.Value;

                    dbRes = ULServiceClient.UniqueInstance.Data.SaveLogDBCleanupSetup(m_Setup, SessionInfo, true, true);
                }
            }
            catch
            {
                dbRes = UniLockDBResult.Error;
            }

            return dbRes;
        }

        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            // General object change event from server
            if (objectType == UniLockObjectType.ULSQLDatabase)
            {
                // Database change events always refresh the statistics. Settings are reloaded only
                // when there are no unsaved edits, which keeps user changes from being
                // overwritten.
                PopulateReadOnly();

                if (!IsDirty)
                    Populate();
            }
        }


        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Reset first, then OR in each control's state, so one changed control is enough
                // to make the page dirty.
                IsDirty = false;
                IsDirty |= cb_AutomaticCleanup.IsDirty();
                IsDirty |= nud_CachedPeriode.IsDirty();
                base.DirtyCheck();
            }
        }

        private void UiOnSettingsChanged(object sender, EventArgs e)
        {
            DirtyCheck();
            Enabling();
        }

        private void UiDoUpdate(object sender, EventArgs e)
        {
            WaitModalDialog clientwait = null;

            var previousEnabledState = false;

            try
            {
                // Disables the clicked control for the duration and keeps its earlier state so the
                // finally block can restore it.
                previousEnabledState = ControlEnabling(sender, false);

                clientwait = WaitModalDialog.ShowMarqueeScreenCentered(Host.Text, "Indlæser data...");

                PopulateReadOnly();
            }
            finally
            {
                ControlEnabling(sender, previousEnabledState);

                clientwait?.Close();

                // Shows any message PopulateReadOnly stored, for example the
                // cleanup-already-running notice.
                ShowUserMessage();
            }
        }

        private void UiDoLogCleanup(object sender, EventArgs e)
        {

            var previousEnabledState = false;
            WaitModalDialog clientWait = null;
            try
            {
                previousEnabledState = ControlEnabling(sender, false);
                // A manual cleanup is refused while settings are unsaved, so the server never runs
                // with settings that differ from what the page shows.
                if (IsDirty)
                {
                    UMessageBox.Show(UnilockResources.General_SaveChangesFirst, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                   
                }
                else
                {
                    clientWait = WaitModalDialog.ShowMarqueeScreenCentered("Log-database oprydning","Oprydning starter...");
                    // Requests the cleanup as a timed task with the Light shrink mode.
                    var cleanupLogInvoke = new CleanupLogInvokeSetup(SessionInfo, DatabaseShrinkMode.Light);
                    // The as cast yields null for any other result type; null then falls through
                    // to the error message.
                    var res = ULServiceClient.UniqueInstance.Data.InvokeTimedTask(cleanupLogInvoke) as CleanupLogInvokeResult;
                    clientWait.Close();
                    // Result true shows how many logs will be removed. Result false with
                    // LogsAffected -1 means a cleanup is already running. Anything else is
                    // reported as an error.
                    if (res != null && res.Result)
                    {
                        var nfi = new CultureInfo(CultureInfo.CurrentCulture.Name).NumberFormat;
                        nfi.NumberDecimalDigits = 0;
                        UMessageBox.Show($@"{string.Format(nfi, "Log-database oprydning\u000BOprydning startet,\t{0:N}\tlogninger slettes.", res.LogsAffected)}", "",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (res != null && res.LogsAffected  == -1)
                    {
                        UMessageBox.Show("Log-database oprydning\u000BOprydning er allerede startet.", "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        UMessageBox.Show("Log-database oprydning\u000BDer opstod en fejl, oprydning ikke gennemført.", "",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
                // The success path closes the wait dialog itself; an exception thrown before that
                // point would otherwise leave it open.
                clientWait?.Close();
                UMessageBox.Show("Log-database oprydning\u000BDer opstod en fejl, oprydning ikke gennemført.", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                ControlEnabling(sender, previousEnabledState);
            }
        }

        private void Enabling_exe(bool enable = true)
        {
            try
            {
                SafeInvoker.Call(() =>
                {
                    // Check if database size could not be retrieved.
                    if (m_LogCount >= 0)
                    {
                        p_LogDBInfo.Visible = true;
                        l_LogDBDefect.Visible = false;
                    }
                    else
                    {
                        p_LogDBInfo.Visible = false;
                        l_LogDBDefect.Visible = true;
                        enable = false;
                    }

                    b_InfoUpdate.Enabled = enable;

                    cb_AutomaticCleanup.Enabled = enable;
                    nud_CachedPeriode.Enabled = enable;
                    b_ExecuteCleanup.Enabled = enable;
                }, this);
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Releases the designer's component container, then lets the base class dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the month spinner runs from 1 to 120 with default 1. It wires the
        /// checkbox Click and both button handlers. l_InfoTrailer's default text is replaced by
        /// PopulateReadOnly once a fetch succeeds.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SPLogDBCleanup));
            this.gb_LogDBCleanup = new System.Windows.Forms.GroupBox();
            this.gb_Settings = new System.Windows.Forms.GroupBox();
            this.L_ExecuteCleanup = new System.Windows.Forms.Label();
            this.L_ExecuteCleanup_Header = new System.Windows.Forms.Label();
            this.l_NoticeHeader = new System.Windows.Forms.Label();
            this.tb_LogsAffected = new System.Windows.Forms.TextBox();
            this.l_LogsAffected = new System.Windows.Forms.Label();
            this.l_SettingsHeader = new System.Windows.Forms.Label();
            this.cb_AutomaticCleanup = new System.Windows.Forms.CheckBox();
            this.l_CachedPeriode = new System.Windows.Forms.Label();
            this.nud_CachedPeriode = new System.Windows.Forms.NumericUpDown();
            this.pb_Notice = new System.Windows.Forms.PictureBox();
            this.l_Notice = new System.Windows.Forms.Label();
            this.l_CachedPeriodeDescription = new System.Windows.Forms.Label();
            this.b_ExecuteCleanup = new System.Windows.Forms.Button();
            this.tb_LastCleanup = new System.Windows.Forms.TextBox();
            this.l_LastCleanup = new System.Windows.Forms.Label();
            this.gb_LogDBInfo = new System.Windows.Forms.GroupBox();
            this.p_LogDBInfo = new System.Windows.Forms.Panel();
            this.l_InfoTrailer = new System.Windows.Forms.Label();
            this.b_InfoUpdate = new System.Windows.Forms.Button();
            this.l_LogDBSizeUnit = new System.Windows.Forms.Label();
            this.l_LogDBSize = new System.Windows.Forms.Label();
            this.l_OldestRecord = new System.Windows.Forms.Label();
            this.tb_OldestRecord = new System.Windows.Forms.TextBox();
            this.tb_RecordCount = new System.Windows.Forms.TextBox();
            this.tb_LogDBSize = new System.Windows.Forms.TextBox();
            this.l_RecordCount = new System.Windows.Forms.Label();
            this.l_LogDBDefect = new System.Windows.Forms.Label();
            this.pb_Icon = new System.Windows.Forms.PictureBox();
            this.l_Header = new System.Windows.Forms.Label();
            this.gb_LogDBCleanup.SuspendLayout();
            this.gb_Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_CachedPeriode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Notice)).BeginInit();
            this.gb_LogDBInfo.SuspendLayout();
            this.p_LogDBInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_LogDBCleanup
            // 
            this.gb_LogDBCleanup.Controls.Add(this.gb_Settings);
            this.gb_LogDBCleanup.Controls.Add(this.gb_LogDBInfo);
            this.gb_LogDBCleanup.Controls.Add(this.pb_Icon);
            this.gb_LogDBCleanup.Controls.Add(this.l_Header);
            this.gb_LogDBCleanup.Location = new System.Drawing.Point(17, 35);
            this.gb_LogDBCleanup.Name = "gb_LogDBCleanup";
            this.gb_LogDBCleanup.Size = new System.Drawing.Size(550, 672);
            this.gb_LogDBCleanup.TabIndex = 0;
            this.gb_LogDBCleanup.TabStop = false;
            this.gb_LogDBCleanup.Text = "Logdatabase oprydning";
            // 
            // gb_Settings
            // 
            this.gb_Settings.Controls.Add(this.L_ExecuteCleanup);
            this.gb_Settings.Controls.Add(this.L_ExecuteCleanup_Header);
            this.gb_Settings.Controls.Add(this.l_NoticeHeader);
            this.gb_Settings.Controls.Add(this.tb_LogsAffected);
            this.gb_Settings.Controls.Add(this.l_LogsAffected);
            this.gb_Settings.Controls.Add(this.l_SettingsHeader);
            this.gb_Settings.Controls.Add(this.cb_AutomaticCleanup);
            this.gb_Settings.Controls.Add(this.l_CachedPeriode);
            this.gb_Settings.Controls.Add(this.nud_CachedPeriode);
            this.gb_Settings.Controls.Add(this.pb_Notice);
            this.gb_Settings.Controls.Add(this.l_Notice);
            this.gb_Settings.Controls.Add(this.l_CachedPeriodeDescription);
            this.gb_Settings.Controls.Add(this.b_ExecuteCleanup);
            this.gb_Settings.Controls.Add(this.tb_LastCleanup);
            this.gb_Settings.Controls.Add(this.l_LastCleanup);
            this.gb_Settings.Location = new System.Drawing.Point(10, 265);
            this.gb_Settings.Name = "gb_Settings";
            this.gb_Settings.Size = new System.Drawing.Size(534, 399);
            this.gb_Settings.TabIndex = 2;
            this.gb_Settings.TabStop = false;
            this.gb_Settings.Text = "Indstillinger for oprydning";
            // 
            // L_ExecuteCleanup
            // 
            this.L_ExecuteCleanup.AutoSize = true;
            this.L_ExecuteCleanup.Location = new System.Drawing.Point(10, 192);
            this.L_ExecuteCleanup.Name = "L_ExecuteCleanup";
            this.L_ExecuteCleanup.Size = new System.Drawing.Size(125, 13);
            this.L_ExecuteCleanup.TabIndex = 6;
            this.L_ExecuteCleanup.Text = "Oprydning og minimering:";
            // 
            // L_ExecuteCleanup_Header
            // 
            this.L_ExecuteCleanup_Header.AutoSize = true;
            this.L_ExecuteCleanup_Header.Location = new System.Drawing.Point(10, 163);
            this.L_ExecuteCleanup_Header.Name = "L_ExecuteCleanup_Header";
            this.L_ExecuteCleanup_Header.Size = new System.Drawing.Size(437, 13);
            this.L_ExecuteCleanup_Header.TabIndex = 5;
            this.L_ExecuteCleanup_Header.Text = "Log-databasens størrelse kan minimeres ved at fjerne den plads, der frigøres ved " +
    "oprydning.\r\n";
            // 
            // l_NoticeHeader
            // 
            this.l_NoticeHeader.AutoSize = true;
            this.l_NoticeHeader.Location = new System.Drawing.Point(35, 308);
            this.l_NoticeHeader.Name = "l_NoticeHeader";
            this.l_NoticeHeader.Size = new System.Drawing.Size(50, 13);
            this.l_NoticeHeader.TabIndex = 12;
            this.l_NoticeHeader.Text = "Bemærk:";
            // 
            // tb_LogsAffected
            // 
            this.tb_LogsAffected.Location = new System.Drawing.Point(133, 260);
            this.tb_LogsAffected.MaxLength = 25;
            this.tb_LogsAffected.Name = "tb_LogsAffected";
            this.tb_LogsAffected.ReadOnly = true;
            this.tb_LogsAffected.Size = new System.Drawing.Size(124, 20);
            this.tb_LogsAffected.TabIndex = 11;
            this.tb_LogsAffected.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_LogsAffected
            // 
            this.l_LogsAffected.AutoSize = true;
            this.l_LogsAffected.Location = new System.Drawing.Point(10, 263);
            this.l_LogsAffected.Name = "l_LogsAffected";
            this.l_LogsAffected.Size = new System.Drawing.Size(111, 13);
            this.l_LogsAffected.TabIndex = 10;
            this.l_LogsAffected.Text = "Antal logninger slettet:";
            // 
            // l_SettingsHeader
            // 
            this.l_SettingsHeader.AutoSize = true;
            this.l_SettingsHeader.BackColor = System.Drawing.Color.Transparent;
            this.l_SettingsHeader.Location = new System.Drawing.Point(10, 24);
            this.l_SettingsHeader.Name = "l_SettingsHeader";
            this.l_SettingsHeader.Size = new System.Drawing.Size(485, 52);
            this.l_SettingsHeader.TabIndex = 0;
            this.l_SettingsHeader.Text = resources.GetString("l_SettingsHeader.Text");
            // 
            // cb_AutomaticCleanup
            // 
            this.cb_AutomaticCleanup.AutoSize = true;
            this.cb_AutomaticCleanup.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_AutomaticCleanup.Location = new System.Drawing.Point(10, 92);
            this.cb_AutomaticCleanup.Name = "cb_AutomaticCleanup";
            this.cb_AutomaticCleanup.Size = new System.Drawing.Size(130, 17);
            this.cb_AutomaticCleanup.TabIndex = 1;
            this.cb_AutomaticCleanup.Text = "Automatisk oprydning:";
            this.cb_AutomaticCleanup.UseVisualStyleBackColor = true;
            this.cb_AutomaticCleanup.Click += new System.EventHandler(this.UiOnSettingsChanged);
            // 
            // l_CachedPeriode
            // 
            this.l_CachedPeriode.AutoSize = true;
            this.l_CachedPeriode.Location = new System.Drawing.Point(10, 118);
            this.l_CachedPeriode.Name = "l_CachedPeriode";
            this.l_CachedPeriode.Size = new System.Drawing.Size(188, 13);
            this.l_CachedPeriode.TabIndex = 2;
            this.l_CachedPeriode.Text = "Antal måneder logninger skal gemmes:";
            // 
            // nud_CachedPeriode
            // 
            this.nud_CachedPeriode.Location = new System.Drawing.Point(201, 116);
            this.nud_CachedPeriode.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nud_CachedPeriode.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_CachedPeriode.MinimumSize = new System.Drawing.Size(30, 0);
            this.nud_CachedPeriode.Name = "nud_CachedPeriode";
            this.nud_CachedPeriode.Size = new System.Drawing.Size(56, 20);
            this.nud_CachedPeriode.TabIndex = 3;
            this.nud_CachedPeriode.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_CachedPeriode.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pb_Notice
            // 
            this.pb_Notice.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Info_Round_Blue_16_n_p_16x16;
            this.pb_Notice.Location = new System.Drawing.Point(10, 306);
            this.pb_Notice.Name = "pb_Notice";
            this.pb_Notice.Size = new System.Drawing.Size(16, 16);
            this.pb_Notice.TabIndex = 31;
            this.pb_Notice.TabStop = false;
            // 
            // l_Notice
            // 
            this.l_Notice.AutoSize = true;
            this.l_Notice.Location = new System.Drawing.Point(10, 334);
            this.l_Notice.Name = "l_Notice";
            this.l_Notice.Size = new System.Drawing.Size(506, 52);
            this.l_Notice.TabIndex = 13;
            this.l_Notice.Text = resources.GetString("l_Notice.Text");
            // 
            // l_CachedPeriodeDescription
            // 
            this.l_CachedPeriodeDescription.AutoSize = true;
            this.l_CachedPeriodeDescription.Location = new System.Drawing.Point(263, 118);
            this.l_CachedPeriodeDescription.Name = "l_CachedPeriodeDescription";
            this.l_CachedPeriodeDescription.Size = new System.Drawing.Size(95, 13);
            this.l_CachedPeriodeDescription.TabIndex = 4;
            this.l_CachedPeriodeDescription.Text = "Minimum 1 måned.";
            // 
            // b_ExecuteCleanup
            // 
            this.b_ExecuteCleanup.Location = new System.Drawing.Point(141, 187);
            this.b_ExecuteCleanup.Name = "b_ExecuteCleanup";
            this.b_ExecuteCleanup.Size = new System.Drawing.Size(57, 23);
            this.b_ExecuteCleanup.TabIndex = 7;
            this.b_ExecuteCleanup.Text = "Udfør";
            this.b_ExecuteCleanup.UseVisualStyleBackColor = true;
            this.b_ExecuteCleanup.Click += new System.EventHandler(this.UiDoLogCleanup);
            // 
            // tb_LastCleanup
            // 
            this.tb_LastCleanup.Location = new System.Drawing.Point(133, 234);
            this.tb_LastCleanup.MaxLength = 25;
            this.tb_LastCleanup.Name = "tb_LastCleanup";
            this.tb_LastCleanup.ReadOnly = true;
            this.tb_LastCleanup.Size = new System.Drawing.Size(124, 20);
            this.tb_LastCleanup.TabIndex = 9;
            this.tb_LastCleanup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_LastCleanup
            // 
            this.l_LastCleanup.AutoSize = true;
            this.l_LastCleanup.Location = new System.Drawing.Point(10, 237);
            this.l_LastCleanup.Name = "l_LastCleanup";
            this.l_LastCleanup.Size = new System.Drawing.Size(98, 13);
            this.l_LastCleanup.TabIndex = 8;
            this.l_LastCleanup.Text = "Seneste oprydning:";
            // 
            // gb_LogDBInfo
            // 
            this.gb_LogDBInfo.Controls.Add(this.p_LogDBInfo);
            this.gb_LogDBInfo.Controls.Add(this.l_LogDBDefect);
            this.gb_LogDBInfo.Location = new System.Drawing.Point(10, 77);
            this.gb_LogDBInfo.Name = "gb_LogDBInfo";
            this.gb_LogDBInfo.Size = new System.Drawing.Size(534, 175);
            this.gb_LogDBInfo.TabIndex = 1;
            this.gb_LogDBInfo.TabStop = false;
            this.gb_LogDBInfo.Text = "Log-database info";
            // 
            // p_LogDBInfo
            // 
            this.p_LogDBInfo.Controls.Add(this.l_InfoTrailer);
            this.p_LogDBInfo.Controls.Add(this.b_InfoUpdate);
            this.p_LogDBInfo.Controls.Add(this.l_LogDBSizeUnit);
            this.p_LogDBInfo.Controls.Add(this.l_LogDBSize);
            this.p_LogDBInfo.Controls.Add(this.l_OldestRecord);
            this.p_LogDBInfo.Controls.Add(this.tb_OldestRecord);
            this.p_LogDBInfo.Controls.Add(this.tb_RecordCount);
            this.p_LogDBInfo.Controls.Add(this.tb_LogDBSize);
            this.p_LogDBInfo.Controls.Add(this.l_RecordCount);
            this.p_LogDBInfo.Location = new System.Drawing.Point(6, 19);
            this.p_LogDBInfo.Name = "p_LogDBInfo";
            this.p_LogDBInfo.Size = new System.Drawing.Size(522, 150);
            this.p_LogDBInfo.TabIndex = 0;
            // 
            // l_InfoTrailer
            // 
            this.l_InfoTrailer.BackColor = System.Drawing.Color.Transparent;
            this.l_InfoTrailer.Location = new System.Drawing.Point(1, 116);
            this.l_InfoTrailer.Name = "l_InfoTrailer";
            this.l_InfoTrailer.Size = new System.Drawing.Size(494, 27);
            this.l_InfoTrailer.TabIndex = 9;
            this.l_InfoTrailer.Text = "Vær opmærksom på, at Microsoft SQL Server 2005 Express Edition \r\nikke tillader d" +
    "atabaser over 4 Gbyte.";
            // 
            // b_InfoUpdate
            // 
            this.b_InfoUpdate.Location = new System.Drawing.Point(195, 88);
            this.b_InfoUpdate.Name = "b_InfoUpdate";
            this.b_InfoUpdate.Size = new System.Drawing.Size(56, 23);
            this.b_InfoUpdate.TabIndex = 8;
            this.b_InfoUpdate.Text = "Opdater";
            this.b_InfoUpdate.UseVisualStyleBackColor = true;
            this.b_InfoUpdate.Click += new System.EventHandler(this.UiDoUpdate);
            // 
            // l_LogDBSizeUnit
            // 
            this.l_LogDBSizeUnit.AutoSize = true;
            this.l_LogDBSizeUnit.Location = new System.Drawing.Point(257, 11);
            this.l_LogDBSizeUnit.Name = "l_LogDBSizeUnit";
            this.l_LogDBSizeUnit.Size = new System.Drawing.Size(36, 13);
            this.l_LogDBSizeUnit.TabIndex = 2;
            this.l_LogDBSizeUnit.Text = "Mbyte";
            // 
            // l_LogDBSize
            // 
            this.l_LogDBSize.AutoSize = true;
            this.l_LogDBSize.Location = new System.Drawing.Point(1, 11);
            this.l_LogDBSize.Name = "l_LogDBSize";
            this.l_LogDBSize.Size = new System.Drawing.Size(98, 13);
            this.l_LogDBSize.TabIndex = 0;
            this.l_LogDBSize.Text = "Database størrelse:";
            // 
            // l_OldestRecord
            // 
            this.l_OldestRecord.AutoSize = true;
            this.l_OldestRecord.Location = new System.Drawing.Point(1, 61);
            this.l_OldestRecord.Name = "l_OldestRecord";
            this.l_OldestRecord.Size = new System.Drawing.Size(120, 13);
            this.l_OldestRecord.TabIndex = 6;
            this.l_OldestRecord.Text = "Dato for ældste logning:";
            // 
            // tb_OldestRecord
            // 
            this.tb_OldestRecord.Location = new System.Drawing.Point(127, 58);
            this.tb_OldestRecord.MaxLength = 25;
            this.tb_OldestRecord.Name = "tb_OldestRecord";
            this.tb_OldestRecord.ReadOnly = true;
            this.tb_OldestRecord.Size = new System.Drawing.Size(124, 20);
            this.tb_OldestRecord.TabIndex = 7;
            this.tb_OldestRecord.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_RecordCount
            // 
            this.tb_RecordCount.Location = new System.Drawing.Point(127, 32);
            this.tb_RecordCount.MaxLength = 25;
            this.tb_RecordCount.Name = "tb_RecordCount";
            this.tb_RecordCount.ReadOnly = true;
            this.tb_RecordCount.Size = new System.Drawing.Size(124, 20);
            this.tb_RecordCount.TabIndex = 4;
            this.tb_RecordCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_LogDBSize
            // 
            this.tb_LogDBSize.Location = new System.Drawing.Point(127, 8);
            this.tb_LogDBSize.MaxLength = 25;
            this.tb_LogDBSize.Name = "tb_LogDBSize";
            this.tb_LogDBSize.ReadOnly = true;
            this.tb_LogDBSize.Size = new System.Drawing.Size(124, 20);
            this.tb_LogDBSize.TabIndex = 1;
            this.tb_LogDBSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // l_RecordCount
            // 
            this.l_RecordCount.AutoSize = true;
            this.l_RecordCount.Location = new System.Drawing.Point(1, 35);
            this.l_RecordCount.Name = "l_RecordCount";
            this.l_RecordCount.Size = new System.Drawing.Size(80, 13);
            this.l_RecordCount.TabIndex = 3;
            this.l_RecordCount.Text = "Antal logninger:";
            // 
            // l_LogDBDefect
            // 
            this.l_LogDBDefect.AutoSize = true;
            this.l_LogDBDefect.ForeColor = System.Drawing.Color.Red;
            this.l_LogDBDefect.Location = new System.Drawing.Point(7, 30);
            this.l_LogDBDefect.Name = "l_LogDBDefect";
            this.l_LogDBDefect.Size = new System.Drawing.Size(374, 39);
            this.l_LogDBDefect.TabIndex = 3;
            this.l_LogDBDefect.Text = resources.GetString("l_LogDBDefect.Text");
            // 
            // pb_Icon
            // 
            this.pb_Icon.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.Delete_Database_Record_32_n_p;
            this.pb_Icon.Location = new System.Drawing.Point(10, 25);
            this.pb_Icon.Name = "pb_Icon";
            this.pb_Icon.Size = new System.Drawing.Size(32, 32);
            this.pb_Icon.TabIndex = 30;
            this.pb_Icon.TabStop = false;
            // 
            // l_Header
            // 
            this.l_Header.BackColor = System.Drawing.Color.Transparent;
            this.l_Header.Location = new System.Drawing.Point(60, 33);
            this.l_Header.Name = "l_Header";
            this.l_Header.Size = new System.Drawing.Size(381, 24);
            this.l_Header.TabIndex = 0;
            this.l_Header.Text = "Denne funktion benyttes til at begrænse størrelsen af log-databasen.";
            // 
            // SPLogDBCleanup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_LogDBCleanup);
            this.Name = "SPLogDBCleanup";
            this.Size = new System.Drawing.Size(583, 719);
            this.gb_LogDBCleanup.ResumeLayout(false);
            this.gb_Settings.ResumeLayout(false);
            this.gb_Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_CachedPeriode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Notice)).EndInit();
            this.gb_LogDBInfo.ResumeLayout(false);
            this.gb_LogDBInfo.PerformLayout();
            this.p_LogDBInfo.ResumeLayout(false);
            this.p_LogDBInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Icon)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
