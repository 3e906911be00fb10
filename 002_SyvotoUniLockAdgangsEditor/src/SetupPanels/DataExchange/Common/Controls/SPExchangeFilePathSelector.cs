/*
 * Lets the user pick the folder and filename for a driver setup that has a file path, using a
 * folder selector/validator and a filename text box in a child setup panel. Populate copies the
 * setup's values into both controls while IsPopulating is set, then runs DirtyCheck once; Persist
 * writes them back. Change events from both controls go to OnDataChanged, jump requests are raised
 * again with this panel as sender, and async-task progress and completion events are handed to the
 * folder selector.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public partial class SPExchangeFilePathSelector
        : ChildSetupPanel,
          ISetupPanelUserControl,
          ISPExchangeViewPopulate<ExchangeDriverSetup>,
          IAsyncTaskEvents
    {
        #region public props and Events

        public event EventHandler<EventArgs> JumpToUserAccount;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SetupFileType
        {
            get => l_FileTypes.Text;
            set
            {
                l_FileTypes.Text = value;
                // The label is hidden whenever the text is null or empty; the constructor sets it
                // empty, so it starts hidden.
                l_FileTypes.Visible = !string.IsNullOrEmpty(l_FileTypes.Text);
            }
        }

        /// <summary>
        /// Write-only: the value goes straight to the folder selector's ProgramFunction and nothing
        /// is kept here.
        /// </summary>
        public PollerProgramFunction ValidateProgramFunction {  set => fsv_FilePath.ProgramFunction = value; }

        #endregion

        #region constructing and destruction

        public SPExchangeFilePathSelector()
        {
            // DirtyCheck does nothing while this flag is set, so building the controls and the
            // first Clear do not count as user edits.
            IsPopulating = true;
            InitializeComponent();
            SetupFileType = string.Empty;
            Clear();
            IsPopulating = false;
            fsv_FilePath.FolderBrowserDescription = "Vælg den mappe hvor filen skal placeres.";
        }

        #endregion

        #region Public

        public void Populate(ExchangeDriverSetup driverSetup)
        {
            try
            {
                IsPopulating = true;
                // Any setup without IExchangeDriverSetupFilePath, null included since the pattern
                // fails on null, resets the controls to default folder and empty filename.
                if (!(driverSetup is IExchangeDriverSetupFilePath filePathDriverSetup))
                {
                    Clear();
                    return;
                }

                fsv_FilePath.Populate(filePathDriverSetup.UseDefaultFolder, filePathDriverSetup.DefaultFolder, filePathDriverSetup.CustomFolder);
                tb_Filename.Populate(filePathDriverSetup.Filename);
            }
            finally
            {
                // Runs on the early return and on exceptions too, so the flag never stays set and
                // dirty state is always recomputed.
                IsPopulating = false;
                DirtyCheck();
            }                                  
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            if(driverSetup is IExchangeDriverSetupFilePath filePathDriverSetup)
            {
                filePathDriverSetup.UseDefaultFolder = fsv_FilePath.UseDefault;
                // CustomFolder is only written when the default is not used, so a stored custom
                // folder survives switching to the default.
                if (!filePathDriverSetup.UseDefaultFolder)
                {
                    filePathDriverSetup.CustomFolder = fsv_FilePath.Folder;
                }
                filePathDriverSetup.Filename = tb_Filename.Text;                
            }
            // Returns OK in every case, including setups that have no file path.
            return UniLockDBResult.OK;
        }

        public void Clear()
        {
            fsv_FilePath.Populate(true, string.Empty, string.Empty);
            tb_Filename.Populate(string.Empty);
        }

        public void ControlsEnabling(bool enabled)
        {
            fsv_FilePath.Enabled = enabled;
            tb_Filename.Enabled = enabled;
        }

        #endregion

        #region Protected

        public override void Closing()
        {
            // The folder selector is disposed here directly, apart from the designer's components
            // cleanup.
            fsv_FilePath.Dispose();
        }

        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Recomputed from scratch: start clean, then OR in each control's dirty flag.
                IsDirty = false;
                IsDirty |= fsv_FilePath.IsDirty;
                // The filename box is only compared when its Tag is set; with a null Tag it is
                // skipped.
                if (tb_Filename.Tag != null)
                {
                    IsDirty |= tb_Filename.IsDirty();
                }
                base.DirtyCheck();
            }            
        }
        #endregion

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            // Both async-task callbacks return the folder selector's result unchanged.
            return fsv_FilePath.OnProgressEvent(progressEvent);            
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return fsv_FilePath.OnCompletedEvent(completedEvent);
        }
        #endregion

        #region EventHandlers

        private void UiOnUseDefaultChanged(object sender, EventArgs e)
            => OnDataChanged(sender, e);

        private void UiOnFolderChanged(object sender, EventArgs e) 
            => OnDataChanged(sender, e);

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
            => JumpToUserAccount?.Invoke(this, e);

        private void UiOnBrowseFolders(object sender, BrowseFoldersEventArgs e)
        {
            // Folder browsing is only allowed on the install PC; elsewhere the user gets a message
            // and the browse is cancelled through e.Cancel.
            if(!AESession.CurrentSession.IsInstallPc)
            {
                UMessageBox.Show(UnilockResources.FOLDER_BROWSING_ON_INSTALL_PC_ONLY);
                e.Cancel = true;
            }
        }
        
        private void UiOnFilenameChanged(object sender, EventArgs e)
            => OnDataChanged(sender, e);

        #endregion
    }
}
