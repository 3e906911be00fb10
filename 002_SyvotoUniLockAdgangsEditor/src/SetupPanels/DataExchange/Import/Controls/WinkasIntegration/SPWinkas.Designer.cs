using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class SPWinkas : ChildSetupPanel, ISetupPanelUserControl, IJumpToObject, IViewClear, IViewClosing, ISetupPanelPopulateReadOnly, ISetupPanelControlsEnabling, ISetupPanelDirty, IViewDirty, ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox gbUnits;
        private TableLayoutPanel tableLayoutPanel5;
        private DataRow dataRowTemplate3;
        private GroupByRow groupByRow3;
        private ColumnManagerRow columnManagerRow3;
        private DataRow dataRowTemplate4;
        private GroupByRow groupByRow4;
        private ColumnManagerRow columnManagerRow4;
        private Label label7;
        private UObjectSelector osBookingPersonGroups;
        private GroupBox gbConnection;
        private TableLayoutPanel tableLayoutPanel4;
        private TextBox tbUsername;
        private Label label8;
        private UObjectSelector osBookingSharedExceptionPeriods;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblValidate;
        private StatusIndicator siValidate;
        private Button btnValidate;
        private Label label1;
        private Label label11;
        private Label label9;
        private UlPasswordTextBox ptbPassword;
        private Label label10;
        private TextBox tbLicenseNumber;
        private GroupBox gbBookingsSubObjects;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label12;
        private TableLayoutPanel tableLayoutPanel10;
        private Label label13;
        private ULTextBox ultbBookingHighlightedResource;
        private Label label6;
        private UExternalResourceSelector ersBookingResources;

        public SPWinkas()
        {
            InitializeComponent();

            View = new WinkasView
            {
                UsernameTextBox = tbUsername,
                PasswordTextBox = ptbPassword,
                LicenseNumberTextBox = tbLicenseNumber,

                ValidateConnectionButton = btnValidate,
                ValidateConnectionStatusIndicator = siValidate,
                ValidateConnectionLabel = lblValidate,

                BookingResourcesSelector = ersBookingResources,
                BookingHighlightedResourceUlTextBox = ultbBookingHighlightedResource,

                BookingPersonGroupsSelector = osBookingPersonGroups,
                BookingSharedExceptionPeriodsSelector = osBookingSharedExceptionPeriods
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWinkasView View { get; private set; }

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            ((ISPExchangeViewPopulate<ExchangeDriverSetup>)View)?.Populate(driverSetup);
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            if (View == null)
                return UniLockDBResult.Error;
            return ((ISPExchangeViewPopulate<ExchangeDriverSetup>)View).Persist(driverSetup);
        }

        public void ControlsEnabling(bool enabled)
        {
            if (View != null)
                ((ISPExchangeViewEnabling)View).Enabled = enabled;
        }

        public void Clear()
        {
            ((IViewClear)View)?.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SPWinkas));
            tableLayoutPanel1 = new TableLayoutPanel();
            gbUnits = new GroupBox();
            tableLayoutPanel5 = new TableLayoutPanel();
            ersBookingResources = new UExternalResourceSelector();
            label12 = new Label();
            label6 = new Label();
            gbConnection = new GroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            lblValidate = new Label();
            siValidate = new StatusIndicator();
            btnValidate = new Button();
            tbUsername = new TextBox();
            label1 = new Label();
            label11 = new Label();
            label9 = new Label();
            ptbPassword = new UlPasswordTextBox();
            label10 = new Label();
            tbLicenseNumber = new TextBox();
            gbBookingsSubObjects = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            label8 = new Label();
            osBookingSharedExceptionPeriods = new UObjectSelector();
            label7 = new Label();
            osBookingPersonGroups = new UObjectSelector();
            tableLayoutPanel10 = new TableLayoutPanel();
            label13 = new Label();
            ultbBookingHighlightedResource = new ULTextBox();
            dataRowTemplate3 = new DataRow();
            groupByRow3 = new GroupByRow();
            columnManagerRow3 = new ColumnManagerRow();
            dataRowTemplate4 = new DataRow();
            groupByRow4 = new GroupByRow();
            columnManagerRow4 = new ColumnManagerRow();
            tableLayoutPanel1.SuspendLayout();
            gbUnits.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            gbConnection.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            gbBookingsSubObjects.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow4).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(gbUnits, 0, 1);
            tableLayoutPanel1.Controls.Add(gbConnection, 0, 0);
            tableLayoutPanel1.Controls.Add(gbBookingsSubObjects, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(530, 1201);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // gbUnits
            // 
            gbUnits.AutoSize = true;
            gbUnits.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbUnits.Controls.Add(tableLayoutPanel5);
            gbUnits.Dock = DockStyle.Fill;
            gbUnits.Location = new Point(0, 264);
            gbUnits.Margin = new Padding(0, 0, 0, 14);
            gbUnits.Name = "gbUnits";
            gbUnits.Padding = new Padding(8, 12, 8, 12);
            gbUnits.Size = new Size(530, 311);
            gbUnits.TabIndex = 1;
            gbUnits.TabStop = false;
            gbUnits.Text = "Ressourcer";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.ColumnCount = 1;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel5.Controls.Add(ersBookingResources, 0, 1);
            tableLayoutPanel5.Controls.Add(label12, 0, 2);
            tableLayoutPanel5.Controls.Add(label6, 0, 0);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(8, 25);
            tableLayoutPanel5.Margin = new Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 3;
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel5.Size = new Size(514, 274);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // ersBookingResources
            // 
            ersBookingResources.AutoSize = true;
            ersBookingResources.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ersBookingResources.Dock = DockStyle.Fill;
            ersBookingResources.Location = new Point(0, 23);
            ersBookingResources.Margin = new Padding(0);
            ersBookingResources.Name = "ersBookingResources";
            ersBookingResources.Size = new Size(514, 210);
            ersBookingResources.TabIndex = 0;
            // 
            // label12
            // 
            label12.Anchor = AnchorStyles.Left;
            label12.AutoSize = true;
            label12.Location = new Point(0, 248);
            label12.Margin = new Padding(0, 15, 0, 0);
            label12.Name = "label12";
            label12.Size = new Size(449, 26);
            label12.TabIndex = 1;
            label12.Text = "[Ressourcers] bookingers ansvarshavende oprettes automatisk i UniLock og tildeles de valgte\r\npersongruppers adgangsrettigheder.";
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new Point(0, 0);
            label6.Margin = new Padding(0, 0, 0, 10);
            label6.Name = "label6";
            label6.Size = new Size(396, 13);
            label6.TabIndex = 1;
            label6.Text = "Vælg herunder de WinKAS [Ressourcer], hvis bookinger skal anvendes i UniLock.";
            // 
            // gbConnection
            // 
            gbConnection.AutoSize = true;
            gbConnection.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbConnection.Controls.Add(tableLayoutPanel4);
            gbConnection.Dock = DockStyle.Fill;
            gbConnection.Location = new Point(0, 0);
            gbConnection.Margin = new Padding(0, 0, 0, 14);
            gbConnection.Name = "gbConnection";
            gbConnection.Padding = new Padding(8, 12, 8, 12);
            gbConnection.Size = new Size(530, 250);
            gbConnection.TabIndex = 0;
            gbConnection.TabStop = false;
            gbConnection.Text = "Forbindelse";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(tableLayoutPanel2, 1, 5);
            tableLayoutPanel4.Controls.Add(tbUsername, 1, 2);
            tableLayoutPanel4.Controls.Add(label1, 0, 1);
            tableLayoutPanel4.Controls.Add(label11, 0, 2);
            tableLayoutPanel4.Controls.Add(label9, 0, 3);
            tableLayoutPanel4.Controls.Add(ptbPassword, 1, 3);
            tableLayoutPanel4.Controls.Add(label10, 0, 4);
            tableLayoutPanel4.Controls.Add(tbLicenseNumber, 1, 4);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new Point(8, 25);
            tableLayoutPanel4.Margin = new Padding(0, 0, 0, 5);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 6;
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.Size = new Size(514, 213);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(lblValidate, 2, 0);
            tableLayoutPanel2.Controls.Add(siValidate, 1, 0);
            tableLayoutPanel2.Controls.Add(btnValidate, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(81, 185);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(433, 28);
            tableLayoutPanel2.TabIndex = 7;
            // 
            // lblValidate
            // 
            lblValidate.Anchor = AnchorStyles.Left;
            lblValidate.AutoSize = true;
            lblValidate.Location = new Point(127, 7);
            lblValidate.Margin = new Padding(0);
            lblValidate.Name = "lblValidate";
            lblValidate.Size = new Size(10, 13);
            lblValidate.TabIndex = 2;
            lblValidate.Text = "-";
            lblValidate.Visible = false;
            // 
            // siValidate
            // 
            siValidate.Anchor = AnchorStyles.Left;
            siValidate.ColorOffline = Color.Red;
            siValidate.ColorOfflineGradient = Color.Empty;
            siValidate.ColorOnline = Color.FromArgb(0, 192, 0);
            siValidate.ColorOnlineGradient = Color.Empty;
            siValidate.ColorUnknown = SystemColors.Control;
            siValidate.ColorUnknownGradient = Color.Empty;
            siValidate.ColorWaiting = Color.Yellow;
            siValidate.ColorWaitingGradient = Color.Empty;
            siValidate.Location = new Point(112, 9);
            siValidate.Margin = new Padding(6, 3, 6, 3);
            siValidate.Name = "siValidate";
            siValidate.NodeStatus = ULNodeStatus.OfflineLockdown;
            siValidate.Size = new Size(9, 9);
            siValidate.Status = IOPortStatus.Disconnected;
            siValidate.TabIndex = 1;
            siValidate.TabStop = false;
            siValidate.Tag = "1";
            siValidate.Type = IndicatorType.Waiting;
            siValidate.Waiting = false;
            // 
            // btnValidate
            // 
            btnValidate.Anchor = AnchorStyles.Left;
            btnValidate.Location = new Point(3, 3);
            btnValidate.Name = "btnValidate";
            btnValidate.Size = new Size(100, 22);
            btnValidate.TabIndex = 0;
            btnValidate.Text = "Valider";
            btnValidate.UseVisualStyleBackColor = true;
            // 
            // tbUsername
            // 
            tbUsername.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbUsername.Location = new Point(81, 105);
            tbUsername.Margin = new Padding(0);
            tbUsername.Name = "tbUsername";
            tbUsername.Size = new Size(433, 20);
            tbUsername.TabIndex = 2;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Left;
            label1.AutoSize = true;
            tableLayoutPanel4.SetColumnSpan(label1, 2);
            label1.Location = new Point(0, 0);
            label1.Margin = new Padding(0, 0, 0, 10);
            label1.MaximumSize = new Size(498, 0);
            label1.Name = "label1";
            label1.Size = new Size(470, 91);
            label1.TabIndex = 0;
            label1.Text = resources.GetString("label1.Text");
            // 
            // label11
            // 
            label11.Anchor = AnchorStyles.Left;
            label11.AutoSize = true;
            label11.Location = new Point(0, 108);
            label11.Margin = new Padding(0, 0, 3, 0);
            label11.Name = "label11";
            label11.Size = new Size(55, 13);
            label11.TabIndex = 1;
            label11.Text = "Bruger ID:";
            // 
            // label9
            // 
            label9.Anchor = AnchorStyles.Left;
            label9.AutoSize = true;
            label9.Location = new Point(0, 136);
            label9.Margin = new Padding(0, 0, 3, 0);
            label9.Name = "label9";
            label9.Size = new Size(76, 13);
            label9.TabIndex = 3;
            label9.Text = "Adgangskode:";
            // 
            // ptbPassword
            // 
            ptbPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            ptbPassword.Encrypt = false;
            ptbPassword.EncryptEmpty = false;
            ptbPassword.Location = new Point(81, 133);
            ptbPassword.Margin = new Padding(0);
            ptbPassword.Name = "ptbPassword";
            ptbPassword.ObfuscateLength = 12U;
            ptbPassword.Password = "";
            ptbPassword.Size = new Size(433, 20);
            ptbPassword.TabIndex = 4;
            ptbPassword.UseHashing = false;
            // 
            // label10
            // 
            label10.Anchor = AnchorStyles.Left;
            label10.AutoSize = true;
            label10.Location = new Point(0, 164);
            label10.Margin = new Padding(0, 0, 3, 0);
            label10.Name = "label10";
            label10.Size = new Size(78, 13);
            label10.TabIndex = 5;
            label10.Text = "Licensnummer:";
            // 
            // tbLicenseNumber
            // 
            tbLicenseNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbLicenseNumber.Location = new Point(81, 161);
            tbLicenseNumber.Margin = new Padding(0);
            tbLicenseNumber.Name = "tbLicenseNumber";
            tbLicenseNumber.Size = new Size(433, 20);
            tbLicenseNumber.TabIndex = 6;
            // 
            // gbBookingsSubObjects
            // 
            gbBookingsSubObjects.AutoSize = true;
            gbBookingsSubObjects.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbBookingsSubObjects.Controls.Add(tableLayoutPanel3);
            gbBookingsSubObjects.Dock = DockStyle.Fill;
            gbBookingsSubObjects.Location = new Point(0, 589);
            gbBookingsSubObjects.Margin = new Padding(0);
            gbBookingsSubObjects.Name = "gbBookingsSubObjects";
            gbBookingsSubObjects.Padding = new Padding(8, 12, 8, 12);
            gbBookingsSubObjects.Size = new Size(530, 613);
            gbBookingsSubObjects.TabIndex = 2;
            gbBookingsSubObjects.TabStop = false;
            gbBookingsSubObjects.Text = "Indstillinger for ressource";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(label8, 0, 3);
            tableLayoutPanel3.Controls.Add(osBookingSharedExceptionPeriods, 0, 4);
            tableLayoutPanel3.Controls.Add(label7, 0, 1);
            tableLayoutPanel3.Controls.Add(osBookingPersonGroups, 0, 2);
            tableLayoutPanel3.Controls.Add(tableLayoutPanel10, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(8, 25);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 5;
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new Size(514, 576);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // label8
            // 
            label8.Anchor = AnchorStyles.Left;
            label8.AutoSize = true;
            label8.Location = new Point(0, 317);
            label8.Margin = new Padding(0, 30, 0, 10);
            label8.Name = "label8";
            label8.Size = new Size(474, 39);
            label8.TabIndex = 2;
            label8.Text = "[Ressourcers] bookingtid tilføjes automatisk de valgte [Delte undtagelsesperioders].\r\n\r\nVælg herunder de [Delte undtagelsesperioder], som hver ovenstående valgt [Ressource] skal styre.";
            // 
            // osBookingSharedExceptionPeriods
            // 
            osBookingSharedExceptionPeriods.AutoSize = true;
            osBookingSharedExceptionPeriods.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            osBookingSharedExceptionPeriods.Dock = DockStyle.Fill;
            osBookingSharedExceptionPeriods.Location = new Point(0, 366);
            osBookingSharedExceptionPeriods.Margin = new Padding(0);
            osBookingSharedExceptionPeriods.Name = "osBookingSharedExceptionPeriods";
            osBookingSharedExceptionPeriods.Size = new Size(514, 210);
            osBookingSharedExceptionPeriods.TabIndex = 3;
            // 
            // label7
            // 
            label7.Anchor = AnchorStyles.Left;
            label7.AutoSize = true;
            label7.Location = new Point(0, 41);
            label7.Margin = new Padding(0, 15, 0, 10);
            label7.Name = "label7";
            label7.Size = new Size(468, 26);
            label7.TabIndex = 1;
            label7.Text = "Vælg herunder de [Persongrupper] som ovenstående valgt [Ressource] skal parres sammen med. \r\nBemærk at hver enkelt [Persongruppe] kun kan optræde i én [Ressource].\r\n";
            // 
            // osBookingPersonGroups
            // 
            osBookingPersonGroups.AutoSize = true;
            osBookingPersonGroups.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            osBookingPersonGroups.Dock = DockStyle.Fill;
            osBookingPersonGroups.Location = new Point(0, 77);
            osBookingPersonGroups.Margin = new Padding(0);
            osBookingPersonGroups.Name = "osBookingPersonGroups";
            osBookingPersonGroups.Size = new Size(514, 210);
            osBookingPersonGroups.TabIndex = 2;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.AutoSize = true;
            tableLayoutPanel10.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel10.ColumnCount = 2;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.Controls.Add(label13, 0, 0);
            tableLayoutPanel10.Controls.Add(ultbBookingHighlightedResource, 1, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new Point(0, 0);
            tableLayoutPanel10.Margin = new Padding(0);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 1;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.Size = new Size(514, 26);
            tableLayoutPanel10.TabIndex = 0;
            // 
            // label13
            // 
            label13.Anchor = AnchorStyles.Left;
            label13.AutoSize = true;
            label13.Location = new Point(0, 6);
            label13.Margin = new Padding(0, 0, 3, 0);
            label13.Name = "label13";
            label13.Size = new Size(83, 13);
            label13.TabIndex = 0;
            label13.Text = "Valgt ressource:";
            // 
            // ultbBookingHighlightedResource
            // 
            ultbBookingHighlightedResource.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            ultbBookingHighlightedResource.Location = new Point(89, 3);
            ultbBookingHighlightedResource.Name = "ultbBookingHighlightedResource";
            ultbBookingHighlightedResource.OverrideDisabledStyle = false;
            ultbBookingHighlightedResource.OverrideReadOnlyStyle = false;
            ultbBookingHighlightedResource.Size = new Size(422, 20);
            ultbBookingHighlightedResource.TabIndex = 1;
            // 
            // SPWinkas
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "SPWinkas";
            Size = new Size(530, 1201);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            gbUnits.ResumeLayout(false);
            gbUnits.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            gbConnection.ResumeLayout(false);
            gbConnection.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            gbBookingsSubObjects.ResumeLayout(false);
            gbBookingsSubObjects.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate3).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow3).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate4).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow4).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
