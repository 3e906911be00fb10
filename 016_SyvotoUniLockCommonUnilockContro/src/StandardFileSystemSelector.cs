/*
 * A Windows Forms user control that lets the user either use a default location or browse for a
 * custom folder, and reports each change through LocationChanged. The path text box is the single
 * source for SelectedPath and for the event's path, while the default radio button supplies the
 * default flag. Browsing stores the last chosen folder in the custom radio button's Tag so a later
 * browse can start there. InitControl seeds the text box and radio buttons from saved settings.
 */
using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class StandardFileSystemSelector : UserControl
    {
        private System.ComponentModel.IContainer components;
        private RadioButton rbCustomLocation;
        private RadioButton rbDefaultLocation;
        private TextBox tbChosenPath;
        private Label lbPath;
        private Button btnSelect;

        public StandardFileSystemSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised after a successful browse and on every radio button click, with a snapshot of the
        /// text box and the default flag.
        /// </summary>
        public event Action<LocationChangedEventArgs> LocationChanged;

        #region Private Methods

        private void OnBrowseFolders(object sender, EventArgs e)
        {
            //Configure dialog for browsing folders
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                // The start folder is the last browsed folder when remembering is on and one
                // exists, otherwise PreSelectFolder, otherwise the dialog's own start.
                if (RemeberSelectedFolder && rbCustomLocation.Tag != null)
                {
                    Dialog.SelectedPath = rbCustomLocation.Tag as string;
                }
                else if (!string.IsNullOrEmpty(PreSelectFolder))
                {
                    Dialog.SelectedPath = PreSelectFolder;
                }

                // Cancelling leaves the text, Tag and radio buttons unchanged and raises no event.
                if (Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    tbChosenPath.Text = Dialog.SelectedPath;
                    rbCustomLocation.Tag = Dialog.SelectedPath;
                    rbCustomLocation.Checked = true;
                    OnLocationChange(sender, e);
                }
            }
        }

        private void OnLocationChange(object sender, EventArgs e)
        {
            if (LocationChanged != null)
            {
                // Clicking a radio button does not change the text box, so the path reported is
                // whatever was last written there.
                LocationChanged.Invoke(new LocationChangedEventArgs(tbChosenPath.Text, IsDefaultPathSelected));
            }
        }

        #endregion Private Methods

        #region Public Fields

        /// <summary>
        /// Get a value indicating the currently selected folder path.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                return tbChosenPath.Text;
            }
        }

        public bool IsDefaultPathSelected
        {
            get
            {
                return rbDefaultLocation.Checked;
            }
            private set
            {
                rbDefaultLocation.Checked = value;
            }
        }

        #endregion Public Fields

        #region Public Properties

        /// <summary>
        /// Designate a folder to pre-select while browsing folders.
        /// No effect if default location is choosen.
        /// </summary>
        public string PreSelectFolder
        {
            get;
            set;
        }

        /// <summary>
        /// Get / Set default folder path.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string DefaultPath
        {
            get;
            set;
        }

        /// <summary>
        /// Set / Get a value indicating whether to remember the last selected custom folder path.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool RemeberSelectedFolder
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Methods

        public void InitControl(string InitialPath, bool? IsDefaultPath)
        {
            // A null or empty path leaves the control untouched, including the radio buttons.
            if (!string.IsNullOrEmpty(InitialPath))
            {
                tbChosenPath.Text = InitialPath;

                // An explicit flag wins over any comparison with DefaultPath.
                if (IsDefaultPath != null)
                {
                    if (IsDefaultPath.Value)
                    {
                        rbDefaultLocation.Checked = true;
                    }
                    else
                    {
                        rbCustomLocation.Checked = true;
                    }
                }
                //This case is about selecting a current folder path and not default.
                else if (!string.IsNullOrEmpty(this.DefaultPath))
                {
                    // The comparison ignores case, e.g. DefaultPath "C:\Data" and InitialPath
                    // "c:\data" check the default option; setting Checked here raises no Click, so
                    // LocationChanged is not raised.
                    IsDefaultPathSelected = this.DefaultPath.ToLower().Equals(InitialPath.ToLower());
                }
            }
        }

        #endregion Public Methods

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rbCustomLocation = new RadioButton();
            this.rbDefaultLocation = new RadioButton();
            this.tbChosenPath = new TextBox();
            this.lbPath = new Label();
            this.btnSelect = new Button();
            this.SuspendLayout();
            // 
            // rbCustomLocation
            // 
            this.rbCustomLocation.AutoSize = true;
            this.rbCustomLocation.Location = new System.Drawing.Point(253, 3);
            this.rbCustomLocation.Name = "rbCustomLocation";
            this.rbCustomLocation.Size = new System.Drawing.Size(129, 17);
            this.rbCustomLocation.TabIndex = 0;
            this.rbCustomLocation.TabStop = true;
            this.rbCustomLocation.Text = "Vælg anden placering";
            this.rbCustomLocation.UseVisualStyleBackColor = true;
            this.rbCustomLocation.Click += new EventHandler(this.OnLocationChange);
            // 
            // rbDefaultLocation
            // 
            this.rbDefaultLocation.AutoSize = true;
            this.rbDefaultLocation.Location = new System.Drawing.Point(88, 3);
            this.rbDefaultLocation.Name = "rbDefaultLocation";
            this.rbDefaultLocation.Size = new System.Drawing.Size(152, 17);
            this.rbDefaultLocation.TabIndex = 1;
            this.rbDefaultLocation.TabStop = true;
            this.rbDefaultLocation.Text = "Anvend standard placering";
            this.rbDefaultLocation.UseVisualStyleBackColor = true;
            this.rbDefaultLocation.Click += new EventHandler(this.OnLocationChange);
            // 
            // tbChosenPath
            // 
            this.tbChosenPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbChosenPath.Location = new System.Drawing.Point(88, 35);
            this.tbChosenPath.Name = "tbChosenPath";
            this.tbChosenPath.Size = new System.Drawing.Size(395, 20);
            this.tbChosenPath.TabIndex = 2;
            // 
            // lbPath
            // 
            this.lbPath.AutoSize = true;
            this.lbPath.Location = new System.Drawing.Point(2, 38);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(80, 13);
            this.lbPath.TabIndex = 3;
            this.lbPath.Text = "Valgt placering:";
            // 
            // btnSelect
            // 
            this.btnSelect.Image = Syvoto.UniLock.Common.UnilockControls.Properties.Resources.Open_File_or_Folder_16_n_p;
            this.btnSelect.Location = new System.Drawing.Point(390, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(93, 23);
            this.btnSelect.TabIndex = 4;
            this.btnSelect.Text = "&Gennemse";
            this.btnSelect.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.OnBrowseFolders);
            // 
            // StandardFileSystemSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lbPath);
            this.Controls.Add(this.tbChosenPath);
            this.Controls.Add(this.rbDefaultLocation);
            this.Controls.Add(this.rbCustomLocation);
            this.Name = "StandardFileSystemSelector";
            this.Size = new System.Drawing.Size(492, 59);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        #region Public Classes

        /// <summary>
        /// Immutable pair handed to LocationChanged subscribers; values are copied at the moment
        /// the event fires.
        /// </summary>
        public class LocationChangedEventArgs : EventArgs
        {
            public string Path { get; private set; }
            public bool Default { get; private set; }

            public LocationChangedEventArgs(string SelectedPath, bool IsDefault)
            {
                this.Path = SelectedPath;
                this.Default = IsDefault;
            }
        }

        #endregion Public Classes
    }
}
