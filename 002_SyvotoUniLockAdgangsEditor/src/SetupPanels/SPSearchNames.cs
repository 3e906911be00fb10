/*
 * Lets the user choose how a person's search name is filled in automatically, shows a live example
 * of the result, saves that choice, and starts a server-side rename of persons already stored.
 * Populate loads the environment setup and the four name-part setups, then fills the radio
 * buttons, combo boxes and separator boxes while IsPopulating is set, so the change handlers stay
 * silent. User edits go through ShowExample and DirtyCheck, and Persist writes both setups back.
 * The rename button first validates the stored persons on the server, then starts the rename
 * command, whose progress and completion arrive through the IAsyncTaskEvents callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public partial class SPSearchNames :SetupPanelBase, IAsyncTaskEvents
    {
        /// <summary>
        /// Holds up to four name-part setups, keyed by FieldNumber 0 to 3, which map to combo boxes
        /// 1 to 4. Parts 1 to 3 also carry a leading separator that comes from separator boxes 1 to
        /// 3.
        /// </summary>
        private List<DomPersonMasterFieldSetup> m_SearchNameSetups = new List<DomPersonMasterFieldSetup>(4);
        /// <summary>
        /// Mirrors the checked radio button and is refreshed by UpdateSelectState. ShowExample, the
        /// enable rules and the rename button all read this field rather than the radio buttons.
        /// </summary>
        private AutoGenerateSearchname m_SearchNameGenerateMode;
        /// <summary>
        /// Loaded by Populate and written back by Persist; while it is null,
        /// PopulateIndstillingsOmgivelseParameters leaves the radio buttons untouched.
        /// </summary>
        private dbIndstillingsOmgivelse m_EnvironmentSetup;

        public SPSearchNames(UIBase host) : base(host, UniLockObjectType.SetupPageSearchNames, null)
        {
            InitializeComponent();

            // The progress bar and result label stay hidden until the first progress event of a
            // rename arrives.
            pbRenamePersons.Visible = false;
            lbRenameResult.Visible = false;
            lbRenameResult.Text = "";
        }

        public override void Activating(bool active) {}

        /// <summary>
        /// Loads the display names of the person master data fields for the current field-name
        /// culture. ShowExample uses them to build its sample person. Any exception is turned into
        /// an Error result.
        /// </summary>
        public override UniLockDBResult PopulateReadOnly()
        {
            UniLockDBResult result;

            try
            {
                DomPersonMasterFieldNamingCollection personMasterFieldNames;

                result = ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out personMasterFieldNames, CultureUtils.GetCurrentFieldNameCulture());
                // The reference is stored even when the load result is not OK.
                m_SetupValues.PersonFieldNames = personMasterFieldNames;
            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;
        }

        /// <summary>
        /// Loads the environment setup and then the name-part setups, stopping at the first failing
        /// result. The controls are filled only when both loads succeed, and any exception becomes
        /// Error.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            UniLockDBResult result;

            try
            {
                result = ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup(out m_EnvironmentSetup);

                if (result.IsOk)
                    result = ULServiceClient.UniqueInstance.Data.LoadPersonSearchNameSetup(out m_SearchNameSetups);

                if (result.IsOk)
                {
                    // IsPopulating silences the CheckedChanged and TextChanged handlers that the
                    // filling steps below would otherwise raise.
                    IsPopulating = true;

                    // Must run before SetSelectionsInFeltVisningsNavneComboboxes, because its
                    // final enable step reads the radio buttons to work out the mode.
                    PopulateIndstillingsOmgivelseParameters();
                    PopulateComboboxWithMasterDataFieldDisplayNames(comboBox_Setup_Searchname1, false, false, true);
                    PopulateComboboxWithMasterDataFieldDisplayNames(comboBox_Setup_Searchname2, false, false, true);
                    PopulateComboboxWithMasterDataFieldDisplayNames(comboBox_Setup_Searchname3, false, false, true);
                    PopulateComboboxWithMasterDataFieldDisplayNames(comboBox_Setup_Searchname4, false, false, true);
                    SetSelectionsInFeltVisningsNavneComboboxes();

                    IsPopulating = false;

                    // Runs only after IsPopulating is cleared, so DirtyCheck really evaluates the
                    // freshly loaded state.
                    ShowExample();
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
        /// Writes the page only when IsDirty is set; otherwise it returns UniLockDBResult.None. The
        /// name-part setups are saved only after the environment setup was saved successfully.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            UniLockDBResult result = UniLockDBResult.None;

            try
            {
                if (IsDirty)
                {
                    // FirstLast is the fallback when no radio button is checked.
                    AutoGenerateSearchname searchNameOption = AutoGenerateSearchname.FirstLast;                    
                    if (radioButton_Setup_Searchname1.Checked)  searchNameOption = AutoGenerateSearchname.None;
                    else if (radioButton_Setup_Searchname2.Checked)  searchNameOption = AutoGenerateSearchname.FirstLast;
                    else if (radioButton_Setup_Searchname3.Checked)  searchNameOption = AutoGenerateSearchname.LastFirst;
                    else if (radioButton_Setup_Searchname4.Checked)  searchNameOption = AutoGenerateSearchname.UserDefined;

                    m_EnvironmentSetup.AutoUdfyldPersonnavn = (int)searchNameOption;

                    long oid;

                    // Pads the list to four entries, each new FieldNumber being the current count.
                    // For example, two loaded entries lead to new entries numbered 2 and 3, so
                    // every combo box has an entry to write into.
                    while (m_SearchNameSetups.Count < 4)
                        m_SearchNameSetups.Add(new DomPersonMasterFieldSetup() { FieldNumber = m_SearchNameSetups.Count});
                    
                    foreach (DomPersonMasterFieldSetup searchNameSetup in m_SearchNameSetups)
                    {
                        // Supplies MasterDataFieldNumber.None when a combo box has no usable
                        // selection.
                        Func<ComboBoxItemMasterData, MasterDataFieldNumber> funcSelectedValue = ComboBoxItemData<MasterDataFieldNumber>.GetData(MasterDataFieldNumber.None);

                        switch (searchNameSetup.FieldNumber)
                        {
                            // Part 0 has no leading separator, because there is nothing before it.
                            case 0:
                                searchNameSetup.MasterDataFieldNumber = comboBox_Setup_Searchname1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(funcSelectedValue);
                                break;
                            case 1:
                                searchNameSetup.MasterDataFieldNumber = comboBox_Setup_Searchname2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(funcSelectedValue);
                                searchNameSetup.LeadingSeparator = textBox_Setup_Searchname1.Text;
                                break;
                            case 2:
                                searchNameSetup.MasterDataFieldNumber = comboBox_Setup_Searchname3.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(funcSelectedValue);
                                searchNameSetup.LeadingSeparator = textBox_Setup_Searchname2.Text;
                                break;
                            case 3:
                                searchNameSetup.MasterDataFieldNumber = comboBox_Setup_Searchname4.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(funcSelectedValue);
                                searchNameSetup.LeadingSeparator = textBox_Setup_Searchname3.Text;
                                break;
                        }

                    }

                    result = ULServiceClient.UniqueInstance.Data.SaveEnvironmentSetup(out oid, m_EnvironmentSetup, SessionInfo, true, true);
                    // The returned OID is kept on the setup object, so the next save refers to the
                    // stored record.
                    m_EnvironmentSetup.OID = oid;

                    if (result.IsOk)
                        result = ULServiceClient.UniqueInstance.Data.SavePersonSearchNameSetup(m_SearchNameSetups, SessionInfo, true, true);
                }

            }
            catch
            {
                result = UniLockDBResult.Error;
            }

            return result;  
        }

        public override void Closing() { }

        /// <summary>
        /// Reacts only to changes on the logo/header, master data and other-person setup pages. The
        /// field names are always reloaded, but the editable controls are refilled only when there
        /// are no unsaved edits, so the user's pending changes are not overwritten.
        /// </summary>
        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            switch (objectType)
            {
                case UniLockObjectType.SetupLogoAndHeader:
                case UniLockObjectType.SetupMasterData:
                case UniLockObjectType.SetupPersonOther:
                    PopulateReadOnly();
                    if(!IsDirty)
                        Populate();

                    break;
            }
        }


        /// <summary>
        /// Claims only progress events whose data is a RenamePersonsResult and leaves every other
        /// event Unhandled. The UI update is marshalled through SafeInvoker, because the event is
        /// raised by the poller.
        /// </summary>
        public IAsyncTaskEventResult OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            IAsyncTaskEventResult result = AsyncTaskEventResult.Unhandled;

            if (progressEvent.PollerData is IAsyncTaskProgress progressData && progressData.Data is RenamePersonsResult)
            {
                result = AsyncTaskEventResult.Handled;

                SafeInvoker.Call(new Action(() =>
                {
                    // The button stays disabled while progress reports keep arriving, which blocks
                    // a second rename from being started.
                    btnRename.Enabled = false;                    
                    pbRenamePersons.Visible = true;
                    pbRenamePersons.Value = progressData.Progress;
                    pbRenamePersons.ForeColor = Control.DefaultForeColor;
                    if (progressData.Data is RenamePersonsResult renamePersons)
                    {
                        lbRenameResult.Visible = true;
                        // Shows the count as converted/total, for example 12 of 40 persons gives
                        // "12/40".
                        lbRenameResult.Text = $"{renamePersons.NumberOfPersonsConverted}/{renamePersons.TotalNumberOfPersonsToConvert}";
                    }
                }), this, null);
            }

            return result;
        }

        /// <summary>
        /// Claims only the completion of a rename task. A failure appends an error text to the last
        /// count shown, success fills the bar to 100, and in both cases the rename button is
        /// enabled again.
        /// </summary>
        public IAsyncTaskEventResult OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            AsyncTaskEventResult result = AsyncTaskEventResult.Unhandled;

            if (completedEvent.PollerData is AsyncTaskCompleted progressData && 
                                   progressData.Result is RenamePersonsResult)
            {
                result = AsyncTaskEventResult.Handled;

                SafeInvoker.Call(new Action(() =>
                {
                    if (progressData.Status == AsyncTaskStatus.Failed)
                    {
                        lbRenameResult.Visible = true;
                        lbRenameResult.Text = lbRenameResult.Text + " - Fejl ved omdøbning af personer";
                    }
                    else if (progressData.Status == AsyncTaskStatus.Completed)
                    {
                        pbRenamePersons.Value = 100; 
                    }
                    btnRename.Enabled = true;
                }), this, null);
            }

            return result;
        }


        /// <summary>
        /// Recomputes IsDirty from scratch by OR-ing the dirty state of every relevant control, and
        /// skips this entirely while the page is being populated.
        /// </summary>
        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                IsDirty = false;

                IsDirty |= radioButton_Setup_Searchname1.IsDirty();
                IsDirty |= radioButton_Setup_Searchname2.IsDirty();
                IsDirty |= radioButton_Setup_Searchname3.IsDirty();
                IsDirty |= radioButton_Setup_Searchname4.IsDirty();

                // Only the combo boxes and separator boxes whose FieldNumber is present in
                // m_SearchNameSetups take part in the check.
                foreach (DomPersonMasterFieldSetup searchNameSetup in m_SearchNameSetups)
                {
                    switch (searchNameSetup.FieldNumber)
                    {
                        case 0:
                            IsDirty |= comboBox_Setup_Searchname1.IsDirty();
                            break;
                        case 1:
                            IsDirty |= comboBox_Setup_Searchname2.IsDirty();
                            IsDirty |= textBox_Setup_Searchname1.IsDirty();
                            break;
                        case 2:
                            IsDirty |= comboBox_Setup_Searchname3.IsDirty();
                            IsDirty |= textBox_Setup_Searchname2.IsDirty();
                            break;
                        case 3:
                            IsDirty |= comboBox_Setup_Searchname4.IsDirty();
                            IsDirty |= textBox_Setup_Searchname3.IsDirty();
                            break;
                    }

                }

                base.DirtyCheck();
            }
        }
                
        /// <summary>
        /// CheckedChanged fires for the radio button being cleared as well as for the one being
        /// set. Acting only on the checked one does the work once per switch.
        /// </summary>
        private void UiOnChangeSearchNameSetup(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            RadioButton radioButton = (RadioButton)sender;

            if (radioButton.Checked)
            {
                ShowHideSearchNameCtrlsBasedOnSelection();
                ShowExample();
                DirtyCheck();
            }
        }

        /// <summary>
        /// Bound to SelectionChangeCommitted, so it reacts to choices made by the user and not to
        /// selections set by code.
        /// </summary>
        private void UiOnChangeSearchNamePart(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            ShowExample();
            DirtyCheck();
        }
        /// <summary>
        /// Runs on every keystroke in any of the three separator boxes, so the example follows the
        /// typing.
        /// </summary>
        private void UiOnChangeSearchNameSeparator(object sender, EventArgs e)
        {
            if (IsPopulating)
                return;

            ShowExample();
            DirtyCheck();
        }

        /// <summary>
        /// The server renames persons from the stored setup, so unsaved edits block the rename. In
        /// None mode the button does nothing. Otherwise it validates on the server, and the rename
        /// is offered only when no person is reported as impossible to rename.
        /// </summary>
        private void UiOnExecuteSearchNameUpdate(object sender, EventArgs e)
        {
            if (IsDirty)
            {
                UMessageBox.Show("Udfyldning af søgenavn\u000BÆndringerne i opsætning skal gemmes før omdøbning af personer kan foretages.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (m_SearchNameGenerateMode != AutoGenerateSearchname.None)
            {
                // Returns counts of all persons, those needing no change, those that can be
                // renamed and those that cannot, plus a list of key/value pairs describing the
                // problems.
                UniLockDBResult resultV = ULServiceClient.UniqueInstance.Data.ValidateNameRenaming_PersistedULPersons(out int numberTotal, out int numberNoNeed, out int numberPossible, out int numberNotPossible, out List<KeyValuePair<string, string>> problemList);

                if (resultV != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceWarning("SPSearchNames::UiOnExecuteSearchNameUpdate  1  {0}", resultV);
                    UMessageBox.Show(string.Format(AdgangsEditorResources.ObjectBase_FetchErrorMessage, resultV), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // When at least one person cannot be renamed, the reject dialog shows the
                    // counts and the problem list, and no rename is started.
                    if (numberNotPossible > 0)
                    {
                        var dialog = new ObjectPersonsSearchnameReject() { numberTotal = numberTotal, numberNoNeed = numberNoNeed, numberNotPossible = numberNotPossible, numberPossible = numberPossible };
                        dialog.PopulateList(problemList);
                        dialog.ShowDialog(this);
                    }
                    else
                    {
                        DialogResult answer = new ObjectPersonsSearchnameAccept() { numberTotal = numberTotal, numberNoNeed = numberNoNeed, numberNotPossible = numberNotPossible, numberPossible = numberPossible }.ShowDialog(this);

                        if (answer == DialogResult.Yes)
                        {
                            // The label text is reset before the command is sent, so a later
                            // failure message is appended to "0/0" rather than to a stale count.
                            lbRenameResult.Text = "0/0";
                            btnRename.Enabled = false;                        
                            // Only starts the server task; progress and the end result come back
                            // later through OnProgressEvent and OnCompletedEvent.
                            ULServiceClient.UniqueInstance.Command.RenamePersons(OperatorSession.SessionInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the radio button matching the stored AutoUdfyldPersonnavn value, with FirstLast
        /// as the starting value. Each button receives true or false through Populate.
        /// </summary>
        private void PopulateIndstillingsOmgivelseParameters()
        {
            if (m_EnvironmentSetup != null)
            {
                int autoGenerateSearchname = (int)AutoGenerateSearchname.FirstLast;

                if (m_EnvironmentSetup.AutoUdfyldPersonnavn > (int)AutoGenerateSearchname.FirstLast || m_EnvironmentSetup.AutoUdfyldPersonnavn <= (int)AutoGenerateSearchname.UserDefined)
                    autoGenerateSearchname = m_EnvironmentSetup.AutoUdfyldPersonnavn;

                radioButton_Setup_Searchname1.Populate((int)AutoGenerateSearchname.None == autoGenerateSearchname);
                radioButton_Setup_Searchname2.Populate((int)AutoGenerateSearchname.FirstLast == autoGenerateSearchname);
                radioButton_Setup_Searchname3.Populate((int)AutoGenerateSearchname.LastFirst == autoGenerateSearchname);
                radioButton_Setup_Searchname4.Populate((int)AutoGenerateSearchname.UserDefined == autoGenerateSearchname);
            }
        }

        /// <summary>
        /// Selects, in each combo box, the item whose data equals the stored MasterDataFieldNumber
        /// of that part. It also fills the separator boxes for parts 1 to 3 and then applies the
        /// enable rules for the current mode.
        /// </summary>
        private void SetSelectionsInFeltVisningsNavneComboboxes()
        {
            foreach (var searchNameSetup in m_SearchNameSetups)
            {
                Func<ComboBoxItemMasterData, bool> predicate = ComboBoxItemData<MasterDataFieldNumber>.GetDataMatch(searchNameSetup.MasterDataFieldNumber);

                switch (searchNameSetup.FieldNumber)
                {
                    case 0:
                        comboBox_Setup_Searchname1.Populate(predicate);
                        break;
                    case 1:
                        comboBox_Setup_Searchname2.Populate(predicate);
                        textBox_Setup_Searchname1.Populate(searchNameSetup.LeadingSeparator);
                        break;
                    case 2:
                        comboBox_Setup_Searchname3.Populate(predicate);
                        textBox_Setup_Searchname2.Populate(searchNameSetup.LeadingSeparator);
                        break;
                    case 3:
                        comboBox_Setup_Searchname4.Populate(predicate);
                        textBox_Setup_Searchname3.Populate(searchNameSetup.LeadingSeparator);
                        break;
                }
            }

            ShowHideSearchNameCtrlsBasedOnSelection();
        }

        /// <summary>
        /// Refreshes m_SearchNameGenerateMode first, because every enable rule below reads it.
        /// </summary>
        private void ShowHideSearchNameCtrlsBasedOnSelection()
        {
            UpdateSelectState();

            bool visible;
            // The name-part combo boxes can be edited only in UserDefined mode; in the fixed modes
            // they keep their values but are greyed out.
            comboBox_Setup_Searchname3.Enabled = comboBox_Setup_Searchname4.Enabled =  visible = m_SearchNameGenerateMode == AutoGenerateSearchname.UserDefined;
            comboBox_Setup_Searchname2.Enabled = visible;
            comboBox_Setup_Searchname1.Enabled = visible;
            textBox_Setup_Searchname3.Enabled = visible = m_SearchNameGenerateMode == AutoGenerateSearchname.UserDefined;
            textBox_Setup_Searchname2.Enabled = visible;
            textBox_Setup_Searchname1.Enabled = visible;
            // Renaming is offered in every mode except None.
            btnRename.Enabled = m_SearchNameGenerateMode != AutoGenerateSearchname.None;
        }

        /// <summary>
        /// Builds a generator from the mode, the four selected fields (None when a combo box has no
        /// selection) and the three separators. It runs that generator on a sample person.
        /// </summary>
        private void ShowExample()
        {
            Func<ComboBoxItemMasterData, MasterDataFieldNumber> func = ComboBoxItemData<MasterDataFieldNumber>.GetData(MasterDataFieldNumber.None);

            IPersonSearchNameGenerator sng = PersonSearchNameGeneratorFactory.GetGenerator(m_SearchNameGenerateMode,
                    comboBox_Setup_Searchname1.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(func), comboBox_Setup_Searchname2.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(func), comboBox_Setup_Searchname3.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(func),
                    comboBox_Setup_Searchname4.SelectedValue<ComboBoxItemMasterData, MasterDataFieldNumber>(func), textBox_Setup_Searchname1.Text, textBox_Setup_Searchname2.Text, textBox_Setup_Searchname3.Text);

            // Each default field of the sample person holds its own display name, so the example
            // shows the pattern in terms of field names. This needs PersonFieldNames loaded by
            // PopulateReadOnly.
            var persondata = new LDPersonMasterData();
            foreach (var fieldNumber in MasterDataFieldNumberUtils.Defaults())
            {
                m_SetupValues.PersonFieldNames.LookupField(fieldNumber, out string fieldName);
                persondata[fieldNumber] = fieldName;
            }

            string example = sng.GetSearchName(persondata);
            textBox_Setup_Searchname5.Text = example;
        }

        /// <summary>
        /// The first checked button in order 1 to 4 decides the mode, and None is used when no
        /// button is checked.
        /// </summary>
        private void UpdateSelectState()
        {
            if (radioButton_Setup_Searchname1.Checked) m_SearchNameGenerateMode = AutoGenerateSearchname.None;
            else if (radioButton_Setup_Searchname2.Checked) m_SearchNameGenerateMode = AutoGenerateSearchname.FirstLast;
            else if (radioButton_Setup_Searchname3.Checked) m_SearchNameGenerateMode = AutoGenerateSearchname.LastFirst;
            else if (radioButton_Setup_Searchname4.Checked) m_SearchNameGenerateMode = AutoGenerateSearchname.UserDefined;
            else  m_SearchNameGenerateMode = AutoGenerateSearchname.None;
        }


    }
}
