/*
 * A Windows Forms panel for editing the server URI, username and password of an exchange driver
 * setup, and for starting a connection test on it. Populate loads the fields from a setup,
 * DirtyCheck compares the fields with the loaded values, and Persist writes them back. The Valider
 * button sends a test request to the poller through MessageToPoller. Test results come back
 * through OnExportTestResult and update the two status lights and the status text. m_DriverSetup
 * is the state these paths share, so Populate must run before a test can be sent or a result
 * matched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using ExportDriverTestResult = Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ExportDriverTestResult;
using ExportDriverTestResultType = Syvoto.UniLock.Common.Types.DataContracts.Enums.ExportDriverTestResult;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public class SPLoginInfo : ChildSetupPanel, ISetupPanelUserControl, ISPExchangeViewPopulate<ExchangeDriverSetup>, ISPExchangeViewDirty
    {
        #region Private Fields

        /// <summary>
        /// Holds the setup last passed to Populate. It stays null until then, and buValidate_Click
        /// checks for that before anything reads Info from it.
        /// </summary>
        private ExchangeDriverSetup m_DriverSetup;

        private string m_HeadLine;

        private bool m_ShowHostname;

        private System.ComponentModel.IContainer components;

        private GroupBox gbLoginInfo;

        private Panel paHostname;

        protected TextBox tbServerUri;

        protected Label laServerUri;

        private Panel paLoginInfo;

        private UlPasswordTextBox ptbPassword;

        protected Label laPassword;

        protected TextBox tbUsername;

        protected Label laUsername;

        private Panel paTop;

        protected Label laServerUriExample;

        private ErrorProvider epUri;

        private Panel paValidate;

        protected Button buValidate;

        private Label laAccessStatus;

        private Label laConnectionStatus;

        private StatusIndicator ioLoginStatus;

        private StatusIndicator ioConnectionStatus;

        /// <summary>
        /// This is a read-only TextBox, not a Label. It shows the start time or end time of the
        /// last validation.
        /// </summary>
        private TextBox laStatus;

        #endregion

        #region Constructor

        public SPLoginInfo()
            : base()
        {
            this.InitializeComponent();
            // Init changes the controls, so it has to run after InitializeComponent has created
            // them.
            this.Init();
        }

        #endregion

        #region MessageToPoller

        public event EventHandler<ClientToServerMessageEventArgs> MessageToPoller;
        #endregion

        #region Public Properties

        public string HeadLine
        {
            get => this.m_HeadLine;

            set
            {
                this.m_HeadLine = value;
                this.gbLoginInfo.Text = this.m_HeadLine;
            }
        }

        public bool ShowHostname
        {
            get => m_ShowHostname;

            set
            {
                m_ShowHostname = value;
                // Setup shows or hides the hostname row and also clears any URI error mark.
                Setup();
            }
        }

        #endregion

        #region Public Methods

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            // IsPopulating stops DirtyCheck from running while the fields are being filled in. The
            // single check after the finally block then judges the finished state.
            this.IsPopulating = true;

            try
            {
                this.m_DriverSetup = driverSetup;

                // Check if exchange driver setup needs login information
                var iExchangeLoginInfo = this.m_DriverSetup as IExchangeLoginInfo;
                if (iExchangeLoginInfo != null)
                {
                    this.tbServerUri.Populate(iExchangeLoginInfo.ServerUri);
                    this.tbUsername.Populate(iExchangeLoginInfo.Username);
                    this.ptbPassword.Populate(iExchangeLoginInfo.Password);
                }
                else
                {
                    // If the setup has no login information, the panel is reset to empty fields
                    // rather than keeping values from the previous setup.
                    this.Init();
                }
            }
            finally
            {
                this.IsPopulating = false;
            }

            this.DirtyCheck();
        }

        /// <summary>
        /// Returns None and changes nothing when the setup does not implement IExchangeLoginInfo.
        /// Otherwise it returns OK. The URI is saved with the same EnsureUriEnding normalisation
        /// that tbServerUri_Leave applies.
        /// </summary>
        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            var result = UniLockDBResult.None;

            var iExchangeLoginInfo = driverSetup as IExchangeLoginInfo;
            if (iExchangeLoginInfo != null)
            {
                iExchangeLoginInfo.ServerUri = this.tbServerUri.Text.EnsureUriEnding();
                iExchangeLoginInfo.Username = this.tbUsername.Text;
                iExchangeLoginInfo.Password = this.ptbPassword.Password;
                result = UniLockDBResult.OK;
            }

            return result;
        }

        public void ControlsEnabling(bool enabled)
        {
            this.tbServerUri.Enabled = enabled;
            this.tbUsername.Enabled = enabled;
            this.ptbPassword.Enabled = enabled;
            this.buValidate.Enabled = enabled;
        }

        /// <summary>
        /// Results arrive for any driver, so a result is shown only when its path matches the
        /// current setup's path. If the setup has no path, the result is ignored.
        /// </summary>
        public void OnExportTestResult(ExportDriverTestResult testResult)
        {
            var iExchangeDriverHasPath = this.m_DriverSetup as IExchangeDriverHasPath;
            if (iExchangeDriverHasPath == null)
            {
                return;
            }

            var sameSetup = false;

            if (iExchangeDriverHasPath.Path.TrimEnd('/').ToLower() == testResult.Path.TrimEnd('/').ToLower())
            {
                sameSetup = true;
            }
            else if (System.IO.Path.IsPathRooted(iExchangeDriverHasPath.Path))
            {
                try
                {
                    sameSetup = System.IO.Path.GetDirectoryName(iExchangeDriverHasPath.Path) == System.IO.Path.GetDirectoryName(testResult.Path);
                }
                catch
                {
                }
            }

            if (sameSetup)
            {
                this.SetStatusTextAndIndicators(testResult);
            }
        }

        /// <summary>
        /// Empties all three inputs through Populate, the same call that Populate uses for real
        /// values.
        /// </summary>
        public void Clear()
        {
            this.tbServerUri.Populate(string.Empty);
            this.tbUsername.Populate(string.Empty);
            this.ptbPassword.Populate(string.Empty);
        }

        #endregion

        #region Control Event Handlers

        private void tbUsername_TextChanged(object sender, EventArgs e)
        {
            this.OnDataChanged(sender, e);
        }

        private void UiOnPasswordChanged(object sender, EventArgs e)
        {
            this.OnDataChanged(sender, e);
        }

        #endregion Control Event Handlers

        #region Implementation

        private void Init()
        {
            this.m_HeadLine = "Login oplysninger";
            this.Clear();
            Setup();
        }

        private void Setup()
        {
            paHostname.Visible = ShowHostname;
            ShowServerUriAsValid(true);
        }

        private void tbServerUri_TextChanged(object sender, EventArgs e)
        {
            OnDataChanged(sender, e);
        }

        #region SelectedIndexChanged

        private void tbServerUri_Leave(object sender, EventArgs e)
        {
            // An empty URI counts as valid. A non-empty URI is first given its standard ending and
            // then checked against the pattern.
            if (tbServerUri.Text != string.Empty)
            {
                tbServerUri.Text = tbServerUri.Text.EnsureUriEnding();
                // The pattern requires a scheme starting with ht, f or sf, followed by "tp" and an
                // optional "s" and "://". After that it expects a host that starts and ends with a
                // letter or digit, then optional path characters.
                bool IsValid = System.Text.RegularExpressions.Regex.IsMatch(tbServerUri.Text, "^(ht|f|sf)tp(s?)\\:\\/\\/[0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])*(:(0-9)*)*(\\/?)([a-zA-Z0-9\\-\\.\\?\\,\\'\\/\\\\\\+&amp;%\\$#_]*)?$");

                ShowServerUriAsValid(IsValid);
            }
            else
            {
                ShowServerUriAsValid(true);
            }
        }
        private void tbServerUri_Enter(object sender, EventArgs e)
        {
            // Entering the box clears the error mark, so it does not stay visible while the user
            // is correcting the text.
            ShowServerUriAsValid(true);
        }

        private void ShowServerUriAsValid(bool isValid)
        {
            if (!isValid)
            {
                // epUri is attached only to tbServerUri, so Clear in the other branch removes only
                // this mark.
                epUri.SetError(tbServerUri, "Fejl i indtastet uri");
            }
            else
            {
                epUri.Clear();
            }
        }
        #endregion SelectedIndexChanged

        private void SetSize()
        {
            // The height is computed once, on Load. With the designer values, GetNewHeight gives 0
            // + 58 + 48 + 80 + 10 = 196, and the group box becomes 186 high.
            this.Size = new Size(this.Size.Width, this.GetNewHeight());

            // Add a little padding
            this.gbLoginInfo.Size = new Size(this.Size.Width, this.Size.Height - 10);
        }

        private int GetNewHeight()
        {
            // paLoginInfo.Top already includes the rows docked above it. When the hostname row is
            // hidden, paLoginInfo moves up and the height shrinks to match.
            return this.gbLoginInfo.Top + this.paLoginInfo.Top + this.paLoginInfo.Height + this.paValidate.Height + 10;
        }

        #endregion

        #region ILoginInfo Metods
        /// <summary>
        /// Returns false without sending anything if either check stops the test: unsaved changes,
        /// or an inactive channel. Otherwise it resets the lights and raises MessageToPoller.
        /// </summary>
        private bool TestConnection(bool active, bool dataIsDirty, ClientToServerMessageType clientToServerMessage)
        {
            // Check state and give warnings
            if (!SetupPanelUtils.ShowMessageIfDataIsDirty(
                dataIsDirty,
                UnilockResources.General_SaveChangesFirst,
                "Forbindelse til host"))
            {
                return false;
            }
            if (!SetupPanelUtils.ShowMessageIfChannelIsInactive(
                active,
                "Aktiver venligst kanalen.",
                "Forbindelse til host"))
            {
                return false;
            }

            // Notify test is started
            SetTestStarted();

            // Send notification to poller
            NotifyMessageToPoller(clientToServerMessage);
            return true;
        }
        #endregion

        #region Explort Driver Test Result UI methods

        /// <summary>
        /// Set UI to indicate test started.
        /// </summary>
        private void SetTestStarted()
        {
            SafeInvoker.Call(
                () =>
                    {
                        // Both lights are set to Unknown before the request goes out. This way,
                        // the result of an earlier test is not shown while the new one is pending.
                        this.ioConnectionStatus.NodeStatus = ULNodeStatus.Unknown;
                        this.ioLoginStatus.NodeStatus = ULNodeStatus.Unknown;
                        this.laStatus.Text = $" Validering startet: {FormatUtils.FormatTime_YMD_HMS(DateTime.Now)}";
                    },
                this);
        }

        /// <summary>
        /// Get Status from Test Result
        /// </summary>
        private void GetTestStatus(ExportDriverTestResult testResult, out ULNodeStatus connectionStatus, out ULNodeStatus loginStatus)
        {
            // Success marks both lights Online. GeneralFailure marks the connection Offline and
            // leaves the login Unknown. InvalidPath means the host was reached but access failed,
            // so the connection is Online and the login Offline. Any other value leaves both
            // Unknown.
            switch (testResult.Result)
            {
                case ExportDriverTestResultType.Success:
                    connectionStatus = ULNodeStatus.Online;
                    loginStatus = ULNodeStatus.Online;
                    break;
                case ExportDriverTestResultType.GeneralFailure:
                    connectionStatus = ULNodeStatus.Offline;
                    loginStatus = ULNodeStatus.Unknown;
                    break;
                case ExportDriverTestResultType.InvalidPath:
                    connectionStatus = ULNodeStatus.Online;
                    loginStatus = ULNodeStatus.Offline;
                    break;
                default:
                    connectionStatus = ULNodeStatus.Unknown;
                    loginStatus = ULNodeStatus.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Update UI Test Status
        /// </summary>
        private void SetStatusTextAndIndicators(ExportDriverTestResult testResult)
        {
            ULNodeStatus connectionStatus;
            ULNodeStatus loginStatus;
            this.GetTestStatus(testResult, out connectionStatus, out loginStatus);

            SafeInvoker.Call(
                () =>
                    {
                        this.ioConnectionStatus.NodeStatus = connectionStatus;
                        this.ioLoginStatus.NodeStatus = loginStatus;
                        this.laStatus.Text =
                            $" Sidste validering afsluttet: {FormatUtils.FormatTime_YMD_HMS(DateTime.Now)}";
                    },
                this);
        }

        #endregion

        #region Send Notification

        private void NotifyMessageToPoller(ClientToServerMessageType clientToServerMessage)
        {
            // The event carries the message type, the setup's Oid and its channel number as an
            // int. m_DriverSetup and its Info must therefore be set, which buValidate_Click
            // ensures for the first of these.
            MessageToPoller?.Invoke(this, new ClientToServerMessageEventArgs(clientToServerMessage, this.m_DriverSetup.Info.Oid, (int)this.m_DriverSetup.Info.Id.ChannelNumber));
        }

        #endregion

        #region Validation

        protected override void DirtyCheck()
        {
            // Skipped while populating. In that case base.DirtyCheck is not called either.
            if (!this.IsPopulating)
            {
                // The flag is reset and then OR-ed over the three inputs. The panel is dirty if
                // any one field differs.
                this.IsDirty = false;
                this.IsDirty |= this.tbServerUri.IsDirty();
                this.IsDirty |= this.tbUsername.IsDirty();
                this.IsDirty |= this.ptbPassword.IsDirty();

                base.DirtyCheck();
            }
        }

        #endregion

        private void buValidate_Click(object sender, EventArgs e)
        {
            if (this.m_DriverSetup != null)
            {
                // IsViewDirty is passed so that TestConnection can ask the user to save first. The
                // test runs against the saved setup, not against the values still in the fields.
                this.TestConnection(this.m_DriverSetup.Active, this.IsViewDirty(), ClientToServerMessageType.ExportDriverTestSetup);
            }
            else
            {
                SyvotoTrace.Tracer?.TraceWarning("SPLoginInfo::buValidate_Click  Could not test driver. Not propperly initalized");
            }
        }

        #region SPLoginInfo_Load

        private void SPLoginInfo_Load(object sender, EventArgs e)
        {
            SetSize();
        }
        #endregion SPLoginInfo_Load

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // components holds the ErrorProvider, which is created with this container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The four panels are docked Top inside gbLoginInfo and added in reverse order. As the
        /// designer locations show, they stack from the top as paTop, paHostname, paLoginInfo,
        /// paValidate. SetSize and GetNewHeight rely on this order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbLoginInfo = new GroupBox();
            this.paValidate = new Panel();
            this.laStatus = new TextBox();
            this.laAccessStatus = new Label();
            this.laConnectionStatus = new Label();
            this.ioLoginStatus = new StatusIndicator();
            this.ioConnectionStatus = new StatusIndicator();
            this.buValidate = new Button();
            this.paLoginInfo = new Panel();
            this.ptbPassword = new UlPasswordTextBox();
            this.laPassword = new Label();
            this.tbUsername = new TextBox();
            this.laUsername = new Label();
            this.paHostname = new Panel();
            this.laServerUriExample = new Label();
            this.tbServerUri = new TextBox();
            this.laServerUri = new Label();
            this.paTop = new Panel();
            this.epUri = new ErrorProvider(this.components);
            this.gbLoginInfo.SuspendLayout();
            this.paValidate.SuspendLayout();
            this.paLoginInfo.SuspendLayout();
            this.paHostname.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epUri)).BeginInit();
            this.SuspendLayout();
            // 
            // gbLoginInfo
            // 
            this.gbLoginInfo.AutoSize = true;
            this.gbLoginInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbLoginInfo.Controls.Add(this.paValidate);
            this.gbLoginInfo.Controls.Add(this.paLoginInfo);
            this.gbLoginInfo.Controls.Add(this.paHostname);
            this.gbLoginInfo.Controls.Add(this.paTop);
            this.gbLoginInfo.Dock = DockStyle.Fill;
            this.gbLoginInfo.Location = new Point(0, 0);
            this.gbLoginInfo.Name = "gbLoginInfo";
            this.gbLoginInfo.Size = new Size(530, 189);
            this.gbLoginInfo.TabIndex = 0;
            this.gbLoginInfo.TabStop = false;
            this.gbLoginInfo.Text = "Netværksforbindelse";
            // 
            // paValidate
            // 
            this.paValidate.Controls.Add(this.laStatus);
            this.paValidate.Controls.Add(this.laAccessStatus);
            this.paValidate.Controls.Add(this.laConnectionStatus);
            this.paValidate.Controls.Add(this.ioLoginStatus);
            this.paValidate.Controls.Add(this.ioConnectionStatus);
            this.paValidate.Controls.Add(this.buValidate);
            this.paValidate.Dock = DockStyle.Top;
            this.paValidate.Location = new Point(3, 106);
            this.paValidate.Margin = new Padding(2);
            this.paValidate.Name = "paValidate";
            this.paValidate.Size = new Size(524, 80);
            this.paValidate.TabIndex = 3;
            // 
            // laStatus
            // 
            this.laStatus.Location = new Point(7, 55);
            this.laStatus.Name = "laStatus";
            this.laStatus.ReadOnly = true;
            this.laStatus.Size = new Size(320, 20);
            this.laStatus.TabIndex = 5;
            this.laStatus.Text = "Validering ikke startet";
            // 
            // laAccessStatus
            // 
            this.laAccessStatus.AutoSize = true;
            this.laAccessStatus.Location = new Point(131, 37);
            this.laAccessStatus.Name = "laAccessStatus";
            this.laAccessStatus.Size = new Size(145, 13);
            this.laAccessStatus.TabIndex = 4;
            this.laAccessStatus.Text = "Brugernavn og adgangskode";
            // 
            // laConnectionStatus
            // 
            this.laConnectionStatus.AutoSize = true;
            this.laConnectionStatus.Location = new Point(131, 15);
            this.laConnectionStatus.Name = "laConnectionStatus";
            this.laConnectionStatus.Size = new Size(94, 13);
            this.laConnectionStatus.TabIndex = 2;
            this.laConnectionStatus.Text = "Forbindelse til host";
            // 
            // ioLoginStatus
            // 
            this.ioLoginStatus.ColorOffline = Color.Red;
            this.ioLoginStatus.ColorOfflineGradient = Color.Empty;
            this.ioLoginStatus.ColorOnline = Color.FromArgb(0, 192, 0);
            this.ioLoginStatus.ColorOnlineGradient = Color.Empty;
            this.ioLoginStatus.ColorUnknown = SystemColors.Control;
            this.ioLoginStatus.ColorUnknownGradient = Color.Empty;
            this.ioLoginStatus.ColorWaiting = Color.Yellow;
            this.ioLoginStatus.ColorWaitingGradient = Color.Empty;
            this.ioLoginStatus.Location = new Point(116, 40);
            this.ioLoginStatus.Name = "ioLoginStatus";
            this.ioLoginStatus.NodeStatus = ULNodeStatus.Unknown;
            this.ioLoginStatus.Size = new Size(9, 9);
            this.ioLoginStatus.Status = IOPortStatus.Unknown;
            this.ioLoginStatus.TabIndex = 3;
            this.ioLoginStatus.TabStop = false;
            this.ioLoginStatus.Tag = "1";
            this.ioLoginStatus.Type = IndicatorType.Circle;
            this.ioLoginStatus.Waiting = false;
            // 
            // ioConnectionStatus
            // 
            this.ioConnectionStatus.ColorOffline = Color.Red;
            this.ioConnectionStatus.ColorOfflineGradient = Color.Empty;
            this.ioConnectionStatus.ColorOnline = Color.FromArgb(0, 192, 0);
            this.ioConnectionStatus.ColorOnlineGradient = Color.Empty;
            this.ioConnectionStatus.ColorUnknown = SystemColors.Control;
            this.ioConnectionStatus.ColorUnknownGradient = Color.Empty;
            this.ioConnectionStatus.ColorWaiting = Color.Yellow;
            this.ioConnectionStatus.ColorWaitingGradient = Color.Empty;
            this.ioConnectionStatus.Location = new Point(116, 17);
            this.ioConnectionStatus.Name = "ioConnectionStatus";
            this.ioConnectionStatus.NodeStatus = ULNodeStatus.Unknown;
            this.ioConnectionStatus.Size = new Size(9, 9);
            this.ioConnectionStatus.Status = IOPortStatus.Unknown;
            this.ioConnectionStatus.TabIndex = 1;
            this.ioConnectionStatus.TabStop = false;
            this.ioConnectionStatus.Tag = "1";
            this.ioConnectionStatus.Type = IndicatorType.Circle;
            this.ioConnectionStatus.Waiting = false;
            // 
            // buValidate
            // 
            this.buValidate.Location = new Point(7, 10);
            this.buValidate.Name = "buValidate";
            this.buValidate.Size = new Size(100, 23);
            this.buValidate.TabIndex = 0;
            this.buValidate.Text = "Valider";
            this.buValidate.UseVisualStyleBackColor = true;
            this.buValidate.Click += new EventHandler(this.buValidate_Click);
            // 
            // paLoginInfo
            // 
            this.paLoginInfo.Controls.Add(this.ptbPassword);
            this.paLoginInfo.Controls.Add(this.laPassword);
            this.paLoginInfo.Controls.Add(this.tbUsername);
            this.paLoginInfo.Controls.Add(this.laUsername);
            this.paLoginInfo.Dock = DockStyle.Top;
            this.paLoginInfo.Location = new Point(3, 58);
            this.paLoginInfo.Margin = new Padding(2);
            this.paLoginInfo.Name = "paLoginInfo";
            this.paLoginInfo.Size = new Size(524, 48);
            this.paLoginInfo.TabIndex = 2;
            // 
            // ptbPassword
            // 
            this.ptbPassword.Encrypt = true;
            this.ptbPassword.EncryptEmpty = true;
            this.ptbPassword.Location = new Point(104, 24);
            this.ptbPassword.Name = "ptbPassword";
            this.ptbPassword.ObfuscateLength = 12U;
            this.ptbPassword.Password = "";
            this.ptbPassword.Size = new Size(223, 20);
            this.ptbPassword.TabIndex = 3;
            this.ptbPassword.UseHashing = true;
            this.ptbPassword.PasswordChanged += new EventHandler(this.UiOnPasswordChanged);
            // 
            // laPassword
            // 
            this.laPassword.AutoSize = true;
            this.laPassword.Location = new Point(4, 27);
            this.laPassword.Name = "laPassword";
            this.laPassword.Size = new Size(73, 13);
            this.laPassword.TabIndex = 2;
            this.laPassword.Text = "Adgangskode";
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new Point(104, 0);
            this.tbUsername.MaxLength = 100;
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new Size(223, 20);
            this.tbUsername.TabIndex = 1;
            this.tbUsername.TextChanged += new EventHandler(this.tbUsername_TextChanged);
            // 
            // laUsername
            // 
            this.laUsername.AutoSize = true;
            this.laUsername.Location = new Point(4, 2);
            this.laUsername.Name = "laUsername";
            this.laUsername.Size = new Size(62, 13);
            this.laUsername.TabIndex = 0;
            this.laUsername.Text = "Brugernavn";
            // 
            // paHostname
            // 
            this.paHostname.Controls.Add(this.laServerUriExample);
            this.paHostname.Controls.Add(this.tbServerUri);
            this.paHostname.Controls.Add(this.laServerUri);
            this.paHostname.Dock = DockStyle.Top;
            this.paHostname.Location = new Point(3, 34);
            this.paHostname.Margin = new Padding(2);
            this.paHostname.Name = "paHostname";
            this.paHostname.Size = new Size(524, 24);
            this.paHostname.TabIndex = 1;
            // 
            // laServerUriExample
            // 
            this.laServerUriExample.AutoSize = true;
            this.laServerUriExample.Location = new Point(333, 3);
            this.laServerUriExample.Name = "laServerUriExample";
            this.laServerUriExample.Size = new Size(178, 13);
            this.laServerUriExample.TabIndex = 2;
            this.laServerUriExample.Text = "Fx: http://server.example:81/import/data/";
            // 
            // tbServerUri
            // 
            this.tbServerUri.Location = new Point(104, 0);
            this.tbServerUri.MaxLength = 100;
            this.tbServerUri.Name = "tbServerUri";
            this.tbServerUri.Size = new Size(223, 20);
            this.tbServerUri.TabIndex = 1;
            this.tbServerUri.TextChanged += new EventHandler(this.tbServerUri_TextChanged);
            this.tbServerUri.Enter += new EventHandler(this.tbServerUri_Enter);
            this.tbServerUri.Leave += new EventHandler(this.tbServerUri_Leave);
            // 
            // laServerUri
            // 
            this.laServerUri.AutoSize = true;
            this.laServerUri.Location = new Point(4, 2);
            this.laServerUri.Name = "laServerUri";
            this.laServerUri.Size = new Size(53, 13);
            this.laServerUri.TabIndex = 0;
            this.laServerUri.Text = "Hostnavn";
            // 
            // paTop
            // 
            this.paTop.Dock = DockStyle.Top;
            this.paTop.Location = new Point(3, 16);
            this.paTop.Margin = new Padding(2);
            this.paTop.Name = "paTop";
            this.paTop.Size = new Size(524, 18);
            this.paTop.TabIndex = 0;
            // 
            // epUri
            // 
            this.epUri.ContainerControl = this;
            // 
            // SPLoginInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbLoginInfo);
            this.Margin = new Padding(0);
            this.Name = "SPLoginInfo";
            this.Size = new Size(530, 189);
            this.Load += new EventHandler(this.SPLoginInfo_Load);
            this.gbLoginInfo.ResumeLayout(false);
            this.paValidate.ResumeLayout(false);
            this.paValidate.PerformLayout();
            this.paLoginInfo.ResumeLayout(false);
            this.paLoginInfo.PerformLayout();
            this.paHostname.ResumeLayout(false);
            this.paHostname.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epUri)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
