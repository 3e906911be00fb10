/*
 * Shows and edits the service's web server settings: whether the default and custom ports are
 * enabled, each port's login policy, and the custom port number. Populate loads a dbWebControl
 * record through the service client into m_WebKontrol and pushes its values into the controls
 * while IsPopulating mutes dirty tracking. The UI handlers copy edits back into the same record
 * and call DirtyCheck. Persist writes the control state into the record and saves it, but only
 * when IsDirty is set. ObjectHasChanged reloads the page when a WebControl change arrives and
 * nothing is pending.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public partial class SPWebControl : SetupPanelBase
    {
        /// <summary>
        /// Starts as an empty record so that handlers firing before the first load have an object
        /// to write to; Populate replaces it through the out parameter of LoadWebControl.
        /// </summary>
        private dbWebControl m_WebKontrol = new dbWebControl();

        public SPWebControl(UIBase host) : base(host, UniLockObjectType.SetupPageWebControl, null)
        {
            InitializeComponent();
            // Every radio button's Tag starts as false, giving each one a known stored value
            // before any data is loaded.
            rbCustomWebPortAllowAll.Tag = false;
            rbCustomWebPortAllowWebViewer.Tag = false;
            rbCustomWebPortAlwaysLogin.Tag = false;
            rbDefaultWebPortAllowAll.Tag = false;
            rbDefaultWebPortAllowWebViewer.Tag = false;
            rbDefaultWebPortAlwaysLogin.Tag = false;
        }

        #region Allrounder metoder jvf. Base

        public override void Activating(bool active)
        {
        }

        public override void Enabling(bool enable = true)
        {
        }

        /// <summary>
        /// Returns the load result unchanged when it is not OK, leaving the controls untouched; any
        /// exception becomes Error.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            var result = UniLockDBResult.None;
            try
            {
                result = ULServiceClient.UniqueInstance.Data.LoadWebControl(out m_WebKontrol);
                if (result.IsOk)
                {
                    // Setting control values below raises the CheckedChanged and TextChanged
                    // handlers, and each of them calls DirtyCheck; while this flag is set those
                    // calls do nothing.
                    IsPopulating = true;
                    // The Tags are cleared again so that a value from an earlier load is not kept;
                    // the switch below then marks only the radio button that matches the loaded
                    // policy.
                    rbDefaultWebPortAllowAll.Tag = false;
                    rbDefaultWebPortAllowWebViewer.Tag = false;
                    rbDefaultWebPortAlwaysLogin.Tag = false;
                    rbCustomWebPortAllowAll.Tag = false;
                    rbCustomWebPortAllowWebViewer.Tag = false;
                    rbCustomWebPortAlwaysLogin.Tag = false;

                    AdgangsEditor.Controls.ControlUtils.Populate(this.cbDefaultWebPort, this.m_WebKontrol.DefaultWebPort);
                    switch (this.m_WebKontrol.DefaultWebServerPolicy)
                    {
                        case WebServerPolicy.AlwaysAccessIsAllowed:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbDefaultWebPortAllowAll, true);
                            break;

                        case WebServerPolicy.AllowAccessWithoutLoginWebViewer:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbDefaultWebPortAllowWebViewer, true);
                            break;

                        case WebServerPolicy.AlwaysLogin:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbDefaultWebPortAlwaysLogin, true);
                            break;
                    }

                    // The chained assignment stores the loaded bool in both Checked and Tag.
                    // Setting Checked raises UiOnChangePort, which enables or disables the
                    // custom-port controls to match.
                    this.cbCustomWebPort.Tag = this.cbCustomWebPort.Checked = this.m_WebKontrol.CustomWebPort;
                    switch (this.m_WebKontrol.CustomWebServerPolicy)
                    {
                        case WebServerPolicy.AlwaysAccessIsAllowed:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbCustomWebPortAllowAll, true);
                            break;

                        case WebServerPolicy.AllowAccessWithoutLoginWebViewer:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbCustomWebPortAllowWebViewer, true);
                            break;

                        case WebServerPolicy.AlwaysLogin:
                            AdgangsEditor.Controls.ControlUtils.Populate(rbCustomWebPortAlwaysLogin, true);
                            break;
                    }
                    // Setting this text raises TbCustomPortTextChanged, which parses the number
                    // back into the same record.
                    AdgangsEditor.Controls.ControlUtils.Populate(this.tbCustomPort, m_WebKontrol.CustomPort.ToString());
                    IsPopulating = false;
                    // Runs once population is finished, so the flag reflects the freshly loaded
                    // state.
                    DirtyCheck();
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }
            return result;
        }

        /// <summary>
        /// Returns None without saving when nothing is dirty. If the port text is not an integer,
        /// for example "80a", the record keeps its previous CustomPort.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            var result = UniLockDBResult.None;
            try
            {
                if (IsDirty)
                {
                    m_WebKontrol.DefaultWebPort = cbDefaultWebPort.Checked;
                    m_WebKontrol.DefaultWebServerPolicy = GetDefaultWebserverPolicy();
                    m_WebKontrol.CustomWebPort = cbCustomWebPort.Checked;
                    m_WebKontrol.CustomWebServerPolicy = GetCustomWebserverPolicy();
                    if (int.TryParse(tbCustomPort.Text, out var customPort))
                        m_WebKontrol.CustomPort = customPort;

                    result = ULServiceClient.UniqueInstance.Data.SaveWebControl(m_WebKontrol, SessionInfo, true, true);
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }
            return result;
        }

        /// <summary>
        /// Called when the page is closed
        /// </summary>
        public override void Closing()
        {
        }

        public override void ObjectHasChanged(ObjectChangedEvent changeType,
            UniLockObjectType objectType, long objectOid, string objectName)
        {
            // Reloads only when there are no unsaved edits, so a change reported elsewhere never
            // overwrites the user's pending input; other object types are ignored.
            if (objectType == UniLockObjectType.WebControl && !IsDirty)
            {
                Populate();
            }
        }

        #endregion Allrounder metoder jvf. Base


        #region Form UI

        /// <summary>
        /// Clears the flag, then ORs in the result of each listed control, so one changed control
        /// is enough to mark the page dirty.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                IsDirty = false;
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(cbDefaultWebPort);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(rbDefaultWebPortAllowAll);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(rbDefaultWebPortAllowWebViewer);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(cbCustomWebPort);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(rbCustomWebPortAllowAll);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(rbCustomWebPortAllowWebViewer);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(rbCustomWebPortAlwaysLogin);
                IsDirty |= AdgangsEditor.Controls.ControlUtils.IsDirty(tbCustomPort);

                base.DirtyCheck();
            }
        }

        /// <summary>
        /// Both port checkboxes share this handler. Any sender other than cbDefaultWebPort is
        /// treated as the custom checkbox, which also toggles the port text box.
        /// </summary>
        private void UiOnChangePort(object sender, EventArgs e)
        {
            var isChecked = ((CheckBox) sender).Checked;
            if (sender == cbDefaultWebPort)
            {
                rbDefaultWebPortAllowAll.Enabled = isChecked;
                rbDefaultWebPortAllowWebViewer.Enabled = isChecked;
                rbDefaultWebPortAlwaysLogin.Enabled = isChecked;
            }
            else
            {
                rbCustomWebPortAllowAll.Enabled = isChecked;
                rbCustomWebPortAllowWebViewer.Enabled = isChecked;
                rbCustomWebPortAlwaysLogin.Enabled = isChecked;
                tbCustomPort.Enabled = isChecked;
            }

            DirtyCheck();
        }

        /// <summary>
        /// Copies the radio selection into the record at once. During population, Populate resets
        /// IsDirty through its final DirtyCheck.
        /// </summary>
        private void ServerDefaultPolicyCheckedChanged(object sender, EventArgs e)
        {
            m_WebKontrol.DefaultWebServerPolicy = GetDefaultWebserverPolicy();
            DirtyCheck();
        }

        private void ServerCustomPolicyCheckedChanged(object sender, EventArgs e)
        {
            m_WebKontrol.CustomWebServerPolicy = GetCustomWebserverPolicy();
            DirtyCheck();
        }

        /// <summary>
        /// Text that does not parse, including an empty box, leaves CustomPort unchanged, but
        /// DirtyCheck still runs.
        /// </summary>
        private void TbCustomPortTextChanged(object sender, EventArgs e)
        {
            if (int.TryParse(tbCustomPort.Text, out var customPort))
                m_WebKontrol.CustomPort = customPort;
            DirtyCheck();
        }

        #endregion Form UI

        /// <summary>
        /// The first checked button wins. If no button is checked, for example when a loaded policy
        /// matched none of the switch cases, the result falls back to AlwaysLogin.
        /// </summary>
        private WebServerPolicy GetDefaultWebserverPolicy()
        {
            if (rbDefaultWebPortAllowAll.Checked) return WebServerPolicy.AlwaysAccessIsAllowed;
            if (rbDefaultWebPortAllowWebViewer.Checked) return WebServerPolicy.AllowAccessWithoutLoginWebViewer;
            if (rbDefaultWebPortAlwaysLogin.Checked) return WebServerPolicy.AlwaysLogin;
            return WebServerPolicy.AlwaysLogin;
        }

        /// <summary>
        /// Uses the same order and the same AlwaysLogin fallback as the default-port version, but
        /// reads the custom group's buttons.
        /// </summary>
        private WebServerPolicy GetCustomWebserverPolicy()
        {
            if (rbCustomWebPortAllowAll.Checked) return WebServerPolicy.AlwaysAccessIsAllowed;
            if (rbCustomWebPortAllowWebViewer.Checked) return WebServerPolicy.AllowAccessWithoutLoginWebViewer;
            if (rbCustomWebPortAlwaysLogin.Checked) return WebServerPolicy.AlwaysLogin;
            return WebServerPolicy.AlwaysLogin;
        }
    }
}
