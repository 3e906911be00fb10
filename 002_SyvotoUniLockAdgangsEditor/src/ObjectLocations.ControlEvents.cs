/*
 * Event handlers for a locality editor form that sets how a gateway is connected. Three groups of
 * radio buttons (connection type, then local, modem or IP device model) are kept mutually
 * exclusive by hand; each choice maps to a LocalityConnectionType or CV72Version and then calls
 * PositionControls followed by PopulateConnectionType or PopulateIPDevice. The shared m_Populating
 * flag makes every handler do nothing while the form is filled in code. The file also handles
 * first display and navigation, the polling time pickers, hostname key filtering, clean-up after a
 * delete, a license limit on gateway count, and grid resizing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;


namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectLocations : ObjectBase
    {
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose (disposing true), not
            // when called from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Reading this while the field is null creates an empty GatewayConnector and sets
        /// m_ErrorLoadingConnection to true. Callers that read it before a connection is assigned
        /// therefore raise the error flag, and the setter never clears it.
        /// </summary>
        private GatewayConnector LocalityConnection
        {
            get
            {
                if (m_EditLocalityConnection == null)
                {
                    m_EditLocalityConnection = new GatewayConnector();
                    m_ErrorLoadingConnection = true;
                }

                return m_EditLocalityConnection;
            }
            set { m_EditLocalityConnection = value; }
        }
        
        #endregion

        #region OnControl events

        private void OnConnectionTypeChanged(object sender, EventArgs e)
        {
            // Skips work while the form is being populated in code, so setting Checked during
            // population does not start another population.
            if (m_Populating)
            {
                return;
            }

            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked; only the newly checked button gets past here, so the work runs once per
            // switch.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            // Clears the other buttons by hand so only the sender stays checked. Each clear raises
            // CheckedChanged again, but those nested calls stop at the Checked test above.
            if (sender != rb_ConnectionTypeLocal)
            {
                rb_ConnectionTypeLocal.Checked = false;
            }

            if (sender != rb_ConnectionTypeModem)
            {
                rb_ConnectionTypeModem.Checked = false;
            }
            
            if (sender != rb_ConnectionTypeIP)
            {
                rb_ConnectionTypeIP.Checked = false;
            }

            // RS485 is the default, so the local button and any sender outside the three buttons
            // both give RS485.
            LocalityConnectionType connectionType = LocalityConnectionType.RS485;
            if(ReferenceEquals(sender, rb_ConnectionTypeLocal))
            {
                connectionType = LocalityConnectionType.RS485;
            }
            else if (ReferenceEquals(sender, rb_ConnectionTypeModem))
            {
                connectionType = LocalityConnectionType.Modem;
            }
            else if (ReferenceEquals(sender, rb_ConnectionTypeIP))
            {
                connectionType = LocalityConnectionType.IP;
            }

            // Controls are laid out before they are filled, and the IP polling time controls are
            // updated last, after the new type has been applied.
            PositionControls();
            PopulateConnectionType(connectionType);
            ShowIPPollingTimeLimitedControls();
        }

        private void OnLocalDeviceTypeChanged(object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }

            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            if (sender != rb_LocalDeviceCV10)
            {
                rb_LocalDeviceCV10.Checked = false;
            }
            
            if (sender != rb_LocalDeviceCV12)
            {
                rb_LocalDeviceCV12.Checked = false;
            }

            // CV10 keeps plain RS485; only the CV12 button selects RS485_CV12.
            LocalityConnectionType connectionType = LocalityConnectionType.RS485;
            if(ReferenceEquals(sender, rb_LocalDeviceCV12))
            {
                connectionType = LocalityConnectionType.RS485_CV12;
            }

            PositionControls();
            PopulateConnectionType(connectionType);
        }

        private void OnModemDeviceTypeChanged(object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }

            if (!((RadioButton)sender).Checked)
            {
                return;
            }
           
            // Modem is the default. The else branch below fires only when the sender is the CV17
            // button, which switches to Modem_CV17, so CV61 keeps plain Modem.
            LocalityConnectionType connectionType = LocalityConnectionType.Modem;
            
            if (sender != rb_ModemDeviceCV61)
            {
                rb_ModemDeviceCV61.Checked = false;
            }

            if (sender != rb_ModemDeviceCV17)
            {
                rb_ModemDeviceCV17.Checked = false;
            }
            else
            {
                connectionType = LocalityConnectionType.Modem_CV17;
            }

            PositionControls();
            PopulateConnectionType(connectionType);
        }

        private void OnIPDeviceTypeChanged(object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }

            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            
            if (sender != rb_IPDeviceCV72v1)
            {
                rb_IPDeviceCV72v1.Checked = false;
            }

            if (sender != rb_IPDeviceCV72v2)
            {
                rb_IPDeviceCV72v2.Checked = false;
            }

            // V1 unless the CV72v2 button sent the event; for example, choosing v2 calls
            // PopulateIPDevice(V2, false).
            CV72Version cv72Version = CV72Version.V1;

            if(ReferenceEquals(sender, rb_IPDeviceCV72v2))
            {
                cv72Version = CV72Version.V2;
            }
            
            PositionControls();
            PopulateIPDevice(cv72Version, false);
        }
        
        protected override void OnShown(EventArgs e)
        {
            // Any exception, including one from base.OnShown, is swallowed so the form still
            // opens. A failure in navigation also skips SetTabControlStatus.
            try
            {
                base.OnShown(e);

                // A positive JumpOID opens that object directly; zero or a negative value selects
                // the first object in the list.
                if (JumpOID > 0)
                {
                    MoveToObject(JumpOID);
                }
                else
                {
                    SelectFirstObject();
                }

                SetTabControlStatus();
            }
            catch
            {
                //Hide any errors by ignoring them
            }
        }

        protected override void SetTabControlStatus()
        {
            // Applies the base tab status logic to the first locality tab control.
            SetTabControlStatus(tabControl_Lokaliteter1);
        }
       
        #endregion

        #region OnIPPolling

        private void OnModemPolling247CheckedChanged(object sender, EventArgs e)
        {
            // Inverts the picker's current Enabled state on each change rather than reading the
            // checkbox. The picker follows the checkbox only if the two start in matching states.
            dtp_ModemPollingTimeLimitedTo.Enabled = !dtp_ModemPollingTimeLimitedTo.Enabled; 
        }

        private void OnIPPolling247CheckedChanged(object sender, EventArgs e)
        {
            // While 24/7 polling is checked the end time picker is disabled, and unchecking
            // enables it again.
            dtp_IPPollingTimeLimitedTo.Enabled = !cb_IPPolling247.Checked;
        }

        #endregion

        #region OnIP

        private void HostnameKeyDown(object sender, KeyEventArgs e)
        {
            //Stop spaces, maxlength=40     
            List<int> keyCodeNotAllowed = new List<int>() { 32, 222, 192, 221 };
            // Backspace (8), Delete (46), Left (37) and Right (39) always pass, even at full
            // length. Space, OemQuotes, Oemtilde and OemCloseBrackets are always blocked.
            List<int> keyCodeAllowed = new List<int>() { 8, 46, 37, 39 };

            if (!keyCodeAllowed.Contains(e.KeyValue))
            {
                // Any other key is suppressed once the text has 40 characters. For example, at 40
                // characters pressing 'A' (65) is discarded, while Backspace still works.
                if (keyCodeNotAllowed.Contains(e.KeyValue) || tb_IPDeviceCV72Iphostname.Text.Length >= 40)
                {
                    e.SuppressKeyPress = true; //Discard the damm character
                }
            }
        }

        #endregion
        
        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);
            // Once the navigation control holds no objects, the locality name is cleared so the
            // editor no longer shows the deleted object's name.
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                m_EditLocality.ObjectName = string.Empty;
            }
        }

        /// <summary>
        /// Returns true when the action must be blocked. Missing rights block everything. Without
        /// the NewGatewayDeviceFirmware right, only one gateway is allowed. Any other
        /// CallingMethod, or holding the right, returns false.
        /// </summary>
        private bool CheckForLicenseViolation(CallingMethod callingMethod)
        {
            if (ULLicense.Instance.CurrentRights == null)
            {
                return true;
            }

            //else continue violation check
            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.NewGatewayDeviceFirmware))
            {
                switch (callingMethod)
                {
                    case CallingMethod.OnAdd:
                        // Add is refused as soon as one gateway row exists; for example, 0 rows →
                        // allowed, 1 row → warning and true.
                        if (ObjectListAll.NumberOfRows >= 1)
                        {
                            // Builds a save-failure text from the license-exceeded result, the
                            // singular definite gateway noun and the module name for the missing
                            // right.
                            string licenseErrorMessage = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceMessageFactory.GetPersistenceMessage(
                                   PersistenceAction.Save,
                                   UniLockDBResultEnums.LicenseMaximumNumberOfObjectExceededIndefinitelyShall,
                                   PersistenceObjectInfoFactory.Fast.Get(UniLockObjectType.Gateway, GrammarNouns.Singular, GrammarArticle.Definite),
                                   ProgramLicense.GetModuleName(125,
                                                                512,
                                                                LicenseRight.NewGatewayDeviceFirmware),
                                   1);

                            ShowMessageBox(licenseErrorMessage, null, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                            return true;
                        }

                        break;
                    case CallingMethod.OnAddEqual:
                        // Add-equal uses the same limit and message as Add.
                        if (ObjectListAll.NumberOfRows >= 1)
                        {
                            string licenseErrorMessage = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceMessageFactory.GetPersistenceMessage(
                                   PersistenceAction.Save,
                                   UniLockDBResultEnums.LicenseMaximumNumberOfObjectExceededIndefinitelyShall,
                                   PersistenceObjectInfoFactory.Fast.Get(UniLockObjectType.Gateway, GrammarNouns.Singular, GrammarArticle.Definite),
                                   ProgramLicense.GetModuleName(125,
                                                                512,
                                                                LicenseRight.NewGatewayDeviceFirmware),
                                   1);

                            ShowMessageBox(licenseErrorMessage, null, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                            return true;
                        }

                        break;
                    case CallingMethod.OnAccept:
                        // Accept is refused only when more than one row exists, so with exactly
                        // one row the save goes ahead; for example, 1 row → false, 2 rows →
                        // warning and true.
                        if (ObjectListAll.NumberOfRows > 1)
                        {
                            string licenseErrorMessage = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceMessageFactory.GetPersistenceMessage(
                                   PersistenceAction.Save,
                                   UniLockDBResultEnums.LicenseMaximumNumberOfObjectExceededIndefinitelyShall,
                                   PersistenceObjectInfoFactory.Fast.Get(UniLockObjectType.Gateway, GrammarNouns.Singular, GrammarArticle.Definite),
                                   ProgramLicense.GetModuleName(125,
                                                                512,
                                                                LicenseRight.NewGatewayDeviceFirmware),
                                   1);

                            ShowMessageBox(licenseErrorMessage, null, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                            return true;
                        }

                        return false;
                }
            }

            return false;
        }

        #region OnResize

        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            // Only a size change of the second locality tab resizes the control points grid; other
            // tab pages are ignored.
            if (Equals(sender, tabPage_Lokaliteter2))
            {
                // The grid width is taken from the control points split container, so it follows
                // the splitter position as well as the tab size.
                ResizeBaseControlGridView(p_Controlpoints, GetSplitContainerWidthGridView(sc_Controlpoints));
            }
        }

        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter resizes the control points grid with the same width calculation
            // as the tab size handler.
            ResizeBaseControlGridView(p_Controlpoints, GetSplitContainerWidthGridView(sc_Controlpoints));
        }

        private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
        {
            // Passes the event to the shared base handler without changes.
            UiOnMinimumSizeChangedBase(sender, e);
        }

        #endregion
    }
}
