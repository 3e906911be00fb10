/*
 * Shows and edits the installation's license in a four-tab window: customer and license data,
 * supplier data, the grid of granted rights, and the yearly update-agreement figures. On load,
 * ReadLicense fetches the license, config info and rights through the service client, and
 * PopulateLicence fills every tab from those fields. Edits go into the working copy m_LicenseInfo.
 * On closing, that copy is compared with the shared ULLicense.Instance record and saved: directly
 * after OK, after a confirmation otherwise. Web and media file updates run asynchronously. Their
 * result events are moved onto the UI thread through SafeInvoker, where the progress bar is driven
 * and a completed update reloads the whole window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.UniLock.AdgangsEditor.Print;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Acts as an operator-rights-aware form: WindowNumber and SetOperatorRights let the
    /// surrounding rights framework identify the window and lock its tabs. FormLoaded tells that
    /// framework when loading has finished.
    /// </summary>
    public class ObjectLicense : OperatorRightsBase, IPositionedForm, IULForm, IOperatorRights
    {
        #region Members

        /// <summary>
        /// Sent as ProgramVersion in the CfgSoftware record that GetLicenseRights receives by ref
        /// on every license read.
        /// </summary>
        internal const ushort SoftwareVersionCfg = 0x100;
        /// <summary>
        /// Used twice: cast to byte as the CfgSoftware PCS number (125 fits in a byte), and as the
        /// first argument of every GetModuleDescription lookup.
        /// </summary>
        internal const ushort PcsNumberCfg = 125;
        /// <summary>
        /// Status value passed unchanged to every module description lookup on the rights tab.
        /// </summary>
        private const uint ModuleDescriptionStatus = 512;
        /// <summary>
        /// True only after OK; the constructor and Cancel set it false. UiOnFormClosing reads it to
        /// decide between saving without asking and asking first.
        /// </summary>
        private bool m_SaveChanges;
        /// <summary>
        /// Non-null only while a web download started by this form is running;
        /// CloseDownloadProgressBar disposes it and sets it back to null.
        /// </summary>
        private DownloadLicenseProgressBar m_DownloadProgressBar;
        /// <summary>
        /// Built during load before the first ReadLicense, because GetLicenseRights takes it by ref
        /// and may replace it.
        /// </summary>
        private CfgSoftware m_CfgSoftware;
        /// <summary>
        /// Filled as an out argument by ReadLicense; stays null until the first read, and a null
        /// value skips the generation-time display.
        /// </summary>
        private CfgFileInfo m_CfgFileInfo;
        /// <summary>
        /// Filled as an out argument by ReadLicense and read by every populate method and by the
        /// print page handler.
        /// </summary>
        private CfgInformation m_CfgInfo;
        /// <summary>
        /// Copied from the shared license record on every ReadLicense; one grid row is built per
        /// entry, in list order.
        /// </summary>
        private List<ProgramRight> m_PossibleRights;
        /// <summary>
        /// Rights actually granted, returned as an out argument by GetLicenseRights; used for grid
        /// values, unit totals and printing.
        /// </summary>
        private List<ProgramRight> m_Rights;
        /// <summary>
        /// Working copy of the license. Load assigns it from the shared record, GetLicenseRights
        /// may replace it through its ref argument, and the new-license dialog writes number, key
        /// and checksum into it.
        /// </summary>
        private dbLicense m_LicenseInfo = new dbLicense();
        /// <summary>
        /// Demo checkbox state captured right after the first populate; DemoStatusHasChanged
        /// compares the current box against it.
        /// </summary>
        private bool m_OldDemoCheckState;

        #endregion

        /// <summary>
        /// The two dispatcher subscriptions made here are removed in UiOnFormClosing, and only if
        /// the system reports ready at that point.
        /// </summary>
        public ObjectLicense()
        {
            InitializeComponent();

            ObjectType = UniLockObjectType.LicensSetup;
            SubObjectType = UniLockObjectType.License;

            ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadStarted += OnLicenseFileDownloadStarted;
            ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileUpdateResult += OnLicenseFileUpdateResult;

            // Loading a license file from media is offered only when the session runs on the
            // installation PC; elsewhere the button stays disabled.
            b_UpdateLicenseFromMedia.Enabled = AESession.CurrentSession.IsInstallPc;
            m_SaveChanges = false;
        }

        public UniLockObjectType ObjectType { get; set; }
        public UniLockObjectType SubObjectType { get; set; }

        /// <summary>
        /// Raised as the last step of UiOnFormLoad, after every tab has been filled and the demo
        /// baseline captured.
        /// </summary>
        public override event Action<IOperatorRights> FormLoaded;

        /// <summary>
        /// Identifies this window to the rights framework by the numeric value of
        /// UniLockObjectType.License.
        /// </summary>
        public override int WindowNumber { get { return (int) UniLockObjectType.License; } }

        /// <summary>
        /// Current operator session, attached to operator log entries and passed to SaveLicense.
        /// </summary>
        private dbSessionInfo SessionInfo
        {
            get { return OperatorSession.SessionInfo; }
        }

        /// <summary>
        /// Applies one access right to every tab page. WriteExecute and NoAccess both remove all
        /// controls of a tab and leave only a rights banner. Read keeps the controls but disables
        /// them and adds the banner. Any other right leaves the tabs untouched.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
            foreach (TabPage tabPage in tc_License.TabPages)
            {
                if (accessRight == AccessRight.WriteExecute || accessRight == AccessRight.NoAccess)
                {
                    tabPage.Controls.Clear();
                    SetTextAndIcon(tabPage, accessRight);
                }
                else if (accessRight == AccessRight.Read)
                {
                    foreach (Control control in tabPage.Controls)
                    {
                        control.Enabled = false;
                        // Moves every control down 20 pixels so the banner added by SetTextAndIcon
                        // fits above them.
                        control.Top += 20;
                    }

                    // Searches recursively by name; only the license information tab contains the
                    // update group box, so on the other tabs the result is empty and nothing is
                    // resized.
                    var groupboxes = tabPage.Controls.Find(gb_LicenseUpdate.Name, true);
                    if (groupboxes.Any())
                    {
                        var gb = groupboxes[0] as GroupBox;
                        // Compensates for the 20-pixel shift. The box starts at 348 with height
                        // 165, ending at 513. Shifted it would end at 533, past the 525-pixel
                        // page; shrunk it ends at 513 again.
                        if (gb != null)
                            gb.Height -= 20;
                    }
                    SetTextAndIcon(tabPage, accessRight);
                }
            }
        }

        /// <summary>
        /// Builds a visible, enabled PageRightsInfo banner offset 6 pixels right of its default
        /// left. It shows HasNoRights for WriteExecute or NoAccess and HasRights for anything else,
        /// then adds it to the given tab.
        /// </summary>
        public void SetTextAndIcon(TabPage tabCtrl, AccessRight right)
        {
            var pri = new PageRightsInfo();
            pri.Visible = pri.Enabled = true;
            pri.Left = pri.Left + 6;
            pri.CurrentDisplayRight = right == AccessRight.WriteExecute || right == AccessRight.NoAccess
                ? PageRight.HasNoRights
                : PageRight.HasRights;

            
            
            tabCtrl.Controls.Add(pri);

        }

        /// <summary>
        /// Lets the rights framework close the window from outside through the base class
        /// CloseForm.
        /// </summary>
        public override void ForceClose()
        {
            CloseForm();
        }

        /// <summary>
        /// Order matters: CfgSoftware must exist before UpdateProgramLicense passes it by ref, and
        /// the demo baseline must be read after populating has set the checkbox from the license.
        /// </summary>
        private void UiOnFormLoad(object sender, EventArgs e)
        {

            LoadWindowSettings(UniLockObjectType.License);

            m_CfgSoftware = new CfgSoftware
            {
                PCSNumber = (byte)PcsNumberCfg,
                ProgramVersion = SoftwareVersionCfg,
                Revision = ConfigUtils.GetProgramRevision()
            };

            // Starts from the shared license record; ReadLicense can then replace the working copy
            // through its ref argument.
            m_LicenseInfo = ULLicense.Instance.LicenseInfo.LicenseAndFileInfo;
            UpdateProgramLicense();

            // Taken after PopulateLicenseInformation has set the box from IsDemo, so only operator
            // changes count as a demo change on closing.
            m_OldDemoCheckState = cb_DeactivateLicense.Checked;

            FormLoaded?.Invoke(this);
        }

        /// <summary>
        /// Every close path ends here. After OK, a changed number or key is saved, with a
        /// confirmation only when a non-zero license is being replaced; a demo-only change is saved
        /// without asking. On any other close, both kinds of change are saved only after a Yes.
        /// Exceptions are traced and never cancel the close.
        /// </summary>
        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                //Save only if a new number is entered
                if (m_SaveChanges)
                {
                    if (LicenseHasChanged())
                    {
                        var doSave = true;
                        // A non-zero shared license number means an existing license would be
                        // overwritten, so the operator must confirm with Yes first.
                        if (ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseNumber != 0)
                        {
                            if (ShowMessageBox(UnilockResources.ObjectLicense_NewLicenseReplacedVerify, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            {
                                doSave = false;
                            }
                        }
                        else if (m_LicenseInfo.LicenseNumber == 0 || m_LicenseInfo.LicenseKey == 0)
                        {
                            // Example: shared number 0, operator enters number 5 with key 0. The
                            // number differs, so LicenseHasChanged is true. The shared number is
                            // 0, so no confirmation is asked. The working key is 0, so number, key
                            // and checksum of the shared record are zeroed before the working copy
                            // replaces it and is saved.
                            ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseNumber = 0;
                            ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseKey = 0;
                            ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseChecksum = 0;
                        }

                        if (doSave)
                        {
                            CollectDemoFlagAndSaveLicense();
                        }
                    }
                    else if (DemoStatusHasChanged())
                    {
                        CollectDemoFlagAndSaveLicense();
                    }
                }
                else
                {
                    if (LicenseHasChanged())
                    {
                        if (ShowMessageBox(UnilockResources.ObjectLicense_LicenseChangedStoreVerify, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // This branch stores the working copy and then re-reads it, but does
                            // not copy the demo checkbox into IsDemo or make the working copy the
                            // shared record.
                            SaveLicense();
                            ReadLicense();
                        }
                    }
                    else if (DemoStatusHasChanged())
                    {
                        if (ShowMessageBox(UnilockResources.ObjectLicense_LicenseChangedStoreVerify, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            CollectDemoFlagAndSaveLicense();
                        }
                    }
                }

                // ReSharper disable once PossibleNullReferenceException
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemReady())
                {
                    // Pairs with the subscriptions made in the constructor.
                    ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadStarted -= OnLicenseFileDownloadStarted;
                    ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileUpdateResult -= OnLicenseFileUpdateResult;
                }

                // close license number dialog, in case it's open
                Application.OpenForms.OfType<NewLicenseNumberDialog>().SingleOrDefault()?.Close();
            }
            catch (Exception error)
            {
                SyvotoTrace.Tracer.TraceError("ObjectLicense::UIOnFormClosing  Exception  {0}", error.ToString());
            }
        }

        /// <summary>
        /// Marks the close as confirmed so UiOnFormClosing saves without asking.
        /// </summary>
        private void UiOnOk(object sender, EventArgs e)
        {
            m_SaveChanges = true;
            Close();
        }

        /// <summary>
        /// Closing with the window's own close box also reaches UiOnFormClosing with the flag
        /// false, the same as Cancel.
        /// </summary>
        private void UiOnCancel(object sender, EventArgs e)
        {
            m_SaveChanges = false;
            Close();
        }

        /// <summary>
        /// Only changes the working copy; nothing is stored until the window closes.
        /// UpdateProgramLicense then re-reads rights and config for the new number and key through
        /// the ref argument and redraws all tabs.
        /// </summary>
        private void UiOnNewLicense(object sender, EventArgs e)
        {
            var dialog = new NewLicenseNumberDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_LicenseInfo.LicenseNumber = dialog.LicenseNumber;
                m_LicenseInfo.LicenseKey = (uint) dialog.LicenseKey;
                m_LicenseInfo.LicenseChecksum = dialog.LicenseChecksum;
                UpdateProgramLicense();
            }
        }

        private void UiOnUpdateLicenseFromWeb(object sender, EventArgs e)
        {
            try
            {
                // The disabled web button marks a running download from this form;
                // OnLicenseFileDownloadStarted reads that flag and CloseDownloadProgressBar clears
                // it.
                b_UpdateLicenseFromWeb.Enabled = false;

                // Subscribed before the download starts so no early progress or result event is
                // missed; CloseDownloadProgressBar removes it again.
                ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadResult += OnLicenseFileDownloadResult;

                // Init the progress bar
                m_DownloadProgressBar = new DownloadLicenseProgressBar();
                m_DownloadProgressBar.Cancel += UiOnCancelLicenseFileDownload;
                m_DownloadProgressBar.Show();
                // Lets the new progress window paint before the download request runs on the UI
                // thread.
                Application.DoEvents();

                ULServiceClient.UniqueInstance.EventLicenseFile.StartLicenseFileDownload();

                var executedLog = new dbLogEntry(PollingLogNumber.OpenLicenseDownloadForm, SessionInfo)
                {
                    OperatorLogObjectType = (int) UniLockObjectType.License
                };

                ULServiceClient.UniqueInstance.Data.SaveOperatorLog(executedLog);
            }
            catch (Exception error)
            {
                // Undoes the button state and result subscription so the operator can try again
                // after a failed start.
                b_UpdateLicenseFromWeb.Enabled = true;

                ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadResult -= OnLicenseFileDownloadResult;

                SyvotoTrace.Tracer.TraceError("ObjectLicense::UIOnUpdateLicenseFromWeb  Exception  {0}", error.ToString());
                ShowMessageBox("Der opstod en fejl ved opdatering af licensfil fra internet.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, UException.Get(error));
            }
        }

        /// <summary>
        /// Only recolors the days-left label: red when demo mode is checked or no days remain,
        /// black otherwise. Setting Checked in code also runs this handler.
        /// </summary>
        private void UiOnDeactivateLicense(object sender, EventArgs e)
        {
            if (cb_DeactivateLicense.Checked || (m_LicenseInfo != null && m_LicenseInfo.NumberOfDaysLeft == 0))
                l_DemoLicenseDaysLeft.ForeColor = Color.Red;
            else
                l_DemoLicenseDaysLeft.ForeColor = Color.Black;
        }

        private void UiOnUpdateLicenseFromMedia(object sender, EventArgs e)
        {
            // Cleared so the dialog does not preselect the designer default or the previously
            // chosen file.
            openFileDialogFromMedia.FileName = "";

            if (openFileDialogFromMedia.ShowDialog() == DialogResult.OK)
            {
                var filename = openFileDialogFromMedia.FileName;

                try
                {
                    if (!File.Exists(filename))
                    {
                        ShowMessageBox("Den valgte licensfil  (" + filename + ")  blev ikke fundet.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    
                    // Subscribes the download-result handler for this update as well; its terminal
                    // branches call CloseDownloadProgressBar, which removes the subscription
                    // again.
                    ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadResult += OnLicenseFileDownloadResult;

                    var cfgFilePath = UnilockFolders.GetFilename(UnilockFileType.LicFileNew);
                    // Overwrites any earlier copy at the fixed new-license-file path, so the
                    // service always reads the file from the same place.
                    File.Copy(filename, cfgFilePath, true);
                    
                    // Only starts the update; the outcome arrives through the
                    // LicenseFileUpdateResult event handled by OnLicenseFileUpdateResult.
                    ULServiceClient.UniqueInstance.EventLicenseFile.UpdateLicenseFile(cfgFilePath);

                    var executedLog = new dbLogEntry(PollingLogNumber.OpenLicenseFileUpdateRequestLocal, SessionInfo)
                    {
                        OperatorLogObjectType = (int) UniLockObjectType.License
                    };

                    ULServiceClient.UniqueInstance.Data.SaveOperatorLog(executedLog);
                }
                catch (UnauthorizedAccessException error)
                {
                    SyvotoTrace.Tracer.TraceError("ObjectLicense::UIOnUpdateLicenseFromMedia  UnauthorizedAccessException  {0}", error.ToString());
                    ShowMessageBox("Du har ikke retigheder til at kopiere licensfilen.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, UException.Get(error));
                }
                catch (Exception error)
                {
                    SyvotoTrace.Tracer.TraceError("ObjectLicense::UIOnUpdateLicenseFromMedia  Exception  {0}", error.ToString());
                    ShowMessageBox("Der opstod en fejl ved opdatering af licensfil fra medie.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, UException.Get(error));
                }
            }
        }

        /// <summary>
        /// Shows the description of the clicked row's module. The mapping is by row position, not
        /// by the row's RightID, so it matches only while m_PossibleRights lists the rights in this
        /// same order. Rows past 13 leave the text unchanged.
        /// </summary>
        private void UiOnLicenseRightsModuleDescription(object sender, EventArgs e)
        {
            if (dgv_LicenseRights.CurrentCell == null)
                return;

            switch (dgv_LicenseRights.CurrentCell.RowIndex)
            {
                case 0:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.UnilockGlobal);
                    break;
                case 1:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.UnilockPlus);
                    break;
                case 2:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.AsyncIo);
                    break;
                case 3:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.TimeOutChannels);
                    break;
                case 4:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.Ethernet);
                    break;
                case 5:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.TimeSchedule);
                    break;
                case 6:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.ExtendedLogs);
                    break;
                case 7:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.SecurityLevel);
                    break;
                case 8:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.GlobalAntiPassback);
                    break;
                case 9:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.EmailNotifications);
                    break;
                case 10:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.PersonelView);
                    break;
                case 11:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.ExtendDualAccess);
                    break;
                case 12:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.ExtendMultiAccess);
                    break;
                case 13:
                    tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.Abris);
                    break;
                default:
                    break;
            }
        }

        private void UiOnPrintLicenseCertificate(object sender, EventArgs e)
        {

            // The print dialog is bound to printDocument1 in the designer; Print raises PrintPage,
            // which UiOnPrintPage renders.
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        private void UiOnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ppea)
        {
            // Hands the current license, config info and both rights lists to the printer object,
            // which is disposed after each page.
            using (var printer = new ObjectPrintLicense(m_LicenseInfo, m_CfgInfo, m_Rights, m_PossibleRights, ppea))
            {
                printer.PrintLicense();
            }
        }

        /// <summary>
        /// Called by the progress bar's Cancel event. Whatever the service call does, the finally
        /// block closes the bar, unsubscribes the result handler and re-enables the web button.
        /// </summary>
        private void UiOnCancelLicenseFileDownload()
        {
            try
            {
                ULServiceClient.UniqueInstance.EventLicenseFile.CancelLicenseFileDownload();
            }
            catch (Exception error)
            {
                SyvotoTrace.Tracer.TraceError("ObjectLicense::UIOnCancelLicenseFileDownload  Exception  {0}", error.ToString());
            }
            finally
            {
                CloseDownloadProgressBar();
            }
        }

        /// <summary>
        /// Refills all four tabs from the fields last set by ReadLicense; UpdateProgramLicense
        /// always calls it right after a read.
        /// </summary>
        private void PopulateLicence()
        {
            PopulateLicenseInformation();
            PopulateSupplierInformation();
            PopulateLicensRights();
            PopulateLicenseUpdateAgreement();
        }

        private void PopulateLicenseInformation()
        {
            // With no customer strings at all, the customer fields are blanked instead of keeping
            // values from a previous license.
            if (m_CfgInfo.CustomerStrings == null || m_CfgInfo.CustomerStrings.NumberOfStrings == 0)
            {
                tb_LicenceName.Text = string.Empty;
                tb_CustomerName.Text = string.Empty;
                tb_CustomerAddress.Text = string.Empty;
                tb_CustomerZip.Text = string.Empty;
                tb_CustomerPhone.Text = string.Empty;
            }
            else
            {
                tb_LicenceName.Text = m_CfgInfo.CustomerStrings.GetString(CustomerStringType.IndividualName);
                tb_CustomerName.Text = m_CfgInfo.CustomerStrings.GetString(CustomerStringType.CustomerName);
                tb_CustomerAddress.Text = m_CfgInfo.CustomerStrings.GetString(CustomerStringType.Address);
                tb_CustomerZip.Text = m_CfgInfo.CustomerStrings.GetString(CustomerStringType.Zip);
                tb_CustomerPhone.Text = m_CfgInfo.CustomerStrings.GetString(CustomerStringType.Phone);
            }
            
            tb_LicenseNumber.Text = ConvertUtil.ConvertToHexString(m_LicenseInfo.LicenseNumber, 2, ".", true, 8);
            // The key text is the formatted key followed by a dot and the formatted checksum.
            tb_LicenseKey.Text = string.Format("{0}.{1}", ConvertUtil.ConvertToHexString(m_LicenseInfo.LicenseKey, 2, ".", true, 8), ConvertUtil.ConvertToHexString(m_LicenseInfo.LicenseChecksum, 0, "", true, 2));
            // Shows the configured license file path when that file exists, otherwise the default
            // server license file path.
            l_LicenseFileLocation.Text = File.Exists(ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath) ? ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath : UnilockFolders.GetFilename(UnilockFileType.LicFileServer);

            if (m_CfgFileInfo != null)
            {
                // A MinValue generation time marks the file as missing and is shown in red with a
                // not-found text.
                if (m_CfgFileInfo.CfgFileGeneratingTime == DateTime.MinValue)
                {
                    l_CurrentLicenseCreatedDate.Text = UnilockResources.ObjectLicense_FileNotFound;
                    l_CurrentLicenseCreatedDate.ForeColor = Color.Red;
                }
                else
                {
                    l_CurrentLicenseCreatedDate.Text = FormatUtils.FormatTime_YMD_KL_HM(m_CfgFileInfo.CfgFileGeneratingTime);
                    l_CurrentLicenseCreatedDate.ForeColor = SystemColors.ControlText;
                }
            }

            // Demo license
            var numberOfDays = m_LicenseInfo.NumberOfDaysLeft;
            l_DemoLicenseDaysLeft.Text = string.Format(UnilockResources.ObjectLicense_DaysLeft, numberOfDays);
            // Setting Checked here fires UiOnDeactivateLicense, which recolors the label; the
            // branches below set the final color after it.
            cb_DeactivateLicense.Checked = m_LicenseInfo.IsDemo;
            // Zero or negative days left replaces the day count with the poller's expired-license
            // text, flattened to one line, in red.
            if (numberOfDays <= 0)
            {
                var name = string.Empty;
                ULPollerController.GetStatusDescription(System.Globalization.CultureInfo.CurrentUICulture, PollerStatusEnum.LicenseExpired, out name);
                l_DemoLicenseDaysLeft.Text = name.Replace(Environment.NewLine, " ");
                l_DemoLicenseDaysLeft.ForeColor = Color.Red;
            }
            else if (m_LicenseInfo.IsDemo)
            {
                l_DemoLicenseDaysLeft.ForeColor = Color.Red;
            }
            else
            {
                l_DemoLicenseDaysLeft.ForeColor = Color.Black;
            }
        }

        private void PopulateSupplierInformation()
        {
            // The null-conditional chain turns a missing config or vendor string set into null,
            // and null > 0 is false, so the fields are cleared.
            if (m_CfgInfo?.VendorStrings?.NumberOfStrings > 0)
            {
                tb_SupplierName.Text = m_CfgInfo.VendorStrings.GetString(VendorStringType.ServiceCompany);
                tb_SupplierAddress.Text = m_CfgInfo.VendorStrings.GetString(VendorStringType.Address);
                tb_SupplierPhone.Text = m_CfgInfo.VendorStrings.GetString(VendorStringType.Phone);
                tb_SupplierZip.Text = m_CfgInfo.VendorStrings.GetString(VendorStringType.Zip);
            }
            else
            {
                tb_SupplierName.Text = string.Empty;
                tb_SupplierAddress.Text = string.Empty;
                tb_SupplierZip.Text = string.Empty;
                tb_SupplierPhone.Text = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the rights grid with one row per possible right. Its first cell is either a
        /// number or a checkbox, depending on whether the right carries a value. Every cell is
        /// read-only, and the description box is reset to the first module.
        /// </summary>
        private void PopulateLicensRights()
        {
            tb_LicensRightsModulDescription.Text = ProgramLicense.GetModuleDescription(PcsNumberCfg, ModuleDescriptionStatus, LicenseRight.UnilockGlobal);
            dgv_LicenseRights.Rows.Clear();

            // ReSharper disable once PossibleNullReferenceException
            if (m_PossibleRights != null && m_PossibleRights.Count != 0)
            {
                foreach (var possibleRight in m_PossibleRights)
                {
                    // SingleOrDefault throws if two granted rights share a RightID; with none, the
                    // right counts as not granted.
                    var right = m_Rights.SingleOrDefault((l) => l.RightID == possibleRight.RightID);
                    var row = new DataGridViewRow();

                    // Countable rights show their granted value, or 0 when not granted, in a text
                    // cell that replaces the column's checkbox type for this row.
                    if (possibleRight.CanHaveNumber)
                    {
                        row.Cells.Add(new DataGridViewTextBoxCell
                        {
                            Value = right != null ? right.RightValue : (ushort)0
                        });
                    }
                    else
                    {
                        row.Cells.Add(new DataGridViewCheckBoxCell
                        {
                            Value = right != null
                        });
                    }

                    row.Cells.Add(new DataGridViewTextBoxCell
                    {
                        Value = possibleRight.RightName
                    });

                    row.Cells.Add(new DataGridViewTextBoxCell
                    {
                        Value = possibleRight.ModuleUnits.ToString()
                    });

                    row.Cells.Add(new DataGridViewTextBoxCell
                    {
                        Value = possibleRight.OrderNumber
                    });

                    foreach (var cell in row.Cells)
                    {
                        ((DataGridViewCell) cell).ReadOnly = true;
                    }

                    dgv_LicenseRights.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Sums license units and derives the yearly update price. Flag rights add their
        /// ModuleUnits. UnilockGlobal with a value above 30 is capped at 30 times its units. Other
        /// countable rights add value times units. Example: a flag right with 2 units,
        /// UnilockGlobal 40 with 1 unit and a countable right 3 with 5 units give 2 + 30 + 15 = 47.
        /// </summary>
        private void PopulateLicenseUpdateAgreement()
        {
            var numberOfLicenseUnits = default(int);

            if (m_Rights != null && m_Rights.Count > 0)
            {
                foreach (var right in m_Rights)
                {
                    if (!right.CanHaveNumber)
                    {
                        numberOfLicenseUnits += right.ModuleUnits;
                    }
                    else if (right.RightID == LicenseRight.UnilockGlobal && right.RightValue > 30)
                    {
                        numberOfLicenseUnits += (30 * right.ModuleUnits);
                    }
                    else
                    {
                        numberOfLicenseUnits += (right.RightValue * right.ModuleUnits);
                    }
                }
            }

            // Prices are shown only when the DemoMode bit is clear in the config status and a
            // creation date exists.
            var showPrice = ((int)m_CfgInfo.Status & (int)LicenseFlags.DemoMode) == 0;
            showPrice = showPrice && m_CfgInfo.LicenseCreationDate != DateTime.MinValue;

            if (showPrice)
            {
                var expireYear = default(int);
                // If the last upgrade year is the current year or later, the expression reduces to
                // LastUpgradeDate.Year + 1, so the priced span is always one year.
                if (m_CfgInfo.LastUpgradeDate.Year >= DateTime.Now.Year)
                {
                    expireYear = DateTime.Now.Year + (m_CfgInfo.LastUpgradeDate.Year - DateTime.Now.Year + 1);
                }
                else if (m_CfgInfo.LastUpgradeDate.Year < DateTime.Now.Year && DateTime.Now.Month > 6)
                {
                    expireYear = DateTime.Now.Year + 1;
                }
                else if (m_CfgInfo.LastUpgradeDate.Year < DateTime.Now.Year)
                {
                    expireYear = DateTime.Now.Year;
                }

                l_LicenseUpdatePriceHeader.Text = string.Format(UnilockResources.ObjectLicense_UpgradePrice, FormatUtils.FormatTime_YMD(m_CfgInfo.LastUpgradeDate), expireYear + "-12-31");

                // A tenth of the unit total, as a float; 47 units give 4.7 per year.
                var unitsPrYear = (float)(numberOfLicenseUnits * 0.1);
                // Example: last upgrade one year before the current year and a date after June
                // gives expireYear two years past it, so the price is 2 × 4.7 = 9.4; in or before
                // June it is 1 × 4.7.
                var price = (expireYear - m_CfgInfo.LastUpgradeDate.Year) * unitsPrYear;

                tb_LicenseCurrentDate.Text = FormatUtils.FormatTime_YMD(m_CfgInfo.LicenseCreationDate);
                tb_LicenseCurrentChanged.Text = FormatUtils.FormatTime_YMD(m_CfgInfo.LicenseEditedDate);
                tb_LicenseCurrentExpire.Text = FormatUtils.FormatTime_YMD(m_CfgInfo.LastUpgradeDate);

                tb_LicenseUpdateNumberOfLicenses.Text = numberOfLicenseUnits.ToString();
                // Invariant culture keeps the decimal point independent of the operator's regional
                // settings.
                tb_LicenseUpdateUnitesPrYear.Text = unitsPrYear.ToString(System.Globalization.CultureInfo.InvariantCulture);
                tb_LicenseUpdatePrice.Text = price.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                tb_LicenseCurrentDate.Text = tb_LicenseCurrentChanged.Text = tb_LicenseCurrentExpire.Text = "--";
                tb_LicenseUpdateNumberOfLicenses.Text = tb_LicenseUpdateUnitesPrYear.Text = tb_LicenseUpdatePrice.Text = "0";
            }

            // Set in both branches, so the auto-renew box always reflects the current config.
            cbAutoRenew.Checked = m_CfgInfo.AutomaticRenew;
        }

        /// <summary>
        /// Closes this window when a license download starts on another client host. If the event
        /// carries no LicenseFileDownload, the window closes only while its own web button is
        /// disabled. Runs on the event thread, so Close is marshalled through SafeInvoker.
        /// </summary>
        private void OnLicenseFileDownloadStarted(ULPollerServerEventArgs obj)
        {
            try
            {
                var close = !b_UpdateLicenseFromWeb.Enabled;

                if (obj.PollerData is LicenseFileDownload)
                {
                    close = ((LicenseFileDownload) obj.PollerData).ClientHostname != AESession.CurrentSession.ClientHostname;
                }

                if (close)
                {
                    SafeInvoker.Call(new Action(Close), this);
                }
            }
            catch (Exception error)
            {
                SyvotoTrace.Tracer.TraceError("ObjectLicense::OnLicenseFileDownloadStarted  Exception  {0}", error.ToString());
            }
        }

        /// <summary>
        /// Runs the handling on a task that marshals it back to the UI thread. Progress events
        /// update the bar; cancel, completion, error and invalid-file events close the bar, which
        /// also unsubscribes this handler and re-enables the web button.
        /// </summary>
        private void OnLicenseFileDownloadResult(ULPollerServerEventArgs obj)
        {
            Task.Factory.StartNew(
                () =>
                {
                    SafeInvoker.Call(
                        new Action(() =>
                        {
                            try
                            {
                                var container = obj.PollerData;
                                if (container is LicenseFileDownload data)
                                {
                                    switch (data.Result)
                                    {
                                        case LicenseFileDownloadResultType.Downloading:
                                            if (m_DownloadProgressBar != null)
                                            {
                                                m_DownloadProgressBar.ProgressBarValue = data.Progress;
                                            }
                                            break;

                                        case LicenseFileDownloadResultType.Canceled:
                                            CloseDownloadProgressBar();
                                            break;

                                        case LicenseFileDownloadResultType.Completed:
                                            CloseDownloadProgressBar();
                                            break;

                                        case LicenseFileDownloadResultType.Error:
                                            SyvotoTrace.Tracer.TraceError("ObjectLicense::OnLicenseFileDownloadResult  Error  {0}", data.Exception.ToString());
                                            CloseDownloadProgressBar();
                                            ShowMessageBox("Der opstod en fejl i forbindelse med opdatering af licensfilen fra internet.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, data.Exception);
                                            break;

                                        case LicenseFileDownloadResultType.InvalidFile:
                                            CloseDownloadProgressBar();
                                            ShowMessageBox("Den hentede licensfil har ikke et gyldigt format.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            break;
                                    }
                                }
                            }
                            catch (Exception error)
                            {
                                SyvotoTrace.Tracer.TraceError("ObjectLicense::OnLicenseFileDownloadResult  Exception  {0}", error.ToString());
                            }
                        }), this);
                });
        }

        /// <summary>
        /// Marshals to the UI thread like the download handler. A completed update reloads the
        /// window; a missing or empty temporary file or an error is reported with a message, and
        /// other results are ignored.
        /// </summary>
        private void OnLicenseFileUpdateResult(ULPollerServerEventArgs obj)
        {
            Task.Factory.StartNew(
                () =>
                {
                    SafeInvoker.Call(
                        new Action(() =>
                        {
                            try
                            {
                                if (obj.PollerData is LicenseFileUpdate container)
                                {
                                    switch (container.Result)
                                    {
                                        case LicenseFileUpdateResultType.Completed:
                                            UpdateLicenseFileCompleted(container);
                                            break;

                                        case LicenseFileUpdateResultType.MissingFileNewCfg:
                                            ShowMessageBox("Opdatering af licensfilen mislykkedes,\r\nmidlertidig licensfilen  (" + container.LicenseFilePath + ")  ikke fundet.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            break;

                                        case LicenseFileUpdateResultType.EmptyFileNewCfg:
                                            ShowMessageBox("Opdatering af licensfilen mislykkedes,\r\nmidlertidig licensfilen  (" + container.LicenseFilePath + ")  er tom.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            break;

                                        case LicenseFileUpdateResultType.Error:
                                            ShowMessageBox("Der opstod en fejl i forbindelse med opdatering af licensfilen.", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, container.Exception);
                                            break;
                                    }
                                }
                            }
                            catch (Exception error)
                            {
                                SyvotoTrace.Tracer.TraceError("ObjectLicense::OnLicenseFileUpdateResult  Exception  {0}", error.ToString());
                            }
                        }), this);
                });
        }

        /// <summary>
        /// Reloads and redraws everything from the service. It then unchecks demo mode, which
        /// counts as a demo change on closing if the box was checked at load.
        /// </summary>
        private void UpdateLicenseFileCompleted(LicenseFileUpdate message)
        {
            try
            {
                UpdateProgramLicense();
                cb_DeactivateLicense.Checked = false;
                
                // A MinValue old generation time means no license file existed before, so an
                // installed message is shown instead of a replaced message.
                var infoText = message.OldGeneratingTime == DateTime.MinValue
                    ? string.Format(UnilockResources.ObjectLicense_NewLicenseInstalled, m_CfgInfo.CfgFilePath, FormatUtils.FormatTime_YMD_KL_HM(message.NewGeneratingTime))
                    : string.Format(UnilockResources.ObjectLicense_NewLicenseReplaced, FormatUtils.FormatTime_YMD_KL_HM(message.OldGeneratingTime), FormatUtils.FormatTime_YMD_KL_HM(message.NewGeneratingTime));

                ShowMessageBox(infoText, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                l_CurrentLicenseCreatedDate.Text = FormatUtils.FormatTime_YMD_KL_HM(message.NewGeneratingTime);
            }
            catch (Exception error)
            {
                SyvotoTrace.Tracer.TraceError("ObjectLicense::UpdateLicenseFileCompleted  Exception  {0}", error.ToString());
            }
        }

        /// <summary>
        /// Tears down the progress bar if there is one. The finally block always removes the result
        /// subscription and re-enables the web button, also after a media update where no bar was
        /// created.
        /// </summary>
        private void CloseDownloadProgressBar()
        {
            try
            {
                if (m_DownloadProgressBar != null)
                {
                    // Detached first so the closing bar can no longer reach
                    // UiOnCancelLicenseFileDownload.
                    m_DownloadProgressBar.Cancel -= UiOnCancelLicenseFileDownload;
                    m_DownloadProgressBar.Close();
                    m_DownloadProgressBar.Dispose();
                    m_DownloadProgressBar = null;
                }
            }
            catch (Exception error)
            {
                SyvotoTrace.Tracer.TraceError("ObjectLicense::CloseDownloadProgressBar  Exception  {0}", error.ToString());
            }
            finally
            {
                ULServiceClient.UniqueInstance.EventDispatcher.LicenseFileDownloadResult -= OnLicenseFileDownloadResult;
                b_UpdateLicenseFromWeb.Enabled = true;
            }
        }

        /// <summary>
        /// Compares only number and key against the shared record; a checksum-only difference does
        /// not count as a change.
        /// </summary>
        private bool LicenseHasChanged()
        {
            return ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseNumber != m_LicenseInfo.LicenseNumber ||
                   ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseKey != m_LicenseInfo.LicenseKey;
        }

        private bool DemoStatusHasChanged()
        {
            return cb_DeactivateLicense.Checked != m_OldDemoCheckState;
        }

        private void UpdateProgramLicense()
        {
            ReadLicense();
            PopulateLicence();
        }

        /// <summary>
        /// GetLicenseRights may replace the working copy and software record through ref, and fills
        /// rights, config and file info through out. The shared rights list is updated only on an
        /// OK result, while the possible rights are refreshed from the shared record every time.
        /// </summary>
        private void ReadLicense()
        {
            if (ULServiceClient.UniqueInstance.Data.GetLicenseRights(ref m_LicenseInfo, ref m_CfgSoftware, out m_Rights, out m_CfgInfo, out m_CfgFileInfo) == LicenseResult.OK)
            {
                ULLicense.Instance.UpdateRights(m_Rights);
            }
            m_PossibleRights = ULLicense.Instance.LicenseInfo.PossibleRights;
        }

        /// <summary>
        /// Marks the working copy active and stores it for the current session; any result other
        /// than OK shows the store-error resource text.
        /// </summary>
        private void SaveLicense()
        {
            m_LicenseInfo.Active = true;
            
            if (ULServiceClient.UniqueInstance.Data.SaveLicense(SessionInfo, m_LicenseInfo, true, true) != UniLockDBResult.OK)
            {
                ShowMessageBox(string.Format(UnilockResources.ObjectLicense_ErrorStoringLicenseNumber));
            }
        }

        /// <summary>
        /// Copies the checkbox into IsDemo and makes the working copy the shared record before
        /// storing it, so other readers of ULLicense.Instance see the saved values.
        /// </summary>
        private void CollectDemoFlagAndSaveLicense()
        {
            m_LicenseInfo.IsDemo = cb_DeactivateLicense.Checked;
            ULLicense.Instance.LicenseInfo.LicenseAndFileInfo = m_LicenseInfo;
            SaveLicense();
        }

        /// <summary>
        /// The designer code never assigns components, so it stays null here and only the base
        /// class dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private TabControl tc_License;
        private TabPage tp_LicenseInformation;
        private TabPage tp_SupplierInformation;
        private TabPage tp_LicenseRights;
        private TabPage tp_LicenseUpdateAgreement;
        private TextBox tb_LicenseKey;
        private TextBox tb_LicenseNumber;
        private Label l_LicenseKeyHeader;
        private Label l_LicenseNumberHeader;
        private TextBox tb_CustomerPhone;
        private TextBox tb_CustomerZip;
        private TextBox tb_CustomerAddress;
        private TextBox tb_CustomerName;
        private TextBox tb_LicenceName;
        private Label l_CustomerPhoneHeader;
        private Label l_CustomerZipHeader;
        private Label l_CustomerAddressHeader;
        private Label l_CustomerNameHeader;
        private Label l_LicenceNameHeader;
        private GroupBox gb_LicenseState;
        /// <summary>
        /// Checked means demo mode: it is loaded from and saved to IsDemo, and it turns the
        /// days-left label red.
        /// </summary>
        private CheckBox cb_DeactivateLicense;
        private Button b_NewLicense;
        private Label l_DeactivateLicenseDescription;
        /// <summary>
        /// SetOperatorRights finds this box by name to shorten it in read-only mode.
        /// </summary>
        private GroupBox gb_LicenseUpdate;
        private Label l_CurrentLicenseCreatedHeader;
        private Label l_DemoLicenseDaysLeft;
        /// <summary>
        /// Its Enabled state doubles as the marker for a running web download started from this
        /// window.
        /// </summary>
        private Button b_UpdateLicenseFromWeb;
        private Button b_UpdateLicenseFromMedia;
        private Label l_CurrentLicenseCreatedDate;
        private TextBox tb_SupplierPhone;
        private TextBox tb_SupplierZip;
        private TextBox tb_SupplierAddress;
        private TextBox tb_SupplierName;
        private Label l_SupplierPhoneHeader;
        private Label l_SupplierZipHeader;
        private Label l_SupplicerAddressHeader;
        private Label l_SupplierNameHeader;
        /// <summary>
        /// Grid row positions are mapped to fixed LicenseRight values by
        /// UiOnLicenseRightsModuleDescription.
        /// </summary>
        private DataGridView dgv_LicenseRights;
        private Button b_Ok;
        private Button b_Cancel;
        private Button b_PrintLicenseCertificate;
        private TextBox tb_LicensRightsModulDescription;
        private Label l_LicensRightsModulDescriptionHeader;
        private GroupBox gb_LicenseCurrentDate;
        private TextBox tb_LicenseCurrentExpire;
        private TextBox tb_LicenseCurrentChanged;
        private TextBox tb_LicenseCurrentDate;
        private Label l_LicenseCurrentExpireHeader;
        private Label l_LicenseCurrentChangedHeader;
        private Label l_LicenseCurrentDateHeader;
        private GroupBox gb_LicenseUpdatePrice;
        private TextBox tb_LicenseUpdatePrice;
        private TextBox tb_LicenseUpdateUnitesPrYear;
        private TextBox tb_LicenseUpdateNumberOfLicenses;
        private Label l_LicenseUpdatePriceHeader;
        private Label l_LicenseUpdateUnitesPrYearHeader;
        private Label l_LicenseUpdateNumberOfLicensesHeader;
        private Label l_LicenseUpdatePrice;
        private Label l_LicenseUpdatePriceUnits;
        private Label tb_LicenseUpdateUnitesPrYearUnits;
        private GroupBox gb_CustomerInformation;
        private GroupBox gb_SupplierInformation;
        private Label l_UpdateLicenseFromWebTrailer;
        private Label l_UpdateLicenseFromDiskTrailer;
        private OpenFileDialog openFileDialogFromMedia;
        private PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// The first column is typed as a checkbox column, but PopulateLicensRights places a text
        /// cell in it for countable rights.
        /// </summary>
        private DataGridViewCheckBoxColumn Column_Licens_Rettigheder2;
        private DataGridViewTextBoxColumn Column_Licens_Rettigheder3;
        private DataGridViewTextBoxColumn Column_Licens_Rettigheder4;
        private DataGridViewTextBoxColumn Column_Licens_Rettigheder5;
        private Label l_LicenseFileLocation;
        private Label l_LicenseFileLocationHeader;
        private PictureBox HeaderPictureText;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Label label1;
        private CheckBox cbAutoRenew;

        /// <summary>
        /// Designer layout. Besides placing controls, it wires the button, checkbox, grid click,
        /// print page, load and closing handlers used above. It also makes OK the accept button and
        /// Cancel the cancel button, so Enter and Escape reach UiOnOk and UiOnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectLicense));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.tc_License = new TabControl();
            this.tp_LicenseInformation = new TabPage();
            this.gb_CustomerInformation = new GroupBox();
            this.l_LicenceNameHeader = new Label();
            this.l_CustomerNameHeader = new Label();
            this.l_CustomerAddressHeader = new Label();
            this.b_NewLicense = new Button();
            this.l_CustomerZipHeader = new Label();
            this.tb_LicenseKey = new TextBox();
            this.l_CustomerPhoneHeader = new Label();
            this.tb_LicenseNumber = new TextBox();
            this.tb_LicenceName = new TextBox();
            this.l_LicenseKeyHeader = new Label();
            this.tb_CustomerName = new TextBox();
            this.l_LicenseNumberHeader = new Label();
            this.tb_CustomerAddress = new TextBox();
            this.tb_CustomerPhone = new TextBox();
            this.tb_CustomerZip = new TextBox();
            this.gb_LicenseUpdate = new GroupBox();
            this.l_LicenseFileLocation = new Label();
            this.l_LicenseFileLocationHeader = new Label();
            this.l_UpdateLicenseFromWebTrailer = new Label();
            this.l_UpdateLicenseFromDiskTrailer = new Label();
            this.b_UpdateLicenseFromWeb = new Button();
            this.b_UpdateLicenseFromMedia = new Button();
            this.l_CurrentLicenseCreatedDate = new Label();
            this.l_CurrentLicenseCreatedHeader = new Label();
            this.gb_LicenseState = new GroupBox();
            this.l_DemoLicenseDaysLeft = new Label();
            this.l_DeactivateLicenseDescription = new Label();
            this.cb_DeactivateLicense = new CheckBox();
            this.tp_SupplierInformation = new TabPage();
            this.gb_SupplierInformation = new GroupBox();
            this.l_SupplierNameHeader = new Label();
            this.tb_SupplierPhone = new TextBox();
            this.l_SupplicerAddressHeader = new Label();
            this.tb_SupplierZip = new TextBox();
            this.l_SupplierZipHeader = new Label();
            this.tb_SupplierAddress = new TextBox();
            this.l_SupplierPhoneHeader = new Label();
            this.tb_SupplierName = new TextBox();
            this.tp_LicenseRights = new TabPage();
            this.l_LicensRightsModulDescriptionHeader = new Label();
            this.tb_LicensRightsModulDescription = new TextBox();
            this.dgv_LicenseRights = new DataGridView();
            this.Column_Licens_Rettigheder2 = new DataGridViewCheckBoxColumn();
            this.Column_Licens_Rettigheder3 = new DataGridViewTextBoxColumn();
            this.Column_Licens_Rettigheder4 = new DataGridViewTextBoxColumn();
            this.Column_Licens_Rettigheder5 = new DataGridViewTextBoxColumn();
            this.tp_LicenseUpdateAgreement = new TabPage();
            this.gb_LicenseUpdatePrice = new GroupBox();
            this.l_LicenseUpdatePriceUnits = new Label();
            this.tb_LicenseUpdateUnitesPrYearUnits = new Label();
            this.tb_LicenseUpdatePrice = new TextBox();
            this.tb_LicenseUpdateUnitesPrYear = new TextBox();
            this.tb_LicenseUpdateNumberOfLicenses = new TextBox();
            this.l_LicenseUpdatePriceHeader = new Label();
            this.l_LicenseUpdateUnitesPrYearHeader = new Label();
            this.l_LicenseUpdateNumberOfLicensesHeader = new Label();
            this.l_LicenseUpdatePrice = new Label();
            this.gb_LicenseCurrentDate = new GroupBox();
            this.label1 = new Label();
            this.cbAutoRenew = new CheckBox();
            this.tb_LicenseCurrentExpire = new TextBox();
            this.tb_LicenseCurrentChanged = new TextBox();
            this.tb_LicenseCurrentDate = new TextBox();
            this.l_LicenseCurrentExpireHeader = new Label();
            this.l_LicenseCurrentChangedHeader = new Label();
            this.l_LicenseCurrentDateHeader = new Label();
            this.b_Ok = new Button();
            this.b_Cancel = new Button();
            this.b_PrintLicenseCertificate = new Button();
            this.openFileDialogFromMedia = new OpenFileDialog();
            this.printDialog1 = new PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.HeaderPictureText = new PictureBox();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.tc_License.SuspendLayout();
            this.tp_LicenseInformation.SuspendLayout();
            this.gb_CustomerInformation.SuspendLayout();
            this.gb_LicenseUpdate.SuspendLayout();
            this.gb_LicenseState.SuspendLayout();
            this.tp_SupplierInformation.SuspendLayout();
            this.gb_SupplierInformation.SuspendLayout();
            this.tp_LicenseRights.SuspendLayout();
            ((ISupportInitialize)(this.dgv_LicenseRights)).BeginInit();
            this.tp_LicenseUpdateAgreement.SuspendLayout();
            this.gb_LicenseUpdatePrice.SuspendLayout();
            this.gb_LicenseCurrentDate.SuspendLayout();
            ((ISupportInitialize)(this.HeaderPictureText)).BeginInit();
            this.SuspendLayout();
            // 
            // tc_License
            // 
            this.tc_License.Controls.Add(this.tp_LicenseInformation);
            this.tc_License.Controls.Add(this.tp_SupplierInformation);
            this.tc_License.Controls.Add(this.tp_LicenseRights);
            this.tc_License.Controls.Add(this.tp_LicenseUpdateAgreement);
            this.tc_License.Location = new Point(15, 106);
            this.tc_License.Name = "tc_License";
            this.tc_License.SelectedIndex = 0;
            this.tc_License.Size = new Size(594, 551);
            this.tc_License.TabIndex = 0;
            // 
            // tp_LicenseInformation
            // 
            this.tp_LicenseInformation.Controls.Add(this.gb_CustomerInformation);
            this.tp_LicenseInformation.Controls.Add(this.gb_LicenseUpdate);
            this.tp_LicenseInformation.Controls.Add(this.gb_LicenseState);
            this.tp_LicenseInformation.Location = new Point(4, 22);
            this.tp_LicenseInformation.Name = "tp_LicenseInformation";
            this.tp_LicenseInformation.Padding = new Padding(3);
            this.tp_LicenseInformation.Size = new Size(586, 525);
            this.tp_LicenseInformation.TabIndex = 0;
            this.tp_LicenseInformation.Text = "Installationssted";
            this.tp_LicenseInformation.UseVisualStyleBackColor = true;
            // 
            // gb_CustomerInformation
            // 
            this.gb_CustomerInformation.Controls.Add(this.l_LicenceNameHeader);
            this.gb_CustomerInformation.Controls.Add(this.l_CustomerNameHeader);
            this.gb_CustomerInformation.Controls.Add(this.l_CustomerAddressHeader);
            this.gb_CustomerInformation.Controls.Add(this.b_NewLicense);
            this.gb_CustomerInformation.Controls.Add(this.l_CustomerZipHeader);
            this.gb_CustomerInformation.Controls.Add(this.tb_LicenseKey);
            this.gb_CustomerInformation.Controls.Add(this.l_CustomerPhoneHeader);
            this.gb_CustomerInformation.Controls.Add(this.tb_LicenseNumber);
            this.gb_CustomerInformation.Controls.Add(this.tb_LicenceName);
            this.gb_CustomerInformation.Controls.Add(this.l_LicenseKeyHeader);
            this.gb_CustomerInformation.Controls.Add(this.tb_CustomerName);
            this.gb_CustomerInformation.Controls.Add(this.l_LicenseNumberHeader);
            this.gb_CustomerInformation.Controls.Add(this.tb_CustomerAddress);
            this.gb_CustomerInformation.Controls.Add(this.tb_CustomerPhone);
            this.gb_CustomerInformation.Controls.Add(this.tb_CustomerZip);
            this.gb_CustomerInformation.Location = new Point(7, 6);
            this.gb_CustomerInformation.Name = "gb_CustomerInformation";
            this.gb_CustomerInformation.Size = new Size(567, 165);
            this.gb_CustomerInformation.TabIndex = 0;
            this.gb_CustomerInformation.TabStop = false;
            this.gb_CustomerInformation.Text = "Oplysninger om installationssted";
            // 
            // l_LicenceNameHeader
            // 
            this.l_LicenceNameHeader.AutoSize = true;
            this.l_LicenceNameHeader.CausesValidation = false;
            this.l_LicenceNameHeader.Location = new Point(7, 28);
            this.l_LicenceNameHeader.Name = "l_LicenceNameHeader";
            this.l_LicenceNameHeader.Size = new Size(65, 13);
            this.l_LicenceNameHeader.TabIndex = 0;
            this.l_LicenceNameHeader.Text = "Licensnavn:";
            // 
            // l_CustomerNameHeader
            // 
            this.l_CustomerNameHeader.AutoSize = true;
            this.l_CustomerNameHeader.CausesValidation = false;
            this.l_CustomerNameHeader.Location = new Point(7, 54);
            this.l_CustomerNameHeader.Name = "l_CustomerNameHeader";
            this.l_CustomerNameHeader.Size = new Size(36, 13);
            this.l_CustomerNameHeader.TabIndex = 2;
            this.l_CustomerNameHeader.Text = "Navn:";
            // 
            // l_CustomerAddressHeader
            // 
            this.l_CustomerAddressHeader.AutoSize = true;
            this.l_CustomerAddressHeader.CausesValidation = false;
            this.l_CustomerAddressHeader.Location = new Point(7, 80);
            this.l_CustomerAddressHeader.Name = "l_CustomerAddressHeader";
            this.l_CustomerAddressHeader.Size = new Size(48, 13);
            this.l_CustomerAddressHeader.TabIndex = 4;
            this.l_CustomerAddressHeader.Text = "Adresse:";
            // 
            // b_NewLicense
            // 
            this.b_NewLicense.Location = new Point(437, 103);
            this.b_NewLicense.Name = "b_NewLicense";
            this.b_NewLicense.Size = new Size(117, 23);
            this.b_NewLicense.TabIndex = 14;
            this.b_NewLicense.Text = "Indtast licensnummer";
            this.b_NewLicense.UseVisualStyleBackColor = true;
            this.b_NewLicense.Click += new EventHandler(this.UiOnNewLicense);
            // 
            // l_CustomerZipHeader
            // 
            this.l_CustomerZipHeader.AutoSize = true;
            this.l_CustomerZipHeader.CausesValidation = false;
            this.l_CustomerZipHeader.Location = new Point(7, 106);
            this.l_CustomerZipHeader.Name = "l_CustomerZipHeader";
            this.l_CustomerZipHeader.Size = new Size(97, 13);
            this.l_CustomerZipHeader.TabIndex = 6;
            this.l_CustomerZipHeader.Text = "Postnummer og by:";
            // 
            // tb_LicenseKey
            // 
            this.tb_LicenseKey.Location = new Point(437, 77);
            this.tb_LicenseKey.Name = "tb_LicenseKey";
            this.tb_LicenseKey.ReadOnly = true;
            this.tb_LicenseKey.Size = new Size(117, 20);
            this.tb_LicenseKey.TabIndex = 6;
            // 
            // l_CustomerPhoneHeader
            // 
            this.l_CustomerPhoneHeader.AutoSize = true;
            this.l_CustomerPhoneHeader.CausesValidation = false;
            this.l_CustomerPhoneHeader.Location = new Point(7, 132);
            this.l_CustomerPhoneHeader.Name = "l_CustomerPhoneHeader";
            this.l_CustomerPhoneHeader.Size = new Size(83, 13);
            this.l_CustomerPhoneHeader.TabIndex = 8;
            this.l_CustomerPhoneHeader.Text = "Telefonnummer:";
            // 
            // tb_LicenseNumber
            // 
            this.tb_LicenseNumber.Location = new Point(437, 51);
            this.tb_LicenseNumber.Name = "tb_LicenseNumber";
            this.tb_LicenseNumber.ReadOnly = true;
            this.tb_LicenseNumber.Size = new Size(117, 20);
            this.tb_LicenseNumber.TabIndex = 5;
            // 
            // tb_LicenceName
            // 
            this.tb_LicenceName.Location = new Point(112, 25);
            this.tb_LicenceName.Name = "tb_LicenceName";
            this.tb_LicenceName.ReadOnly = true;
            this.tb_LicenceName.Size = new Size(237, 20);
            this.tb_LicenceName.TabIndex = 0;
            // 
            // l_LicenseKeyHeader
            // 
            this.l_LicenseKeyHeader.AutoSize = true;
            this.l_LicenseKeyHeader.CausesValidation = false;
            this.l_LicenseKeyHeader.Location = new Point(359, 80);
            this.l_LicenseKeyHeader.Name = "l_LicenseKeyHeader";
            this.l_LicenseKeyHeader.Size = new Size(67, 13);
            this.l_LicenseKeyHeader.TabIndex = 12;
            this.l_LicenseKeyHeader.Text = "Licensnøgle:";
            // 
            // tb_CustomerName
            // 
            this.tb_CustomerName.BackColor = SystemColors.Control;
            this.tb_CustomerName.Location = new Point(112, 51);
            this.tb_CustomerName.Name = "tb_CustomerName";
            this.tb_CustomerName.ReadOnly = true;
            this.tb_CustomerName.Size = new Size(237, 20);
            this.tb_CustomerName.TabIndex = 1;
            // 
            // l_LicenseNumberHeader
            // 
            this.l_LicenseNumberHeader.AutoSize = true;
            this.l_LicenseNumberHeader.CausesValidation = false;
            this.l_LicenseNumberHeader.Location = new Point(359, 54);
            this.l_LicenseNumberHeader.Name = "l_LicenseNumberHeader";
            this.l_LicenseNumberHeader.Size = new Size(78, 13);
            this.l_LicenseNumberHeader.TabIndex = 10;
            this.l_LicenseNumberHeader.Text = "Licensnummer:";
            // 
            // tb_CustomerAddress
            // 
            this.tb_CustomerAddress.BackColor = SystemColors.Control;
            this.tb_CustomerAddress.Location = new Point(112, 77);
            this.tb_CustomerAddress.Name = "tb_CustomerAddress";
            this.tb_CustomerAddress.ReadOnly = true;
            this.tb_CustomerAddress.Size = new Size(237, 20);
            this.tb_CustomerAddress.TabIndex = 2;
            // 
            // tb_CustomerPhone
            // 
            this.tb_CustomerPhone.BackColor = SystemColors.Control;
            this.tb_CustomerPhone.Location = new Point(112, 129);
            this.tb_CustomerPhone.Name = "tb_CustomerPhone";
            this.tb_CustomerPhone.ReadOnly = true;
            this.tb_CustomerPhone.Size = new Size(237, 20);
            this.tb_CustomerPhone.TabIndex = 4;
            // 
            // tb_CustomerZip
            // 
            this.tb_CustomerZip.BackColor = SystemColors.Control;
            this.tb_CustomerZip.Location = new Point(112, 103);
            this.tb_CustomerZip.Name = "tb_CustomerZip";
            this.tb_CustomerZip.ReadOnly = true;
            this.tb_CustomerZip.Size = new Size(237, 20);
            this.tb_CustomerZip.TabIndex = 3;
            // 
            // gb_LicenseUpdate
            // 
            this.gb_LicenseUpdate.CausesValidation = false;
            this.gb_LicenseUpdate.Controls.Add(this.l_LicenseFileLocation);
            this.gb_LicenseUpdate.Controls.Add(this.l_LicenseFileLocationHeader);
            this.gb_LicenseUpdate.Controls.Add(this.l_UpdateLicenseFromWebTrailer);
            this.gb_LicenseUpdate.Controls.Add(this.l_UpdateLicenseFromDiskTrailer);
            this.gb_LicenseUpdate.Controls.Add(this.b_UpdateLicenseFromWeb);
            this.gb_LicenseUpdate.Controls.Add(this.b_UpdateLicenseFromMedia);
            this.gb_LicenseUpdate.Controls.Add(this.l_CurrentLicenseCreatedDate);
            this.gb_LicenseUpdate.Controls.Add(this.l_CurrentLicenseCreatedHeader);
            this.gb_LicenseUpdate.Location = new Point(7, 348);
            this.gb_LicenseUpdate.Name = "gb_LicenseUpdate";
            this.gb_LicenseUpdate.Size = new Size(567, 165);
            this.gb_LicenseUpdate.TabIndex = 2;
            this.gb_LicenseUpdate.TabStop = false;
            this.gb_LicenseUpdate.Text = "Opdater licensfil";
            // 
            // l_LicenseFileLocation
            // 
            this.l_LicenseFileLocation.AutoSize = true;
            this.l_LicenseFileLocation.CausesValidation = false;
            this.l_LicenseFileLocation.Location = new Point(67, 32);
            this.l_LicenseFileLocation.Name = "l_LicenseFileLocation";
            this.l_LicenseFileLocation.Size = new Size(0, 13);
            this.l_LicenseFileLocation.TabIndex = 7;
            // 
            // l_LicenseFileLocationHeader
            // 
            this.l_LicenseFileLocationHeader.AutoSize = true;
            this.l_LicenseFileLocationHeader.CausesValidation = false;
            this.l_LicenseFileLocationHeader.Location = new Point(7, 32);
            this.l_LicenseFileLocationHeader.Name = "l_LicenseFileLocationHeader";
            this.l_LicenseFileLocationHeader.Size = new Size(54, 13);
            this.l_LicenseFileLocationHeader.TabIndex = 6;
            this.l_LicenseFileLocationHeader.Text = "Placering:";
            // 
            // l_UpdateLicenseFromWebTrailer
            // 
            this.l_UpdateLicenseFromWebTrailer.AutoSize = true;
            this.l_UpdateLicenseFromWebTrailer.CausesValidation = false;
            this.l_UpdateLicenseFromWebTrailer.Location = new Point(113, 115);
            this.l_UpdateLicenseFromWebTrailer.Name = "l_UpdateLicenseFromWebTrailer";
            this.l_UpdateLicenseFromWebTrailer.Size = new Size(154, 13);
            this.l_UpdateLicenseFromWebTrailer.TabIndex = 5;
            this.l_UpdateLicenseFromWebTrailer.Text = "Hent nyeste licensfil fra internet";
            // 
            // l_UpdateLicenseFromDiskTrailer
            // 
            this.l_UpdateLicenseFromDiskTrailer.AutoSize = true;
            this.l_UpdateLicenseFromDiskTrailer.CausesValidation = false;
            this.l_UpdateLicenseFromDiskTrailer.Location = new Point(113, 81);
            this.l_UpdateLicenseFromDiskTrailer.Name = "l_UpdateLicenseFromDiskTrailer";
            this.l_UpdateLicenseFromDiskTrailer.Size = new Size(309, 13);
            this.l_UpdateLicenseFromDiskTrailer.TabIndex = 4;
            this.l_UpdateLicenseFromDiskTrailer.Text = "Hent licensfil lokalt fra medie. Er kun muligt på installations pc'en";
            // 
            // b_UpdateLicenseFromWeb
            // 
            this.b_UpdateLicenseFromWeb.BackgroundImage = Properties.Resources.IMG153_World_Wide_Web_16_n_p_16x16;
            this.b_UpdateLicenseFromWeb.BackgroundImageLayout = ImageLayout.None;
            this.b_UpdateLicenseFromWeb.Location = new Point(11, 109);
            this.b_UpdateLicenseFromWeb.Name = "b_UpdateLicenseFromWeb";
            this.b_UpdateLicenseFromWeb.Size = new Size(84, 24);
            this.b_UpdateLicenseFromWeb.TabIndex = 1;
            this.b_UpdateLicenseFromWeb.Text = "Fra internet";
            this.b_UpdateLicenseFromWeb.TextAlign = ContentAlignment.MiddleRight;
            this.b_UpdateLicenseFromWeb.UseVisualStyleBackColor = true;
            this.b_UpdateLicenseFromWeb.Click += new EventHandler(this.UiOnUpdateLicenseFromWeb);
            // 
            // b_UpdateLicenseFromMedia
            // 
            this.b_UpdateLicenseFromMedia.BackgroundImage = Properties.Resources.IMG153_Save_Blue_16_n_p_16x16;
            this.b_UpdateLicenseFromMedia.BackgroundImageLayout = ImageLayout.None;
            this.b_UpdateLicenseFromMedia.Location = new Point(11, 75);
            this.b_UpdateLicenseFromMedia.Name = "b_UpdateLicenseFromMedia";
            this.b_UpdateLicenseFromMedia.Size = new Size(84, 24);
            this.b_UpdateLicenseFromMedia.TabIndex = 0;
            this.b_UpdateLicenseFromMedia.Text = "Fra medie";
            this.b_UpdateLicenseFromMedia.TextAlign = ContentAlignment.MiddleRight;
            this.b_UpdateLicenseFromMedia.UseVisualStyleBackColor = true;
            this.b_UpdateLicenseFromMedia.Click += new EventHandler(this.UiOnUpdateLicenseFromMedia);
            // 
            // l_CurrentLicenseCreatedDate
            // 
            this.l_CurrentLicenseCreatedDate.AutoSize = true;
            this.l_CurrentLicenseCreatedDate.CausesValidation = false;
            this.l_CurrentLicenseCreatedDate.Location = new Point(170, 49);
            this.l_CurrentLicenseCreatedDate.Name = "l_CurrentLicenseCreatedDate";
            this.l_CurrentLicenseCreatedDate.Size = new Size(0, 13);
            this.l_CurrentLicenseCreatedDate.TabIndex = 1;
            // 
            // l_CurrentLicenseCreatedHeader
            // 
            this.l_CurrentLicenseCreatedHeader.AutoSize = true;
            this.l_CurrentLicenseCreatedHeader.CausesValidation = false;
            this.l_CurrentLicenseCreatedHeader.Location = new Point(8, 49);
            this.l_CurrentLicenseCreatedHeader.Name = "l_CurrentLicenseCreatedHeader";
            this.l_CurrentLicenseCreatedHeader.Size = new Size(156, 13);
            this.l_CurrentLicenseCreatedHeader.TabIndex = 0;
            this.l_CurrentLicenseCreatedHeader.Text = "Eksisterende licensfil genereret:";
            // 
            // gb_LicenseState
            // 
            this.gb_LicenseState.Controls.Add(this.l_DemoLicenseDaysLeft);
            this.gb_LicenseState.Controls.Add(this.l_DeactivateLicenseDescription);
            this.gb_LicenseState.Controls.Add(this.cb_DeactivateLicense);
            this.gb_LicenseState.Location = new Point(7, 177);
            this.gb_LicenseState.Name = "gb_LicenseState";
            this.gb_LicenseState.Size = new Size(567, 165);
            this.gb_LicenseState.TabIndex = 1;
            this.gb_LicenseState.TabStop = false;
            this.gb_LicenseState.Text = "                                                        ";
            // 
            // l_DemoLicenseDaysLeft
            // 
            this.l_DemoLicenseDaysLeft.CausesValidation = false;
            this.l_DemoLicenseDaysLeft.ForeColor = SystemColors.ControlText;
            this.l_DemoLicenseDaysLeft.Location = new Point(8, 28);
            this.l_DemoLicenseDaysLeft.Name = "l_DemoLicenseDaysLeft";
            this.l_DemoLicenseDaysLeft.Size = new Size(546, 39);
            this.l_DemoLicenseDaysLeft.TabIndex = 1;
            // 
            // l_DeactivateLicenseDescription
            // 
            this.l_DeactivateLicenseDescription.AutoSize = true;
            this.l_DeactivateLicenseDescription.CausesValidation = false;
            this.l_DeactivateLicenseDescription.Location = new Point(8, 79);
            this.l_DeactivateLicenseDescription.Name = "l_DeactivateLicenseDescription";
            this.l_DeactivateLicenseDescription.Size = new Size(550, 65);
            this.l_DeactivateLicenseDescription.TabIndex = 2;
            this.l_DeactivateLicenseDescription.Text = resources.GetString("l_DeactivateLicenseDescription.Text");
            // 
            // cb_DeactivateLicense
            // 
            this.cb_DeactivateLicense.AutoSize = true;
            this.cb_DeactivateLicense.ForeColor = SystemColors.ActiveCaption;
            this.cb_DeactivateLicense.Location = new Point(10, -1);
            this.cb_DeactivateLicense.Name = "cb_DeactivateLicense";
            this.cb_DeactivateLicense.Size = new Size(166, 17);
            this.cb_DeactivateLicense.TabIndex = 0;
            this.cb_DeactivateLicense.Text = "Deaktiver licens (demo-mode)";
            this.cb_DeactivateLicense.UseVisualStyleBackColor = true;
            this.cb_DeactivateLicense.CheckedChanged += new EventHandler(this.UiOnDeactivateLicense);
            // 
            // tp_SupplierInformation
            // 
            this.tp_SupplierInformation.Controls.Add(this.gb_SupplierInformation);
            this.tp_SupplierInformation.Location = new Point(4, 22);
            this.tp_SupplierInformation.Name = "tp_SupplierInformation";
            this.tp_SupplierInformation.Padding = new Padding(3);
            this.tp_SupplierInformation.Size = new Size(586, 525);
            this.tp_SupplierInformation.TabIndex = 1;
            this.tp_SupplierInformation.Text = "Leverandør";
            this.tp_SupplierInformation.UseVisualStyleBackColor = true;
            // 
            // gb_SupplierInformation
            // 
            this.gb_SupplierInformation.Controls.Add(this.l_SupplierNameHeader);
            this.gb_SupplierInformation.Controls.Add(this.tb_SupplierPhone);
            this.gb_SupplierInformation.Controls.Add(this.l_SupplicerAddressHeader);
            this.gb_SupplierInformation.Controls.Add(this.tb_SupplierZip);
            this.gb_SupplierInformation.Controls.Add(this.l_SupplierZipHeader);
            this.gb_SupplierInformation.Controls.Add(this.tb_SupplierAddress);
            this.gb_SupplierInformation.Controls.Add(this.l_SupplierPhoneHeader);
            this.gb_SupplierInformation.Controls.Add(this.tb_SupplierName);
            this.gb_SupplierInformation.Location = new Point(7, 12);
            this.gb_SupplierInformation.Name = "gb_SupplierInformation";
            this.gb_SupplierInformation.Size = new Size(372, 152);
            this.gb_SupplierInformation.TabIndex = 0;
            this.gb_SupplierInformation.TabStop = false;
            this.gb_SupplierInformation.Text = "Oplysninger om leverandør";
            // 
            // l_SupplierNameHeader
            // 
            this.l_SupplierNameHeader.AutoSize = true;
            this.l_SupplierNameHeader.Location = new Point(7, 30);
            this.l_SupplierNameHeader.Name = "l_SupplierNameHeader";
            this.l_SupplierNameHeader.Size = new Size(36, 13);
            this.l_SupplierNameHeader.TabIndex = 0;
            this.l_SupplierNameHeader.Text = "Navn:";
            // 
            // tb_SupplierPhone
            // 
            this.tb_SupplierPhone.BackColor = SystemColors.Control;
            this.tb_SupplierPhone.Location = new Point(112, 105);
            this.tb_SupplierPhone.Name = "tb_SupplierPhone";
            this.tb_SupplierPhone.ReadOnly = true;
            this.tb_SupplierPhone.Size = new Size(244, 20);
            this.tb_SupplierPhone.TabIndex = 3;
            // 
            // l_SupplicerAddressHeader
            // 
            this.l_SupplicerAddressHeader.AutoSize = true;
            this.l_SupplicerAddressHeader.Location = new Point(7, 56);
            this.l_SupplicerAddressHeader.Name = "l_SupplicerAddressHeader";
            this.l_SupplicerAddressHeader.Size = new Size(48, 13);
            this.l_SupplicerAddressHeader.TabIndex = 2;
            this.l_SupplicerAddressHeader.Text = "Adresse:";
            // 
            // tb_SupplierZip
            // 
            this.tb_SupplierZip.BackColor = SystemColors.Control;
            this.tb_SupplierZip.Location = new Point(112, 79);
            this.tb_SupplierZip.Name = "tb_SupplierZip";
            this.tb_SupplierZip.ReadOnly = true;
            this.tb_SupplierZip.Size = new Size(244, 20);
            this.tb_SupplierZip.TabIndex = 2;
            // 
            // l_SupplierZipHeader
            // 
            this.l_SupplierZipHeader.AutoSize = true;
            this.l_SupplierZipHeader.Location = new Point(7, 82);
            this.l_SupplierZipHeader.Name = "l_SupplierZipHeader";
            this.l_SupplierZipHeader.Size = new Size(97, 13);
            this.l_SupplierZipHeader.TabIndex = 4;
            this.l_SupplierZipHeader.Text = "Postnummer og by:";
            // 
            // tb_SupplierAddress
            // 
            this.tb_SupplierAddress.BackColor = SystemColors.Control;
            this.tb_SupplierAddress.Location = new Point(112, 53);
            this.tb_SupplierAddress.Name = "tb_SupplierAddress";
            this.tb_SupplierAddress.ReadOnly = true;
            this.tb_SupplierAddress.Size = new Size(244, 20);
            this.tb_SupplierAddress.TabIndex = 1;
            // 
            // l_SupplierPhoneHeader
            // 
            this.l_SupplierPhoneHeader.AutoSize = true;
            this.l_SupplierPhoneHeader.Location = new Point(7, 108);
            this.l_SupplierPhoneHeader.Name = "l_SupplierPhoneHeader";
            this.l_SupplierPhoneHeader.Size = new Size(83, 13);
            this.l_SupplierPhoneHeader.TabIndex = 6;
            this.l_SupplierPhoneHeader.Text = "Telefonnummer:";
            // 
            // tb_SupplierName
            // 
            this.tb_SupplierName.BackColor = SystemColors.Control;
            this.tb_SupplierName.Location = new Point(112, 27);
            this.tb_SupplierName.Name = "tb_SupplierName";
            this.tb_SupplierName.ReadOnly = true;
            this.tb_SupplierName.Size = new Size(244, 20);
            this.tb_SupplierName.TabIndex = 0;
            // 
            // tp_LicenseRights
            // 
            this.tp_LicenseRights.Controls.Add(this.l_LicensRightsModulDescriptionHeader);
            this.tp_LicenseRights.Controls.Add(this.tb_LicensRightsModulDescription);
            this.tp_LicenseRights.Controls.Add(this.dgv_LicenseRights);
            this.tp_LicenseRights.Location = new Point(4, 22);
            this.tp_LicenseRights.Name = "tp_LicenseRights";
            this.tp_LicenseRights.Padding = new Padding(3);
            this.tp_LicenseRights.Size = new Size(586, 525);
            this.tp_LicenseRights.TabIndex = 2;
            this.tp_LicenseRights.Text = "Rettigheder";
            this.tp_LicenseRights.UseVisualStyleBackColor = true;
            // 
            // l_LicensRightsModulDescriptionHeader
            // 
            this.l_LicensRightsModulDescriptionHeader.AutoSize = true;
            this.l_LicensRightsModulDescriptionHeader.Location = new Point(0, 348);
            this.l_LicensRightsModulDescriptionHeader.Name = "l_LicensRightsModulDescriptionHeader";
            this.l_LicensRightsModulDescriptionHeader.Size = new Size(92, 13);
            this.l_LicensRightsModulDescriptionHeader.TabIndex = 1;
            this.l_LicensRightsModulDescriptionHeader.Text = "Modulbeskrivelse:";
            // 
            // tb_LicensRightsModulDescription
            // 
            this.tb_LicensRightsModulDescription.Location = new Point(0, 367);
            this.tb_LicensRightsModulDescription.Multiline = true;
            this.tb_LicensRightsModulDescription.Name = "tb_LicensRightsModulDescription";
            this.tb_LicensRightsModulDescription.ReadOnly = true;
            this.tb_LicensRightsModulDescription.ScrollBars = ScrollBars.Vertical;
            this.tb_LicensRightsModulDescription.Size = new Size(583, 154);
            this.tb_LicensRightsModulDescription.TabIndex = 2;
            // 
            // dgv_LicenseRights
            // 
            this.dgv_LicenseRights.AllowUserToAddRows = false;
            this.dgv_LicenseRights.AllowUserToDeleteRows = false;
            this.dgv_LicenseRights.AllowUserToResizeColumns = false;
            this.dgv_LicenseRights.AllowUserToResizeRows = false;
            this.dgv_LicenseRights.BackgroundColor = SystemColors.Window;
            this.dgv_LicenseRights.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgv_LicenseRights.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_LicenseRights.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_LicenseRights.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_Licens_Rettigheder2,
            this.Column_Licens_Rettigheder3,
            this.Column_Licens_Rettigheder4,
            this.Column_Licens_Rettigheder5});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgv_LicenseRights.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_LicenseRights.Location = new Point(0, 6);
            this.dgv_LicenseRights.Margin = new Padding(3, 0, 3, 0);
            this.dgv_LicenseRights.MultiSelect = false;
            this.dgv_LicenseRights.Name = "dgv_LicenseRights";
            this.dgv_LicenseRights.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgv_LicenseRights.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_LicenseRights.RowHeadersVisible = false;
            this.dgv_LicenseRights.ScrollBars = ScrollBars.Vertical;
            this.dgv_LicenseRights.Size = new Size(583, 333);
            this.dgv_LicenseRights.TabIndex = 0;
            this.dgv_LicenseRights.Click += new EventHandler(this.UiOnLicenseRightsModuleDescription);
            // 
            // Column_Licens_Rettigheder2
            // 
            this.Column_Licens_Rettigheder2.HeaderText = "Aktuel";
            this.Column_Licens_Rettigheder2.Name = "Column_Licens_Rettigheder2";
            this.Column_Licens_Rettigheder2.ReadOnly = true;
            this.Column_Licens_Rettigheder2.Width = 60;
            // 
            // Column_Licens_Rettigheder3
            // 
            this.Column_Licens_Rettigheder3.HeaderText = "Beskrivelse";
            this.Column_Licens_Rettigheder3.Name = "Column_Licens_Rettigheder3";
            this.Column_Licens_Rettigheder3.ReadOnly = true;
            this.Column_Licens_Rettigheder3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column_Licens_Rettigheder3.Width = 250;
            // 
            // Column_Licens_Rettigheder4
            // 
            this.Column_Licens_Rettigheder4.HeaderText = "Licensenheder";
            this.Column_Licens_Rettigheder4.Name = "Column_Licens_Rettigheder4";
            this.Column_Licens_Rettigheder4.ReadOnly = true;
            this.Column_Licens_Rettigheder4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column_Licens_Rettigheder5
            // 
            this.Column_Licens_Rettigheder5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Licens_Rettigheder5.HeaderText = "Varenummer";
            this.Column_Licens_Rettigheder5.Name = "Column_Licens_Rettigheder5";
            this.Column_Licens_Rettigheder5.ReadOnly = true;
            this.Column_Licens_Rettigheder5.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // tp_LicenseUpdateAgreement
            // 
            this.tp_LicenseUpdateAgreement.Controls.Add(this.gb_LicenseUpdatePrice);
            this.tp_LicenseUpdateAgreement.Controls.Add(this.gb_LicenseCurrentDate);
            this.tp_LicenseUpdateAgreement.Location = new Point(4, 22);
            this.tp_LicenseUpdateAgreement.Name = "tp_LicenseUpdateAgreement";
            this.tp_LicenseUpdateAgreement.Padding = new Padding(3);
            this.tp_LicenseUpdateAgreement.Size = new Size(586, 525);
            this.tp_LicenseUpdateAgreement.TabIndex = 3;
            this.tp_LicenseUpdateAgreement.Text = "Opdateringsaftale";
            this.tp_LicenseUpdateAgreement.UseVisualStyleBackColor = true;
            // 
            // gb_LicenseUpdatePrice
            // 
            this.gb_LicenseUpdatePrice.Controls.Add(this.l_LicenseUpdatePriceUnits);
            this.gb_LicenseUpdatePrice.Controls.Add(this.tb_LicenseUpdateUnitesPrYearUnits);
            this.gb_LicenseUpdatePrice.Controls.Add(this.tb_LicenseUpdatePrice);
            this.gb_LicenseUpdatePrice.Controls.Add(this.tb_LicenseUpdateUnitesPrYear);
            this.gb_LicenseUpdatePrice.Controls.Add(this.tb_LicenseUpdateNumberOfLicenses);
            this.gb_LicenseUpdatePrice.Controls.Add(this.l_LicenseUpdatePriceHeader);
            this.gb_LicenseUpdatePrice.Controls.Add(this.l_LicenseUpdateUnitesPrYearHeader);
            this.gb_LicenseUpdatePrice.Controls.Add(this.l_LicenseUpdateNumberOfLicensesHeader);
            this.gb_LicenseUpdatePrice.Controls.Add(this.l_LicenseUpdatePrice);
            this.gb_LicenseUpdatePrice.Location = new Point(7, 150);
            this.gb_LicenseUpdatePrice.Name = "gb_LicenseUpdatePrice";
            this.gb_LicenseUpdatePrice.Size = new Size(398, 165);
            this.gb_LicenseUpdatePrice.TabIndex = 2;
            this.gb_LicenseUpdatePrice.TabStop = false;
            this.gb_LicenseUpdatePrice.Text = "Pris for opdateringsaftale";
            // 
            // l_LicenseUpdatePriceUnits
            // 
            this.l_LicenseUpdatePriceUnits.AutoSize = true;
            this.l_LicenseUpdatePriceUnits.Location = new Point(318, 121);
            this.l_LicenseUpdatePriceUnits.Name = "l_LicenseUpdatePriceUnits";
            this.l_LicenseUpdatePriceUnits.Size = new Size(46, 13);
            this.l_LicenseUpdatePriceUnits.TabIndex = 8;
            this.l_LicenseUpdatePriceUnits.Text = "enheder";
            // 
            // tb_LicenseUpdateUnitesPrYearUnits
            // 
            this.tb_LicenseUpdateUnitesPrYearUnits.AutoSize = true;
            this.tb_LicenseUpdateUnitesPrYearUnits.Location = new Point(318, 95);
            this.tb_LicenseUpdateUnitesPrYearUnits.Name = "tb_LicenseUpdateUnitesPrYearUnits";
            this.tb_LicenseUpdateUnitesPrYearUnits.Size = new Size(46, 13);
            this.tb_LicenseUpdateUnitesPrYearUnits.TabIndex = 5;
            this.tb_LicenseUpdateUnitesPrYearUnits.Text = "enheder";
            // 
            // tb_LicenseUpdatePrice
            // 
            this.tb_LicenseUpdatePrice.Location = new Point(278, 118);
            this.tb_LicenseUpdatePrice.Name = "tb_LicenseUpdatePrice";
            this.tb_LicenseUpdatePrice.ReadOnly = true;
            this.tb_LicenseUpdatePrice.Size = new Size(34, 20);
            this.tb_LicenseUpdatePrice.TabIndex = 2;
            // 
            // tb_LicenseUpdateUnitesPrYear
            // 
            this.tb_LicenseUpdateUnitesPrYear.Location = new Point(278, 92);
            this.tb_LicenseUpdateUnitesPrYear.Name = "tb_LicenseUpdateUnitesPrYear";
            this.tb_LicenseUpdateUnitesPrYear.ReadOnly = true;
            this.tb_LicenseUpdateUnitesPrYear.Size = new Size(34, 20);
            this.tb_LicenseUpdateUnitesPrYear.TabIndex = 1;
            // 
            // tb_LicenseUpdateNumberOfLicenses
            // 
            this.tb_LicenseUpdateNumberOfLicenses.Location = new Point(278, 66);
            this.tb_LicenseUpdateNumberOfLicenses.Name = "tb_LicenseUpdateNumberOfLicenses";
            this.tb_LicenseUpdateNumberOfLicenses.ReadOnly = true;
            this.tb_LicenseUpdateNumberOfLicenses.Size = new Size(34, 20);
            this.tb_LicenseUpdateNumberOfLicenses.TabIndex = 0;
            // 
            // l_LicenseUpdatePriceHeader
            // 
            this.l_LicenseUpdatePriceHeader.AutoSize = true;
            this.l_LicenseUpdatePriceHeader.Location = new Point(7, 121);
            this.l_LicenseUpdatePriceHeader.Name = "l_LicenseUpdatePriceHeader";
            this.l_LicenseUpdatePriceHeader.Size = new Size(126, 13);
            this.l_LicenseUpdatePriceHeader.TabIndex = 6;
            this.l_LicenseUpdatePriceHeader.Text = "Pris for opdateringsaftale:";
            // 
            // l_LicenseUpdateUnitesPrYearHeader
            // 
            this.l_LicenseUpdateUnitesPrYearHeader.AutoSize = true;
            this.l_LicenseUpdateUnitesPrYearHeader.Location = new Point(7, 95);
            this.l_LicenseUpdateUnitesPrYearHeader.Name = "l_LicenseUpdateUnitesPrYearHeader";
            this.l_LicenseUpdateUnitesPrYearHeader.Size = new Size(176, 13);
            this.l_LicenseUpdateUnitesPrYearHeader.TabIndex = 3;
            this.l_LicenseUpdateUnitesPrYearHeader.Text = "Enheder pr. år for opdateringsaftale:";
            // 
            // l_LicenseUpdateNumberOfLicensesHeader
            // 
            this.l_LicenseUpdateNumberOfLicensesHeader.AutoSize = true;
            this.l_LicenseUpdateNumberOfLicensesHeader.Location = new Point(7, 69);
            this.l_LicenseUpdateNumberOfLicensesHeader.Name = "l_LicenseUpdateNumberOfLicensesHeader";
            this.l_LicenseUpdateNumberOfLicensesHeader.Size = new Size(170, 13);
            this.l_LicenseUpdateNumberOfLicensesHeader.TabIndex = 1;
            this.l_LicenseUpdateNumberOfLicensesHeader.Text = "Licensenheder i denne installation:";
            // 
            // l_LicenseUpdatePrice
            // 
            this.l_LicenseUpdatePrice.Location = new Point(7, 26);
            this.l_LicenseUpdatePrice.Name = "l_LicenseUpdatePrice";
            this.l_LicenseUpdatePrice.Size = new Size(381, 26);
            this.l_LicenseUpdatePrice.TabIndex = 0;
            this.l_LicenseUpdatePrice.Text = "Den årlige opdateringsaftale udgør 10% af det samlede antal licensenheder i installationen, dog minimum 1 licensenhed.";
            // 
            // gb_LicenseCurrentDate
            // 
            this.gb_LicenseCurrentDate.Controls.Add(this.label1);
            this.gb_LicenseCurrentDate.Controls.Add(this.cbAutoRenew);
            this.gb_LicenseCurrentDate.Controls.Add(this.tb_LicenseCurrentExpire);
            this.gb_LicenseCurrentDate.Controls.Add(this.tb_LicenseCurrentChanged);
            this.gb_LicenseCurrentDate.Controls.Add(this.tb_LicenseCurrentDate);
            this.gb_LicenseCurrentDate.Controls.Add(this.l_LicenseCurrentExpireHeader);
            this.gb_LicenseCurrentDate.Controls.Add(this.l_LicenseCurrentChangedHeader);
            this.gb_LicenseCurrentDate.Controls.Add(this.l_LicenseCurrentDateHeader);
            this.gb_LicenseCurrentDate.Location = new Point(7, 12);
            this.gb_LicenseCurrentDate.Name = "gb_LicenseCurrentDate";
            this.gb_LicenseCurrentDate.Size = new Size(398, 132);
            this.gb_LicenseCurrentDate.TabIndex = 0;
            this.gb_LicenseCurrentDate.TabStop = false;
            this.gb_LicenseCurrentDate.Text = "Licensdato";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 106);
            this.label1.Name = "label1";
            this.label1.Size = new Size(146, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Automatisk opdateringsaftale:";
            // 
            // cbAutoRenew
            // 
            this.cbAutoRenew.AutoSize = true;
            this.cbAutoRenew.Enabled = false;
            this.cbAutoRenew.Location = new Point(189, 106);
            this.cbAutoRenew.Name = "cbAutoRenew";
            this.cbAutoRenew.Size = new Size(15, 14);
            this.cbAutoRenew.TabIndex = 5;
            this.cbAutoRenew.UseVisualStyleBackColor = true;
            // 
            // tb_LicenseCurrentExpire
            // 
            this.tb_LicenseCurrentExpire.Location = new Point(189, 76);
            this.tb_LicenseCurrentExpire.Name = "tb_LicenseCurrentExpire";
            this.tb_LicenseCurrentExpire.ReadOnly = true;
            this.tb_LicenseCurrentExpire.Size = new Size(68, 20);
            this.tb_LicenseCurrentExpire.TabIndex = 2;
            // 
            // tb_LicenseCurrentChanged
            // 
            this.tb_LicenseCurrentChanged.Location = new Point(189, 50);
            this.tb_LicenseCurrentChanged.Name = "tb_LicenseCurrentChanged";
            this.tb_LicenseCurrentChanged.ReadOnly = true;
            this.tb_LicenseCurrentChanged.Size = new Size(68, 20);
            this.tb_LicenseCurrentChanged.TabIndex = 1;
            // 
            // tb_LicenseCurrentDate
            // 
            this.tb_LicenseCurrentDate.Location = new Point(189, 24);
            this.tb_LicenseCurrentDate.Name = "tb_LicenseCurrentDate";
            this.tb_LicenseCurrentDate.ReadOnly = true;
            this.tb_LicenseCurrentDate.Size = new Size(68, 20);
            this.tb_LicenseCurrentDate.TabIndex = 0;
            // 
            // l_LicenseCurrentExpireHeader
            // 
            this.l_LicenseCurrentExpireHeader.AutoSize = true;
            this.l_LicenseCurrentExpireHeader.Location = new Point(7, 79);
            this.l_LicenseCurrentExpireHeader.Name = "l_LicenseCurrentExpireHeader";
            this.l_LicenseCurrentExpireHeader.Size = new Size(131, 13);
            this.l_LicenseCurrentExpireHeader.TabIndex = 4;
            this.l_LicenseCurrentExpireHeader.Text = "Opdateringsaftale udløber:";
            // 
            // l_LicenseCurrentChangedHeader
            // 
            this.l_LicenseCurrentChangedHeader.AutoSize = true;
            this.l_LicenseCurrentChangedHeader.Location = new Point(7, 53);
            this.l_LicenseCurrentChangedHeader.Name = "l_LicenseCurrentChangedHeader";
            this.l_LicenseCurrentChangedHeader.Size = new Size(102, 13);
            this.l_LicenseCurrentChangedHeader.TabIndex = 2;
            this.l_LicenseCurrentChangedHeader.Text = "Licens sidst ændret:";
            // 
            // l_LicenseCurrentDateHeader
            // 
            this.l_LicenseCurrentDateHeader.AutoSize = true;
            this.l_LicenseCurrentDateHeader.Location = new Point(7, 27);
            this.l_LicenseCurrentDateHeader.Name = "l_LicenseCurrentDateHeader";
            this.l_LicenseCurrentDateHeader.Size = new Size(116, 13);
            this.l_LicenseCurrentDateHeader.TabIndex = 0;
            this.l_LicenseCurrentDateHeader.Text = "Licens oprettelsesdato:";
            // 
            // b_Ok
            // 
            this.b_Ok.Location = new Point(449, 666);
            this.b_Ok.Name = "b_Ok";
            this.b_Ok.Size = new Size(75, 23);
            this.b_Ok.TabIndex = 3;
            this.b_Ok.Text = "&OK";
            this.b_Ok.UseVisualStyleBackColor = true;
            this.b_Ok.Click += new EventHandler(this.UiOnOk);
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = DialogResult.Cancel;
            this.b_Cancel.Location = new Point(530, 666);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new Size(75, 23);
            this.b_Cancel.TabIndex = 4;
            this.b_Cancel.Text = "A&nnuller";
            this.b_Cancel.UseVisualStyleBackColor = true;
            this.b_Cancel.Click += new EventHandler(this.UiOnCancel);
            // 
            // b_PrintLicenseCertificate
            // 
            this.b_PrintLicenseCertificate.Location = new Point(245, 666);
            this.b_PrintLicenseCertificate.Name = "b_PrintLicenseCertificate";
            this.b_PrintLicenseCertificate.Size = new Size(130, 23);
            this.b_PrintLicenseCertificate.TabIndex = 5;
            this.b_PrintLicenseCertificate.Text = "&Udskriv licensbevis";
            this.b_PrintLicenseCertificate.UseVisualStyleBackColor = true;
            this.b_PrintLicenseCertificate.Click += new EventHandler(this.UiOnPrintLicenseCertificate);
            // 
            // openFileDialogFromMedia
            // 
            this.openFileDialogFromMedia.AddExtension = false;
            this.openFileDialogFromMedia.FileName = "openFileDialogFromMedia";
            this.openFileDialogFromMedia.Filter = "Cfg-filer (*.cfg)|*.cfg";
            this.openFileDialogFromMedia.RestoreDirectory = true;
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.UiOnPrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // HeaderPictureText
            // 
            this.HeaderPictureText.BackColor = Color.White;
            this.HeaderPictureText.BorderStyle = BorderStyle.FixedSingle;
            this.HeaderPictureText.Image = Properties.Resources.SyvotoLogoLicens;
            this.HeaderPictureText.Location = new Point(10, 7);
            this.HeaderPictureText.Name = "HeaderPictureText";
            this.HeaderPictureText.Size = new Size(602, 82);
            this.HeaderPictureText.SizeMode = PictureBoxSizeMode.AutoSize;
            this.HeaderPictureText.TabIndex = 7;
            this.HeaderPictureText.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Beskrivelse";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 250;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Licensenheder";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Varenummer";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ObjectLicense
            // 
            this.AcceptButton = this.b_Ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.b_Cancel;
            this.ClientSize = new Size(633, 711);
            this.Controls.Add(this.HeaderPictureText);
            this.Controls.Add(this.b_PrintLicenseCertificate);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.tc_License);
            this.Controls.Add(this.b_Ok);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(649, 750);
            this.MinimizeBox = false;
            this.Name = "ObjectLicense";
            this.Text = "Licens";
            this.FormClosing += new FormClosingEventHandler(this.UiOnFormClosing);
            this.Load += new EventHandler(this.UiOnFormLoad);
            this.tc_License.ResumeLayout(false);
            this.tp_LicenseInformation.ResumeLayout(false);
            this.gb_CustomerInformation.ResumeLayout(false);
            this.gb_CustomerInformation.PerformLayout();
            this.gb_LicenseUpdate.ResumeLayout(false);
            this.gb_LicenseUpdate.PerformLayout();
            this.gb_LicenseState.ResumeLayout(false);
            this.gb_LicenseState.PerformLayout();
            this.tp_SupplierInformation.ResumeLayout(false);
            this.gb_SupplierInformation.ResumeLayout(false);
            this.gb_SupplierInformation.PerformLayout();
            this.tp_LicenseRights.ResumeLayout(false);
            this.tp_LicenseRights.PerformLayout();
            ((ISupportInitialize)(this.dgv_LicenseRights)).EndInit();
            this.tp_LicenseUpdateAgreement.ResumeLayout(false);
            this.gb_LicenseUpdatePrice.ResumeLayout(false);
            this.gb_LicenseUpdatePrice.PerformLayout();
            this.gb_LicenseCurrentDate.ResumeLayout(false);
            this.gb_LicenseCurrentDate.PerformLayout();
            ((ISupportInitialize)(this.HeaderPictureText)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
