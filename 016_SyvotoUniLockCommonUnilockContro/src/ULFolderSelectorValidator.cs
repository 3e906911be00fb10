/*
 * Stacks a ULFolderSelector above a ULFolderAccessibilityValidator and passes information between
 * them. A folder change in the selector pushes the resulting Folder into the validator, and a
 * switch between default and custom resets the validator. Header, description, UseDefault, Folder
 * and IsDirty come from the selector. ProgramFunction and the async task callbacks go to the
 * validator. Selector events are raised again with this control as sender, except while this
 * control's own Populate runs.
 */
using System;
using System.Windows.Forms;

using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.UnilockControls
{
    ///<summary>
    /// Folder selector with validator
    /// </summary>
    public partial class ULFolderSelectorValidator : UserControl, IAsyncTaskEvents
    {
        public ULFolderSelectorValidator()
        {
            InitializeComponent();
        }

        public event EventHandler<EventArgs> UseDefaultChanged;
        public event EventHandler<EventArgs> FolderChanged;
        public event EventHandler<EventArgs> JumpToUserAccount;
        public event EventHandler<BrowseFoldersEventArgs> BrowseFolders;

        public bool Populating { get; private set; }

        public bool Enabled
        {
            // True only when both child controls are enabled.
            get { return ulFolderSelector.Enabled && ulFolderAccessibilityValidator.Enabled; }
            set
            {
                // Writes both children when either one differs, so a mixed state is brought back
                // into line.
                if (ulFolderSelector.Enabled != value || ulFolderAccessibilityValidator.Enabled != value)
                {
                    ulFolderSelector.Enabled = value;
                    ulFolderAccessibilityValidator.Enabled = value;
                }
            }
        }

        public string Header
        {
            get { return ulFolderSelector.Header; }
            set { ulFolderSelector.Header = value; }
        }

        public string FolderBrowserDescription
        {
            get { return ulFolderSelector.FolderBrowserDescription; }
            set { ulFolderSelector.FolderBrowserDescription = value; }
        }

        public bool UseDefault { get { return ulFolderSelector.UseDefault; } }

        public string Folder { get { return ulFolderSelector.Folder; } }

        public bool IsDirty { get { return ulFolderSelector.IsDirty; } }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Which account to use when validating external folder")]
        public PollerProgramFunction ProgramFunction
        {
            get { return ulFolderAccessibilityValidator.ProgramFunction; }
            set { ulFolderAccessibilityValidator.ProgramFunction = value; }
        }

        #region IAsyncTaskEvents

        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent) { return ulFolderAccessibilityValidator.OnProgressEvent(progressEvent); }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent) { return ulFolderAccessibilityValidator.OnCompletedEvent(completedEvent); }

        #endregion

        public void Populate(bool useDefault, string defaultFolder, string customFolder)
        {
            try
            {
                Populating = true;

                ulFolderSelector.Populate(useDefault, defaultFolder, customFolder);
                // Needed because the selector suppresses FolderChanged during its own Populate, so
                // UiOnFolderChanged never runs for the loaded folder.
                ulFolderAccessibilityValidator.Folder = Folder;
            }
            finally { Populating = false; }
        }

        /// <summary>
        /// Reset accessibility <see cref="ULAccessibilityValidator.State"/>
        /// </summary>
        public void Reset()
        {
            ulFolderAccessibilityValidator.Reset();
        }

        private void UiOnUseDefaultChanged(object sender, EventArgs e)
        {
            // The reset runs before the Populating check, so it also happens during Populate.
            ulFolderAccessibilityValidator.Reset();
            if (!Populating) if (UseDefaultChanged != null) { UseDefaultChanged(this, e); }
        }

        private void UiOnFolderChanged(object sender, EventArgs e)
        {
            // Updates the validator's folder even while populating; only the outward event is
            // suppressed.
            ulFolderAccessibilityValidator.Folder = Folder;
            if (!Populating) if (FolderChanged != null) { FolderChanged(this, e); }
        }

        private void UiOnJumpToUserAccount(object sender, EventArgs e)
        { if (JumpToUserAccount != null) { JumpToUserAccount(this, e); } }

        private void UiOnBrowseFolders(object sender, BrowseFoldersEventArgs e)
        { if (!Populating) if (BrowseFolders != null) { BrowseFolders(this, e); } }
    }
}
