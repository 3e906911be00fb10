/*
 * Lets the user pick either a default folder or a custom one with two radio buttons, and shows the
 * chosen path in a text box. Populate loads the state while Populating is set. That flag stops the
 * UseDefaultChanged, FolderChanged and BrowseFolders notifications, and the UseDefault setter uses
 * it to save the radio and text state into each control's Tag. IsDirty later compares the current
 * state with those Tags. Radio clicks and Populate both go through the UseDefault setter, which
 * keeps both radios, the enabled states and the text box in step. Browsing raises BrowseFolders
 * first so a handler can cancel it, and only then opens a folder dialog.
 */
using System;
using System.Windows.Forms;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.UnilockControls.Properties;

namespace Syvoto.UniLock.Common.UnilockControls
{
    ///<summary>
    /// Folder selector. If only usedefaultsetting is used, the browse buttons 
    /// are disabled
    /// </summary>
    public partial class ULFolderSelector : UserControl, IDisposable
    {
        /// <summary>
        /// Backs Enabled below, which hides the base Control.Enabled; it only reaches the child
        /// controls, through SetEnabled.
        /// </summary>
        private bool m_Enabled;
        private string m_FolderBrowserDescription;

        /// <summary>
        /// The last value given to the UseDefault setter; UiFolderChanged reads it to decide
        /// whether edited text belongs to the custom folder.
        /// </summary>
        private bool m_UseDefault;
        private string m_DefaultFolder;
        private string m_CustomFolder;

        public ULFolderSelector()
        {
            InitializeComponent();

            // Must be set before Populate, because Populate reaches SetEnabled, which reads this
            // flag to enable the radios.
            m_Enabled = true;
            // m_UseDefault starts false, so this counts as a change, but the UseDefaultChanged
            // notification is suppressed because Populating is set.
            Populate(true, string.Empty, string.Empty);
        }
        
        public event EventHandler<EventArgs> UseDefaultChanged;
        public event EventHandler<EventArgs> FolderChanged;
        public event EventHandler<BrowseFoldersEventArgs> BrowseFolders;

