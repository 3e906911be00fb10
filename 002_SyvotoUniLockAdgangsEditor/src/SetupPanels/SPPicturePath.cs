/*
 * Lets the user choose the folder that holds person pictures and, optionally, how each picture's
 * subfolders and file name are built from up to five master data fields. Populate loads the
 * environment setup and the per-position field records from the service, fills the folder
 * selector, radio buttons, combo boxes and separator boxes, then refreshes the preview and the
 * dirty state. Control events run through ShowExampleAndDirtyCheck, which rebuilds the preview
 * text and recomputes IsDirty from every edited control. Persist writes the edited values back
 * into the same loaded objects and saves the environment setup first, saving the field records
 * only if that succeeded. IsPopulating holds back preview and dirty checks while controls are
 * being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Dialogs;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public class SPPicturePath : SetupPanelBase, IAsyncTaskEvents
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Set by Populate and changed in place and saved by Persist, so Persist needs a prior
        /// successful Populate; otherwise the exception is caught and Error is returned.
        /// </summary>
        private dbIndstillingsOmgivelse m_EnvironmentSetup;
        /// <summary>
        /// Records keyed by FieldNumber: 0 to 2 are the three file name parts, and 3 and 4 are the
        /// two subfolders. Both switches ignore records with any other FieldNumber.
        /// </summary>
        private List<DomPersonMasterFieldSetup> m_PicturePathSetups;
        #endregion

        #region DESIGNER FIELDS
        private IContainer components;
        private GroupBox GroupBoxPicturePath;
        private Label labelBilleder;
        private PictureBox pictureBox24;
        private Label label43;
        private Label label35;
        private PictureBox pictureBox9;
        private Label label2;
        private GroupBox gbStamdataPicture;
        private Label label1;
        private RadioButton rbSelectManually;
        private RadioButton rbSelectPersonField;
        private GroupBox gbPictureDescription;
        protected Label lbNamePart1;
        protected UniLockComboBox cbNamePart1;
        protected Label lbNamePart2;
        protected UniLockComboBox cbNamePart2;
        protected Label lbNamePart3;
        protected UniLockComboBox cbNamePart3;
        protected Label lbSeperator;
        protected TextBox tbSeperator1;
        protected TextBox tbSeperator2;
        protected TextBox tbPictureFileFolderExample;
        private Label label3;
        protected Label label8;
        protected Label label7;
        protected Label label5;
        protected UniLockComboBox cbSubFolder1;
        protected Label label6;
        protected UniLockComboBox cbSubFolder2;
        /// <summary>
        /// Owns the folder choice, default versus custom, and its own dirty state, and also
        /// receives the async task events forwarded by OnProgressEvent and OnCompletedEvent.
        /// </summary>
        private ULFolderSelectorValidator fsv_PictureFolder;
        #endregion

        #region CONSTRUCTOR
        public SPPicturePath(UIBase host) : base(host, UniLockObjectType.SetupPagePictureFolder)
        {
            this.InitializeComponent();

            this.fsv_PictureFolder.FolderBrowserDescription = "Vælg den mappe hvor personbillederne skal placeres.";
            this.fsv_PictureFolder.ProgramFunction = PollerProgramFunction.ACAEditor; // enable context menu!
        }
        #endregion

        #region OVERRIDE HELPERS
        /// <summary>
        /// Ignores every control except the folder selector, and resets it on each call;
        /// UIOnUseDefaultChanged calls this with the default true.
        /// </summary>
        public override void Enabling(bool enable = true)
        {
            this.fsv_PictureFolder.Enabled = enable;
            this.fsv_PictureFolder.Reset();
        }

        /// <summary>
        /// Loads display names for master data fields in the current field name culture.
        /// ShowExample resolves combo selections through them. The out value is stored whatever the
        /// returned result, and any exception becomes Error.
        /// </summary>
        public override UniLockDBResult PopulateReadOnly()
        {
            UniLockDBResult result;

            try
            {
                DomPersonMasterFieldNamingCollection fieldNames;
                result = ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out fieldNames, CultureUtils.GetCurrentFieldNameCulture());
                this.m_SetupValues.PersonFieldNames = fieldNames;
            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        public override UniLockDBResult Populate()
        {
            UniLockDBResult result;

            try
            {
                // The two loads are chained, so the picture path records are only read when the
                // environment setup loaded OK.
                result = ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup(out this.m_EnvironmentSetup);

                if (result.IsOk)
                {
                    result = ULServiceClient.UniqueInstance.Data.LoadPersonPicturePathSetup(out this.m_PicturePathSetups);
                }

                if (result.IsOk)
                {
                    // Filling combo boxes raises SelectedIndexChanged; with this flag set,
                    // ShowExample and DirtyCheck return at once instead of reacting to each
                    // intermediate selection.
                    IsPopulating = true;

                    // The first argument is true when the stored path is not custom. A null custom
                    // path is shown as the "none chosen" resource text.
                    this.fsv_PictureFolder.Populate(!this.m_EnvironmentSetup.CustomPath, this.m_EnvironmentSetup.DefaultPersonPicturePath, this.m_EnvironmentSetup.PersonPicturePath ?? AdgangsEditorResources.Setup_NoneChosen);

                    // Tag keeps the loaded checked state next to Checked itself for each radio
                    // button.
                    this.rbSelectManually.Tag = this.rbSelectManually.Checked = !this.m_EnvironmentSetup.UseStamdataPicture;

                    this.rbSelectPersonField.Tag = this.rbSelectPersonField.Checked = this.m_EnvironmentSetup.UseStamdataPicture;

                    this.PopulateComboboxWithMasterDataFieldDisplayNames(this.cbSubFolder1, false, false);

                    this.PopulateComboboxWithMasterDataFieldDisplayNames(this.cbSubFolder2, false, false);

                    this.PopulateComboboxWithMasterDataFieldDisplayNames(this.cbNamePart1, false, false);

                    this.PopulateComboboxWithMasterDataFieldDisplayNames(this.cbNamePart2, false, false);

                    this.PopulateComboboxWithMasterDataFieldDisplayNames(this.cbNamePart3, false, false);

                    this.SetSelectionsInFeltVisningsNavneComboboxes();
                    
                    IsPopulating = false;

                    // Must come after IsPopulating is cleared, because ShowExample returns early
                    // while populating; the DirtyCheck that follows sets the baseline state.
                    this.ShowExample(null);

                    this.DirtyCheck();
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Does nothing and returns None unless the panel is dirty.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            UniLockDBResult result = UniLockDBResult.None;

            try
            {
                if (IsDirty)
                {
                    // With the default folder chosen, only CustomPath is cleared and the
                    // previously stored PersonPicturePath is left as it was.
                    if (this.fsv_PictureFolder.UseDefault == false)
                    {
                        this.m_EnvironmentSetup.PersonPicturePath = this.fsv_PictureFolder.Folder;
                        this.m_EnvironmentSetup.CustomPath = true;
                    }
                    else
                    {
                        this.m_EnvironmentSetup.CustomPath = false;
                    }

                    this.m_EnvironmentSetup.UseStamdataPicture = this.rbSelectPersonField.Checked;
                    
                    //We always need five records for the fields even it they are not in use
                    while (this.m_PicturePathSetups.Count < 5)
                    {
                        // Pads by appending records numbered by the current count. For example, a
                        // list holding FieldNumber 0 and 1 gets records 2, 3 and 4, which gives
                        // every control in the switch below a record to write into.
                        var newElement = new DomPersonMasterFieldSetup
                        {
                            FieldNumber = this.m_PicturePathSetups.Count
                        };

                        this.m_PicturePathSetups.Add(newElement);
                    }

                    foreach (DomPersonMasterFieldSetup setup in this.m_PicturePathSetups)
                    {
                        var getSelectedValue = ComboBoxItemData<MasterDataFieldNumber>.GetData(MasterDataFieldNumber.Unknown);

                        // The separator textboxes are stored as the leading separator of name
                        // parts 2 and 3, that is, the text placed before that part. Part 1 and the
                        // subfolders carry no separator.
                        switch (setup.FieldNumber)
                        {
                            case 0:
                                setup.MasterDataFieldNumber = cbNamePart1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getSelectedValue);
                                break;
                            case 1:
                                setup.MasterDataFieldNumber = cbNamePart2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getSelectedValue);
                                setup.LeadingSeparator = tbSeperator1.Text;
                                break;
                            case 2:
                                setup.MasterDataFieldNumber = cbNamePart3.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getSelectedValue);
                                setup.LeadingSeparator = tbSeperator2.Text;
                                break;
                            case 3:
                                setup.MasterDataFieldNumber = cbSubFolder1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getSelectedValue);
                                break;
                            case 4:
                                setup.MasterDataFieldNumber = cbSubFolder2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getSelectedValue);
                                break;
                        }
                    }

                    // The returned oid is copied back before the result is checked, and the
                    // picture path records are only saved when this save succeeded.
                    result = ULServiceClient.UniqueInstance.Data.SaveEnvironmentSetup(out long oid, this.m_EnvironmentSetup, this.SessionInfo, true, true);

                    this.m_EnvironmentSetup.OID = oid;

                    if (result.IsOk)
                    {
                        result = ULServiceClient.UniqueInstance.Data.SavePersonPicturePathSetup(this.m_PicturePathSetups, this.SessionInfo, true, true);
                    }
                }
            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Reacts to picture, picture info and system configuration changes. Field names are always
        /// reloaded, but a full Populate runs only when there are no unsaved edits, so pending user
        /// changes are not overwritten.
        /// </summary>
        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            switch (objectType)
            {
                case UniLockObjectType.dbPersonBillede:
                case UniLockObjectType.dbPersonBilledeInfo:
                case UniLockObjectType.dbSystemKonfiguration: // brugerens konto ændres
                {
                    this.PopulateReadOnly();

                    if (!IsDirty)
                    {
                        this.Populate();
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// The folder selector is disposed explicitly when the panel closes, separately from the
        /// components container in Dispose.
        /// </summary>
        public override void Closing()
        {
            this.fsv_PictureFolder.Dispose();
        }

        /// <summary>
        /// Recomputes IsDirty from scratch by OR-ing each control's own state. rbSelectManually is
        /// not checked separately because it is always the opposite of rbSelectPersonField, as the
        /// two share one group box.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                this.IsDirty = false;

                this.IsDirty |= this.fsv_PictureFolder.IsDirty;
                
                this.IsDirty |= ControlUtils.IsDirty(this.cbSubFolder1);
                this.IsDirty |= ControlUtils.IsDirty(this.cbSubFolder2);

                this.IsDirty |= ControlUtils.IsDirty(this.cbNamePart1);
                this.IsDirty |= ControlUtils.IsDirty(this.cbNamePart2);
                this.IsDirty |= ControlUtils.IsDirty(this.cbNamePart3);
                this.IsDirty |= ControlUtils.IsDirty(this.rbSelectPersonField);
                this.IsDirty |= ControlUtils.IsDirty(this.tbSeperator1);
                this.IsDirty |= ControlUtils.IsDirty(this.tbSeperator2);

                base.DirtyCheck();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Both async task callbacks are passed straight to the folder selector, which owns any
        /// folder work in progress.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            return this.fsv_PictureFolder.OnProgressEvent(progressEvent);
        }

        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            return this.fsv_PictureFolder.OnCompletedEvent(completedEvent);
        }
        #endregion

        #region ULFolderSelector EVENT HANDLERS
        /// <summary>
        /// Switching between the default and a custom folder re-enables and resets the selector
        /// before the dirty state is recomputed.
        /// </summary>
        private void UIOnUseDefaultChanged(object sender, EventArgs e)
        {
            this.Enabling();
            this.DirtyCheck();
        }

        private void UIOnFolderChanged(object sender, EventArgs e)
        {
            this.ShowExampleAndDirtyCheck(sender, e);
        }

        /// <summary>
        /// Opens the poller user account dialog modally; its result is not used.
        /// </summary>
        private void UIOnJumpToUserAccount(object sender, EventArgs e)
        {
            var dialog = new PollerUserAccountDialog(ULServiceClient.UniqueInstance.Data, PollerProgramFunction.ACAEditor);
            dialog.ShowDialog();
        }

        private void UIOnBrowseFolders(object sender, BrowseFoldersEventArgs e)
        {
            // Folder browsing is only allowed when the current session runs on the install PC;
            // elsewhere a message is shown and the browse is cancelled.
            if (!AESession.CurrentSession.IsInstallPc)
            {
                // not allowed
                UMessageBox.Show(UnilockResources.FOLDER_BROWSING_ON_INSTALL_PC_ONLY, "");

                e.Cancel = true;
            }
        }
        #endregion

        #region ADGANGSEDITOR EVENT HANDLERS
        /// <summary>
        /// Switching to field-based naming enables the seven naming controls and rebuilds the
        /// preview. Switching back disables them and clears the preview.
        /// </summary>
        private void SelectPersonFieldCheckedChanged(object sender, EventArgs e)
        {
            this.EnableStamdataCombo();

            this.ShowExampleAndDirtyCheck(sender, e);
        }

        private void ShowExampleAndDirtyCheck(object sender, EventArgs e)
        {
            this.ShowExample(sender);
            this.DirtyCheck();

        }

        /// <summary>
        /// Wired to the KeyPress event of both separator boxes. It drops typed characters from the
        /// list below, since separators become part of the built picture name shown in the preview.
        /// </summary>
        private void ValidKey(object sender, KeyPressEventArgs e)
        {
            //Do not allow some wierd characters
            char[] forbidden = new[] { '/', ':', '*', '?', '"', '<', '>', '|' };
            if (forbidden.Any(n => n == e.KeyChar))
            {
                e.Handled = true;
            }
        }




        private void tbSeperator1_Enter(object sender, EventArgs e)
        {
            // SelectAll is queued with BeginInvoke so that it runs after the Enter event has been
            // handled; otherwise the caret placed by a mouse click would replace the selection.
            this.BeginInvoke(new Action(() => this.tbSeperator1.SelectAll()));
        }

        private void tbSeperator2_Enter(object sender, EventArgs e)
        {
            this.BeginInvoke(new Action(() => this.tbSeperator2.SelectAll()));
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// The two subfolder combos, three name part combos and two separator boxes are enabled
        /// only while field-based naming is selected.
        /// </summary>
        private void EnableStamdataCombo()
        {

            this.cbSubFolder1.Enabled =
            this.cbSubFolder2.Enabled =
            this.cbNamePart1.Enabled =
            this.cbNamePart2.Enabled =
            this.cbNamePart3.Enabled =
            this.tbSeperator1.Enabled =
            this.tbSeperator2.Enabled = rbSelectPersonField.Checked;
            
        }

        private void SetSelectionsInFeltVisningsNavneComboboxes()
        {
            // Every combo is first set to index 0, so a position with no stored record stays on
            // its first item; each record then selects the item matching its
            // MasterDataFieldNumber.
            this.cbSubFolder1.Populate(0);
            this.cbSubFolder2.Populate(0);

            this.cbNamePart1.Populate(0);
            this.cbNamePart2.Populate(0);
            this.cbNamePart3.Populate(0);

            foreach (DomPersonMasterFieldSetup setup in this.m_PicturePathSetups)
            {
                var getData = ComboBoxItemData<MasterDataFieldNumber>.GetDataMatch(setup.MasterDataFieldNumber);

                switch (setup.FieldNumber)
                {
                    case 0:
                        cbNamePart1.Populate<ComboBoxItemMasterData>(getData, -1);
                        break;
                    case 1:
                        cbNamePart2.Populate<ComboBoxItemMasterData>(getData, -1);
                        tbSeperator1.Populate(setup.LeadingSeparator);
                        break;
                    case 2:
                        cbNamePart3.Populate<ComboBoxItemMasterData>(getData, -1);
                        tbSeperator2.Populate(setup.LeadingSeparator);
                        break;
                    case 3:
                        cbSubFolder1.Populate<ComboBoxItemMasterData>(getData, -1);
                        break;
                    case 4:
                        cbSubFolder2.Populate<ComboBoxItemMasterData>(getData, -1);
                        break;
                }
            }

            // Runs last so that the enabled state matches the loaded radio selection and not the
            // designer default.
            this.EnableStamdataCombo();
        }

        /// <summary>
        /// Builds the preview as subfolders, then name parts with separators between them. For
        /// example, if subfolder 1 resolves to A, name parts 1 and 2 resolve to B and C, separator
        /// 1 is "_", and subfolder 2 and part 3 do not resolve with part 3's combo at index 0, the
        /// result is "[A]\[B]_[C]".
        /// </summary>
        private void ShowExample(object sender)
        {
            if (IsPopulating) return;

            string subfolder1 = string.Empty;
            string subfolder2 = string.Empty;
            string part1 = string.Empty;
            string part2 = string.Empty;
            string part3 = string.Empty;
            string separator1 = string.Empty;
            string separator2 = string.Empty;

            if (this.rbSelectPersonField.Checked)
            {
                string fieldName;
                Func<ComboBoxItemMasterData, MasterDataFieldNumber> getselectedValue = ComboBoxItemData<MasterDataFieldNumber>.GetData(MasterDataFieldNumber.Unknown);

                // LookupField turns the selected field number into its display name. If the lookup
                // fails, that slot stays empty in the preview.
                if (this.m_SetupValues.PersonFieldNames.LookupField(this.cbSubFolder1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getselectedValue),out fieldName))
                {
                    subfolder1 = string.Format("[{0}]\\", fieldName);
                }

                if (this.m_SetupValues.PersonFieldNames.LookupField(this.cbSubFolder2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getselectedValue), out fieldName))
                {
                    subfolder2 = string.Format("[{0}]\\", fieldName);
                }

                if (this.m_SetupValues.PersonFieldNames.LookupField(this.cbNamePart1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getselectedValue), out fieldName))
                {
                    part1 = string.Format("[{0}]", fieldName);
                }

                if (this.m_SetupValues.PersonFieldNames.LookupField(this.cbNamePart2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getselectedValue), out fieldName))
                {
                    part2 = string.Format("[{0}]", fieldName);
                }

                if (this.m_SetupValues.PersonFieldNames.LookupField(this.cbNamePart3.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(getselectedValue), out fieldName))
                {
                    part3 = string.Format("[{0}]", fieldName);
                }

                // A separator is only shown when the combo of the part it precedes is not at index
                // 0, which matches Persist storing it as that part's leading separator.
                if (this.cbNamePart2.SelectedIndex != 0)
                {
                    separator1 = this.tbSeperator1.Text;
                }
                else
                {
                    separator1 = string.Empty;
                }

                if (this.cbNamePart3.SelectedIndex != 0)
                {
                    separator2 = this.tbSeperator2.Text;
                }
                else
                {
                    separator2 = string.Empty;
                }
            }

            // In manual mode every piece is still empty, so the preview is cleared.
            this.tbPictureFileFolderExample.Text = string.Format("{0}{1}{2}{3}{4}{5}{6}", subfolder1, subfolder2, part1, separator1, part2, separator2, part3);
        }

        #endregion

        #region DESIGNER
        /// <summary>
        /// The combos and separator boxes route their changes to ShowExampleAndDirtyCheck. Only
        /// rbSelectPersonField has a CheckedChanged handler; it also fires when that button is
        /// unchecked by choosing rbSelectManually, so both directions are covered.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SPPicturePath));
            this.gbPictureDescription = new GroupBox();
            this.label43 = new Label();
            this.pictureBox24 = new PictureBox();
            this.labelBilleder = new Label();
            this.gbStamdataPicture = new GroupBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label5 = new Label();
            this.cbSubFolder1 = new UniLockComboBox();
            this.label6 = new Label();
            this.cbSubFolder2 = new UniLockComboBox();
            this.label3 = new Label();
            this.tbPictureFileFolderExample = new TextBox();
            this.lbNamePart1 = new Label();
            this.cbNamePart1 = new UniLockComboBox();
            this.lbNamePart2 = new Label();
            this.cbNamePart2 = new UniLockComboBox();
            this.lbNamePart3 = new Label();
            this.cbNamePart3 = new UniLockComboBox();
            this.lbSeperator = new Label();
            this.tbSeperator1 = new TextBox();
            this.tbSeperator2 = new TextBox();
            this.rbSelectManually = new RadioButton();
            this.rbSelectPersonField = new RadioButton();
            this.label1 = new Label();
            this.GroupBoxPicturePath = new GroupBox();
            this.fsv_PictureFolder = new ULFolderSelectorValidator();
            this.label35 = new Label();
            this.pictureBox9 = new PictureBox();
            this.label2 = new Label();
            this.gbPictureDescription.SuspendLayout();
            ((ISupportInitialize)this.pictureBox24).BeginInit();
            this.gbStamdataPicture.SuspendLayout();
            this.GroupBoxPicturePath.SuspendLayout();
            ((ISupportInitialize)this.pictureBox9).BeginInit();
            this.SuspendLayout();
            // 
            // gbPictureDescription
            // 
            this.gbPictureDescription.Controls.Add(this.label43);
            this.gbPictureDescription.Controls.Add(this.pictureBox24);
            this.gbPictureDescription.Controls.Add(this.labelBilleder);
            this.gbPictureDescription.Location = new Point(17, 766);
            this.gbPictureDescription.Name = "gbPictureDescription";
            this.gbPictureDescription.Size = new Size(550, 185);
            this.gbPictureDescription.TabIndex = 2;
            this.gbPictureDescription.TabStop = false;
            // 
            // label43
            // 
            this.label43.Location = new Point(10, 72);
            this.label43.Name = "label43";
            this.label43.Size = new Size(491, 104);
            this.label43.TabIndex = 1;
            this.label43.Text = resources.GetString("label43.Text");
            // 
            // pictureBox24
            // 
            this.pictureBox24.Image = (Image)resources.GetObject("pictureBox24.Image");
            this.pictureBox24.Location = new Point(10, 25);
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.Size = new Size(32, 32);
            this.pictureBox24.TabIndex = 9;
            this.pictureBox24.TabStop = false;
            // 
            // labelBilleder
            // 
            this.labelBilleder.AutoSize = true;
            this.labelBilleder.Location = new Point(60, 33);
            this.labelBilleder.Name = "labelBilleder";
            this.labelBilleder.Size = new Size(44, 13);
            this.labelBilleder.TabIndex = 0;
            this.labelBilleder.Text = "Billeder:";
            // 
            // gbStamdataPicture
            // 
            this.gbStamdataPicture.Controls.Add(this.label8);
            this.gbStamdataPicture.Controls.Add(this.label7);
            this.gbStamdataPicture.Controls.Add(this.label5);
            this.gbStamdataPicture.Controls.Add(this.cbSubFolder1);
            this.gbStamdataPicture.Controls.Add(this.label6);
            this.gbStamdataPicture.Controls.Add(this.cbSubFolder2);
            this.gbStamdataPicture.Controls.Add(this.label3);
            this.gbStamdataPicture.Controls.Add(this.tbPictureFileFolderExample);
            this.gbStamdataPicture.Controls.Add(this.lbNamePart1);
            this.gbStamdataPicture.Controls.Add(this.cbNamePart1);
            this.gbStamdataPicture.Controls.Add(this.lbNamePart2);
            this.gbStamdataPicture.Controls.Add(this.cbNamePart2);
            this.gbStamdataPicture.Controls.Add(this.lbNamePart3);
            this.gbStamdataPicture.Controls.Add(this.cbNamePart3);
            this.gbStamdataPicture.Controls.Add(this.lbSeperator);
            this.gbStamdataPicture.Controls.Add(this.tbSeperator1);
            this.gbStamdataPicture.Controls.Add(this.tbSeperator2);
            this.gbStamdataPicture.Controls.Add(this.rbSelectManually);
            this.gbStamdataPicture.Controls.Add(this.rbSelectPersonField);
            this.gbStamdataPicture.Controls.Add(this.label1);
            this.gbStamdataPicture.Location = new Point(17, 408);
            this.gbStamdataPicture.Name = "gbStamdataPicture";
            this.gbStamdataPicture.Size = new Size(550, 352);
            this.gbStamdataPicture.TabIndex = 1;
            this.gbStamdataPicture.TabStop = false;
            this.gbStamdataPicture.Text = "Angivelse af billedfil";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(10, 160);
            this.label8.Name = "label8";
            this.label8.Size = new Size(59, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Billednavn:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 109);
            this.label7.Name = "label7";
            this.label7.Size = new Size(71, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Undermappe:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(92, 89);
            this.label5.Name = "label5";
            this.label5.Size = new Size(80, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Undermappe 1:";
            // 
            // cbSubFolder1
            // 
            this.cbSubFolder1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSubFolder1.FormattingEnabled = true;
            this.cbSubFolder1.Location = new Point(94, 105);
            this.cbSubFolder1.MaxDropDownItems = 20;
            this.cbSubFolder1.Name = "cbSubFolder1";
            this.cbSubFolder1.Size = new Size(121, 21);
            this.cbSubFolder1.TabIndex = 4;
            this.cbSubFolder1.SelectedIndexChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(225, 89);
            this.label6.Name = "label6";
            this.label6.Size = new Size(80, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Undermappe 2:";
            // 
            // cbSubFolder2
            // 
            this.cbSubFolder2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSubFolder2.FormattingEnabled = true;
            this.cbSubFolder2.Location = new Point(228, 106);
            this.cbSubFolder2.MaxDropDownItems = 20;
            this.cbSubFolder2.Name = "cbSubFolder2";
            this.cbSubFolder2.Size = new Size(121, 21);
            this.cbSubFolder2.TabIndex = 6;
            this.cbSubFolder2.SelectedIndexChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 234);
            this.label3.Name = "label3";
            this.label3.Size = new Size(309, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Eksempel på [Undermappe] og [Billedenavn] ved valgt indstilling";
            // 
            // tbPictureFileFolderExample
            // 
            this.tbPictureFileFolderExample.BackColor = SystemColors.Control;
            this.tbPictureFileFolderExample.ForeColor = Color.Blue;
            this.tbPictureFileFolderExample.Location = new Point(10, 254);
            this.tbPictureFileFolderExample.Name = "tbPictureFileFolderExample";
            this.tbPictureFileFolderExample.ReadOnly = true;
            this.tbPictureFileFolderExample.Size = new Size(520, 20);
            this.tbPictureFileFolderExample.TabIndex = 18;
            // 
            // lbNamePart1
            // 
            this.lbNamePart1.AutoSize = true;
            this.lbNamePart1.Location = new Point(92, 140);
            this.lbNamePart1.Name = "lbNamePart1";
            this.lbNamePart1.Size = new Size(59, 13);
            this.lbNamePart1.TabIndex = 8;
            this.lbNamePart1.Text = "Delnavn 1:";
            // 
            // cbNamePart1
            // 
            this.cbNamePart1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNamePart1.FormattingEnabled = true;
            this.cbNamePart1.Location = new Point(94, 156);
            this.cbNamePart1.MaxDropDownItems = 20;
            this.cbNamePart1.Name = "cbNamePart1";
            this.cbNamePart1.Size = new Size(121, 21);
            this.cbNamePart1.TabIndex = 9;
            this.cbNamePart1.SelectedIndexChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            // 
            // lbNamePart2
            // 
            this.lbNamePart2.AutoSize = true;
            this.lbNamePart2.Location = new Point(225, 140);
            this.lbNamePart2.Name = "lbNamePart2";
            this.lbNamePart2.Size = new Size(59, 13);
            this.lbNamePart2.TabIndex = 10;
            this.lbNamePart2.Text = "Delnavn 2:";
            // 
            // cbNamePart2
            // 
            this.cbNamePart2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNamePart2.FormattingEnabled = true;
            this.cbNamePart2.Location = new Point(228, 157);
            this.cbNamePart2.MaxDropDownItems = 20;
            this.cbNamePart2.Name = "cbNamePart2";
            this.cbNamePart2.Size = new Size(121, 21);
            this.cbNamePart2.TabIndex = 11;
            this.cbNamePart2.SelectedIndexChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            // 
            // lbNamePart3
            // 
            this.lbNamePart3.AutoSize = true;
            this.lbNamePart3.Location = new Point(361, 140);
            this.lbNamePart3.Name = "lbNamePart3";
            this.lbNamePart3.Size = new Size(59, 13);
            this.lbNamePart3.TabIndex = 12;
            this.lbNamePart3.Text = "Delnavn 3:";
            // 
            // cbNamePart3
            // 
            this.cbNamePart3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNamePart3.FormattingEnabled = true;
            this.cbNamePart3.Location = new Point(364, 157);
            this.cbNamePart3.MaxDropDownItems = 20;
            this.cbNamePart3.Name = "cbNamePart3";
            this.cbNamePart3.Size = new Size(121, 21);
            this.cbNamePart3.TabIndex = 13;
            this.cbNamePart3.SelectedIndexChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            // 
            // lbSeperator
            // 
            this.lbSeperator.AutoSize = true;
            this.lbSeperator.Location = new Point(92, 198);
            this.lbSeperator.Name = "lbSeperator";
            this.lbSeperator.Size = new Size(56, 13);
            this.lbSeperator.TabIndex = 14;
            this.lbSeperator.Text = "Separator:";
            // 
            // tbSeperator1
            // 
            this.tbSeperator1.Location = new Point(205, 195);
            this.tbSeperator1.MaxLength = 5;
            this.tbSeperator1.Name = "tbSeperator1";
            this.tbSeperator1.Size = new Size(33, 20);
            this.tbSeperator1.TabIndex = 15;
            this.tbSeperator1.TextAlign = HorizontalAlignment.Center;
            this.tbSeperator1.TextChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            this.tbSeperator1.Enter += new EventHandler(this.tbSeperator1_Enter);
            this.tbSeperator1.KeyPress += new KeyPressEventHandler(this.ValidKey);
            // 
            // tbSeperator2
            // 
            this.tbSeperator2.Location = new Point(342, 195);
            this.tbSeperator2.MaxLength = 5;
            this.tbSeperator2.Name = "tbSeperator2";
            this.tbSeperator2.Size = new Size(33, 20);
            this.tbSeperator2.TabIndex = 16;
            this.tbSeperator2.TextAlign = HorizontalAlignment.Center;
            this.tbSeperator2.TextChanged += new EventHandler(this.ShowExampleAndDirtyCheck);
            this.tbSeperator2.Enter += new EventHandler(this.tbSeperator2_Enter);
            this.tbSeperator2.KeyPress += new KeyPressEventHandler(this.ValidKey);
            // 
            // rbSelectManually
            // 
            this.rbSelectManually.AutoSize = true;
            this.rbSelectManually.Checked = true;
            this.rbSelectManually.Location = new Point(10, 28);
            this.rbSelectManually.Name = "rbSelectManually";
            this.rbSelectManually.Size = new Size(209, 17);
            this.rbSelectManually.TabIndex = 0;
            this.rbSelectManually.TabStop = true;
            this.rbSelectManually.Text = "Billedet vælges manuelt under [Person]";
            this.rbSelectManually.UseVisualStyleBackColor = true;
            // 
            // rbSelectPersonField
            // 
            this.rbSelectPersonField.AutoSize = true;
            this.rbSelectPersonField.Location = new Point(10, 51);
            this.rbSelectPersonField.Name = "rbSelectPersonField";
            this.rbSelectPersonField.Size = new Size(454, 17);
            this.rbSelectPersonField.TabIndex = 1;
            this.rbSelectPersonField.Text = "Navnet på billedet dannes ud fra et eller flere stamdatafelter (anbefales ved større systemer)";
            this.rbSelectPersonField.UseVisualStyleBackColor = true;
            this.rbSelectPersonField.CheckedChanged += new EventHandler(this.SelectPersonFieldCheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new Point(10, 284);
            this.label1.Name = "label1";
            this.label1.Size = new Size(491, 52);
            this.label1.TabIndex = 19;
            this.label1.Text = "Personbilledets navn bør være noget, der vedbliver at identificere personen entydigt fx personnummer eller medarbejdernummer.\r\n\r\nDet er ikke nødvendigt at angive billedfilens extension JPG, PNG mv.";
            // 
            // GroupBoxPicturePath
            // 
            this.GroupBoxPicturePath.Controls.Add(this.fsv_PictureFolder);
            this.GroupBoxPicturePath.Controls.Add(this.label35);
            this.GroupBoxPicturePath.Controls.Add(this.pictureBox9);
            this.GroupBoxPicturePath.Controls.Add(this.label2);
            this.GroupBoxPicturePath.Location = new Point(17, 35);
            this.GroupBoxPicturePath.Name = "GroupBoxPicturePath";
            this.GroupBoxPicturePath.Size = new Size(550, 367);
            this.GroupBoxPicturePath.TabIndex = 0;
            this.GroupBoxPicturePath.TabStop = false;
            this.GroupBoxPicturePath.Text = "Angivelse af billedmappe";
            // 
            // fsv_PictureFolder
            // 
            this.fsv_PictureFolder.AutoSize = true;
            this.fsv_PictureFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.fsv_PictureFolder.FolderBrowserDescription = null;
            this.fsv_PictureFolder.Header = "Billedmappe:";
            this.fsv_PictureFolder.Location = new Point(13, 81);
            this.fsv_PictureFolder.Name = "fsv_PictureFolder";
            this.fsv_PictureFolder.Size = new Size(489, 119);
            this.fsv_PictureFolder.TabIndex = 1;
            this.fsv_PictureFolder.UseDefaultChanged += new EventHandler<EventArgs>(this.UIOnUseDefaultChanged);
            this.fsv_PictureFolder.FolderChanged += new EventHandler<EventArgs>(this.UIOnFolderChanged);
            this.fsv_PictureFolder.JumpToUserAccount += new EventHandler<EventArgs>(this.UIOnJumpToUserAccount);
            this.fsv_PictureFolder.BrowseFolders += new EventHandler<BrowseFoldersEventArgs>(this.UIOnBrowseFolders);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(60, 33);
            this.label35.Name = "label35";
            this.label35.Size = new Size(349, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "Billedmappen er systemets billededatabase, hvor personbilleder placeres.";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = Syvoto.UniLock.AdgangsEditor.Properties.Resources.PictureFolder32x32;
            this.pictureBox9.Location = new Point(10, 25);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(36, 34);
            this.pictureBox9.TabIndex = 4;
            this.pictureBox9.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new Point(10, 220);
            this.label2.Name = "label2";
            this.label2.Size = new Size(491, 126);
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // SPPicturePath
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbPictureDescription);
            this.Controls.Add(this.gbStamdataPicture);
            this.Controls.Add(this.GroupBoxPicturePath);
            this.Name = "SPPicturePath";
            this.Size = new Size(584, 979);
            this.gbPictureDescription.ResumeLayout(false);
            this.gbPictureDescription.PerformLayout();
            ((ISupportInitialize)this.pictureBox24).EndInit();
            this.gbStamdataPicture.ResumeLayout(false);
            this.gbStamdataPicture.PerformLayout();
            this.GroupBoxPicturePath.ResumeLayout(false);
            this.GroupBoxPicturePath.PerformLayout();
            ((ISupportInitialize)this.pictureBox9).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