        /// <summary>
        /// True only while Populate runs; the try/finally there clears it even if the setter
        /// throws.
        /// </summary>
        public bool Populating { get; private set; }

        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                // Setting the same value again skips SetEnabled.
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    SetEnabled();
                }
            }
        }

        public string Header
        {
            get { return l_Folder.Text; }
            set { l_Folder.Text = value; }
        }

        public string FolderBrowserDescription
        {
            get { return m_FolderBrowserDescription; }
            set { m_FolderBrowserDescription = value; }
        }

        public bool UseDefault
        {
            // Reads the radio rather than m_UseDefault, so it reflects a click even while the
            // setter is still running.
            get { return rb_UseDefaultFolder.Checked; }
            private set
            {
                var previousValue = m_UseDefault;

                m_UseDefault = value;
                // Setting Checked raises CheckedChanged, whose handler calls this setter again
                // with the same value; since m_UseDefault is already updated, the nested call
                // changes nothing and raises no notification.
                if (rb_UseDefaultFolder.Checked != m_UseDefault) { rb_UseDefaultFolder.Checked = m_UseDefault; }
                if (rb_UseCustomFolder.Checked == m_UseDefault) { rb_UseCustomFolder.Checked = !m_UseDefault; }
                // Runs after both radios are synced, because SetEnabled reads their Checked
                // states.
                SetEnabled();

                // Raises TextChanged, so UiFolderChanged runs and, outside Populate, raises
                // FolderChanged on every mode switch.
                tb_Folder.Text = m_UseDefault ? m_DefaultFolder : m_CustomFolder;

                if (Populating)
                {
                    // Saves the baseline that IsDirty compares against.
                    rb_UseDefaultFolder.Tag = rb_UseDefaultFolder.Checked;
                    rb_UseCustomFolder.Tag = rb_UseCustomFolder.Checked;
                    tb_Folder.Tag = tb_Folder.Text;
                }

                if (previousValue != m_UseDefault)
                {
                    NotifyUseDefaultChanged();
                }
            }
        }

        public string Folder
        {
            // Reads the text box through RemovePathEnding, so edited text is normalized the same
            // way as the stored folders.
            get { return tb_Folder.Text.RemovePathEnding(); }
        }

        public bool IsDirty
        {
            get
            {
                // Example: after Populate(true, "C:\A", "C:\B") the Tags are true, false and
                // "C:\A". Choosing custom shows "C:\B" and returns true; switching back returns
                // false.
                var isDirty = false;
                isDirty |= DoDirtyCheck(rb_UseDefaultFolder.Checked, rb_UseDefaultFolder.Tag);
                isDirty |= DoDirtyCheck(rb_UseCustomFolder.Checked, rb_UseCustomFolder.Tag);
                isDirty |= DoDirtyCheck(tb_Folder.Text, tb_Folder.Tag);
                return isDirty;
            }
        }

        public new void Dispose() { base.Dispose(); }

        public void Populate(bool useDefault, string defaultFolder, string customFolder)
        {
            try
            {
                Populating = true;

                m_DefaultFolder = defaultFolder.RemovePathEnding();
                m_CustomFolder = customFolder.RemovePathEnding();
                UseDefault = useDefault;
            }
            finally { Populating = false; }
        }

        /// <summary>
        /// Set default or custom folder
        /// </summary>
        private void UiBrowseFolders(object sender, EventArgs e)
        {
            // A BrowseFolders handler can set Cancel to skip the dialog.
            if (NotifyBrowseFolders())
            {
                using (var folderBrowserDialog = new FolderBrowserDialog())
                {
                    // Starts at the current folder if it exists on disk; otherwise the dialog
                    // starts at the Desktop root.
                    if (!String.IsNullOrEmpty(Folder) && System.IO.Directory.Exists(Folder))
                        folderBrowserDialog.SelectedPath = Folder;
                    else
                        folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;

                    folderBrowserDialog.ShowNewFolderButton = true;
                    folderBrowserDialog.Description = m_FolderBrowserDescription;

                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK && !String.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
                    {
                        try
                        {
                            // If ToUNCPath or RemovePathEnding throws, nothing is stored. Setting
                            // the text raises FolderChanged through UiFolderChanged.
                            m_CustomFolder = folderBrowserDialog.SelectedPath.ToUNCPath().RemovePathEnding();
                            tb_Folder.Text = m_CustomFolder;
                        }
                        catch { }
                    }
                }
            }
        }

        private void UiUseDefaultFolder(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            // Both radios raise CheckedChanged on a switch; acting only on the one that became
            // checked keeps it to one setter call.
            if (radioButton != null && radioButton.Checked) UseDefault = true;
        }

        private void UiUseCustomFolder(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked) UseDefault = false;
        }

        private void UiFolderChanged(object sender, EventArgs e)
        {
            // In default mode, text changes leave the stored custom folder alone.
            if (!m_UseDefault) { m_CustomFolder = tb_Folder.Text.RemovePathEnding(); }
            NotifyFolderChanged();
        }

        private void SetEnabled()
        {
            rb_UseDefaultFolder.Enabled = m_Enabled;
            rb_UseCustomFolder.Enabled = m_Enabled;
            b_BrowseFolders.Enabled = m_Enabled && rb_UseCustomFolder.Checked;
            tb_Folder.ReadOnly = !m_Enabled || rb_UseDefaultFolder.Checked;
        }

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed.
        /// </summary>
        private void NotifyUseDefaultChanged() { try { if (!Populating) if (UseDefaultChanged != null) { UseDefaultChanged(this, new EventArgs()); } } catch { } }
        private void NotifyFolderChanged() { try { if (!Populating) if (FolderChanged != null) { FolderChanged(this, new EventArgs()); } } catch { } }

        private bool NotifyBrowseFolders()
        {
            var browseFoldersEventArgs = new BrowseFoldersEventArgs();

            try { if (!Populating) if (BrowseFolders != null) { BrowseFolders(this, browseFoldersEventArgs); } } catch { }
            // Returns true unless a handler set Cancel. During Populate no handler runs, so it
            // returns true.
            return !browseFoldersEventArgs.Cancel;
        }

        private bool DoDirtyCheck(bool value, object objTag)
        {
            // A missing or wrong-typed Tag counts as dirty: unboxing null or a non-bool throws,
            // and isDirty stays true.
            var isDirty = true;
            try { isDirty = value != (bool)objTag; } catch { }
            return isDirty;
        }

        private bool DoDirtyCheck(string value, object objTag)
        {
            var isDirty = true;
            // A null Tag casts to null and is compared normally; only a non-string Tag throws and
            // counts as dirty.
            try { isDirty = value != (string)objTag; } catch { }
            return isDirty;
        }
    }

    public class BrowseFoldersEventArgs : EventArgs
    {
        public BrowseFoldersEventArgs()
        {
            // Browsing goes ahead unless a BrowseFolders handler sets this.
            Cancel = false;
        }

        public bool Cancel { get; set; }
    }
}
