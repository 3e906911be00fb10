/*
 * A Windows Forms dialog for printing person records: at load it fetches the saved print setup for
 * this computer, operator and person type, together with persons, groups, control points, time
 * tables and field names from the service client, and fills the controls from them. The user picks
 * a filter (one person, all persons, a group or a control point) and either a long form (a checked
 * list of fields) or a short form (search name plus up to five chosen columns). Preview, print and
 * CSV export read the current control state when they start. During printing, the first page
 * builds one output creator from the filter and form choice, and every later page of that job
 * draws through it. When the form closes, the control state is written back to the same print
 * setup and saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using LongFormSelectedFieldId = Syvoto.UniLock.AdgangsEditor.Print.Persons.PrintItemEnumeration;

namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    public partial class FrmObjectPrintPersons : ObjectPrintBase
    {
        //maximum number of columns in short form for portrait print
        private const int ShortFormPortraitMaxColumnCount = 4;

        /// <summary>
        /// Loaded in PopulateEditFormPrintPerson and written back in UiOnFormClosing, so the form
        /// must have loaded before it closes.
        /// </summary>
        private LDPrintSetupPerson m_PrintSetup;
        /// <summary>
        /// Lookup tables filled at form load and passed to the output creators. The initial empty
        /// dictionaries are replaced by the out parameters of the service calls.
        /// </summary>
        private dbOIDDictionary m_Persons = new dbOIDDictionary();
        private dbOIDDictionary m_Groups = new dbOIDDictionary();
        private dbOIDDictionary m_Doors = new dbOIDDictionary();
        private dbOIDDictionary m_TimeTables = new dbOIDDictionary();
        /// <summary>
        /// Environment settings reloaded at the start of every print job; the output creators
        /// receive it.
        /// </summary>
        private dbIndstillingsOmgivelse m_IndstillingsOmgivelse;
        /// <summary>
        /// Built on the first page of a print job and reset at the start of the next job, so each
        /// job reflects the selections made at its start.
        /// </summary>
        private IPrintOutputCreator m_OutputCreator;

        public FrmObjectPrintPersons()
        {
            InitializeComponent();
        }

        public dbPerson InitialSelectedPerson { get; set; }

        /// <summary>
        /// Resetting the creator here makes a preview followed by a real print build two creators,
        /// so a selection changed between them is picked up.
        /// </summary>
        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);
            ClearOutputCreator();

            // If the environment setup cannot be loaded, a default object with
            // HidePinCodeFromOperator set to true is used, so printing still proceeds and PIN
            // codes are hidden.
            if (!ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup(out m_IndstillingsOmgivelse).IsOk)
            {
                m_IndstillingsOmgivelse = new dbIndstillingsOmgivelse
                                          {
                                              HidePinCodeFromOperator = true
                                          };
            }
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // The page event must be stored on the writer before drawing so that output goes to
            // this page's graphics and bounds.
            m_PrintWriter.PrintPageEvent = e;
            PrintPage();
        }

        protected override void PrintPage()
        {
            base.PrintPage();
            // Created only once per job: Init runs on the first page, and DrawResult runs on each
            // page against the same creator, so any progress the creator keeps carries from page
            // to page.
            if (m_OutputCreator == null)
            {
                m_OutputCreator = GetOutputCreator();
                m_OutputCreator.Init();
            }

            m_OutputCreator.DrawResult();
        }

        private void UiOnFormLoad(object sender, EventArgs e)
        {
            PopulateEditFormPrintPerson();
        }

        private void UiOnSelectAll(object sender, EventArgs e)
        {
            for (var i = 0; i < clb_ItemsToPrint.Items.Count; i++)
            {
                clb_ItemsToPrint.SetItemChecked(i, true);
            }
        }

        private void UiOnDeselectAll(object sender, EventArgs e)
        {
            for (var i = 0; i < clb_ItemsToPrint.Items.Count; i++)
            {
                clb_ItemsToPrint.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Shared by the filter and form-mode radio buttons. A button fires when it becomes
        /// unchecked as well as checked, so switching from "selected person" to "group" disables
        /// the person combo box and enables the group combo box. rb_AllItems has no handler and
        /// needs none, because leaving another filter still fires that filter's handler.
        /// </summary>
        private void UiOnCheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                var senderRadioButton = sender as RadioButton;

                if (senderRadioButton == rb_SelectItem)
                {
                    cb_SelectItem.Enabled = rb_SelectItem.Checked;
                }
                else if (senderRadioButton == rb_PersonsWithGroup)
                {
                    cb_PersonsWithGroup.Enabled = rb_PersonsWithGroup.Checked;
                }
                else if (senderRadioButton == rb_PersonsWithDoor)
                {
                    cb_PersonsWithDoor.Enabled = rb_PersonsWithDoor.Checked;
                }
                else if (senderRadioButton == rb_EnableLongForm)
                {
                    // The long and short form buttons sit in different group boxes, so WinForms
                    // does not make them exclusive. Each handler sets the other button to the
                    // opposite state; that second change fires the other handler once, which sets
                    // this button to the value it already has, so no further event follows.
                    b_SelectAll.Enabled = b_DeselectAll.Enabled = clb_ItemsToPrint.Enabled = rb_EnableLongForm.Checked;

                    rb_EnableShortForm.Checked = !rb_EnableLongForm.Checked;
                }
                else if (senderRadioButton == rb_EnableShortForm)
                {
                    l_ShortFormFotter.Enabled = l_ShortFormHeader.Enabled = l_ShortFromColumn1.Enabled = l_ShortFromColumn2.Enabled = l_ShortFromColumn3.Enabled =
                        l_ShortFromColumn4.Enabled = l_ShortFromColumn5.Enabled = l_ShortFromColumn6.Enabled = cb_Column2.Enabled = 
                        cb_Column3.Enabled = cb_Column4.Enabled = cb_Column5.Enabled = cb_Column6.Enabled = tb_Column1.Enabled = rb_EnableShortForm.Checked;

                    rb_EnableLongForm.Checked = !rb_EnableShortForm.Checked;
                }

                ComboBoxColumnSelectedIndexChanged(sender, e);

                // One person per page only makes sense when several persons can be printed, so it
                // is offered only in long form with a filter other than the single selected
                // person.
                cb_OnePersonPrPageLongForm.Enabled = !rb_SelectItem.Checked && rb_EnableLongForm.Checked;
            }
        }

        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            // A new writer is made for every job, with orientation decided from the short form
            // columns at click time.
            PrintToPreview(new PrintWriterPrinterPerson(PrintDocument, UseLandscapeFormat()));
        }

        private void UiOnPrint(object sender, EventArgs e)
        {
            PrintToPrinter(new PrintWriterPrinterPerson(PrintDocument, UseLandscapeFormat()));
        }

        /// <summary>
        /// CSV export is only allowed in short form; in long form the user gets an information
        /// message and nothing is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (rb_EnableShortForm.Checked)
            {
                PrintToCsvFile();
            }
            else
            {
                UMessageBox.Show(PC.MessageBox_PrintCSV_OnlyWithShortFormSelected, PC.Title_PrintCSV, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The computer name and operator stored here match the window id used to load the
            // setup in PopulateEditFormPrintPerson, so the next time the form opens it finds this
            // record.
            m_PrintSetup.PcName = SystemInformation.ComputerName;
            m_PrintSetup.OperatorOid = OperatorSession.SessionInfo.OperatorOID;

            m_PrintSetup.FilterMode = GetRadioButtonsSelection(new Dictionary<RadioButton, PrintSetupFilterModePerson>
                                               {
                                                   {rb_AllItems, PrintSetupFilterModePerson.PrintSetupFilterModePersonAll},
                                                   {rb_SelectItem, PrintSetupFilterModePerson.PrintSetupFilterModePersonSelected},
                                                   {rb_PersonsWithGroup, PrintSetupFilterModePerson.PrintSetupFilterModePersonWithGroup},
                                                   {rb_PersonsWithDoor, PrintSetupFilterModePerson.PrintSetupFilterModePersonWithDoor}
                                               });
            m_PrintSetup.GroupOid = GetComboBoxSelectionId(cb_PersonsWithGroup);
            m_PrintSetup.ControlpointOid = GetComboBoxSelectionId(cb_PersonsWithDoor);
            m_PrintSetup.FormMode = GetRadioButtonsSelection(new Dictionary<RadioButton, PrintSetupFormMode>
                                               {
                                                   {rb_EnableLongForm, PrintSetupFormMode.PrintSetupFormLong},
                                                   {rb_EnableShortForm, PrintSetupFormMode.PrintSetupFormShort}
                                               });
            // The checkbox value is stored even when disabled; GetOnePersonPrPage applies the
            // enabled state only at print time.
            m_PrintSetup.OneObjectPrPage = cb_OnePersonPrPageLongForm.Checked;
            m_PrintSetup.SelectedLongFormFieldIds = GetCheckedListBoxSelection<long>(clb_ItemsToPrint);
            // Column 1 is the fixed search name, so only columns 2 to 6 are stored; they are read
            // back by GetShortFormFieldId(1) to (5) at load.
            m_PrintSetup.SelectedShortFormFieldIds = GetComboBoxSelection(new List<ComboBox>
                                                                              {
                                                                                  cb_Column2,
                                                                                  cb_Column3,
                                                                                  cb_Column4,
                                                                                  cb_Column5,
                                                                                  cb_Column6
                                                                              }, 0);
            m_PrintSetup.FileName = m_PrintToFileName;

            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }

        private void PopulateEditFormPrintPerson()
        {
            // The setup is keyed by computer name, operator and object type, so each operator on
            // each machine has their own saved person print settings.
            var windowId = new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.SessionInfo.OperatorOID, UniLockObjectType.UniLockObjectTypePerson);
            LDPrintSetup loadedPrintSetup;
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out loadedPrintSetup, windowId);
            // The as-cast with fallback gives a fresh default setup when nothing is stored or the
            // stored setup is not a person setup.
            m_PrintSetup = loadedPrintSetup as LDPrintSetupPerson ?? new LDPrintSetupPerson();

            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Persons, UniLockObjectType.UniLockObjectTypePerson);
            ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out m_FieldNames, m_FieldShowCulture);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Groups, UniLockObjectType.UniLockObjectTypeGroup);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Doors, UniLockObjectType.UniLockObjectTypeControlpoint);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_TimeTables, UniLockObjectType.UniLockObjectTypeTimeTable);

            // Clearing first keeps the lists from gaining duplicate items if the form is populated
            // again.
            ClearAllControlls();

            PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFilterModePerson>
                                 {
                                     {rb_AllItems, PrintSetupFilterModePerson.PrintSetupFilterModePersonAll},
                                     {rb_SelectItem, PrintSetupFilterModePerson.PrintSetupFilterModePersonSelected},
                                     {rb_PersonsWithGroup, PrintSetupFilterModePerson.PrintSetupFilterModePersonWithGroup},
                                     {rb_PersonsWithDoor, PrintSetupFilterModePerson.PrintSetupFilterModePersonWithDoor}
                                 }, m_PrintSetup.FilterMode);
            PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFormMode>
                                 {
                                     {rb_EnableLongForm, PrintSetupFormMode.PrintSetupFormLong},
                                     {rb_EnableShortForm, PrintSetupFormMode.PrintSetupFormShort}
                                 }, m_PrintSetup.FormMode);
            // With no person passed in, 0 is given as the OID to select.
            if (InitialSelectedPerson != null)
            {
                PopulateComboBox(cb_SelectItem, m_Persons, InitialSelectedPerson.OID);
            }
            else
            {
                PopulateComboBox(cb_SelectItem, m_Persons, 0L);
            }
            PopulateComboBox(cb_PersonsWithGroup, m_Groups, m_PrintSetup.GroupOid);
            PopulateComboBox(cb_PersonsWithDoor, m_Doors, m_PrintSetup.ControlpointOid);

            // Index 0 of this list is the empty entry; GetOptionalColumnsShortForm relies on that
            // by only taking selections with index above 0.
            var masterData = new List<ComboBoxItemOid>
                             {
                                 new ComboBoxItemOid(0, PC.ComboBox_Empty)
                             };
            // Only field names with FieldNumber up to 13 are offered, in field number order.
            masterData.AddRange(GetMasterDataFieldNamingItems(m_FieldNames.Elements.Where(n => (int) n.FieldNumber <= 13).OrderBy(n => n.FieldNumber)));

            cb_OnePersonPrPageLongForm.Checked = m_PrintSetup.OneObjectPrPage;
            PopulateLongForm(masterData, m_PrintSetup.SelectedLongFormFieldIds);

            // A copy is taken so the key code and PIN code entries appear only in the short form
            // lists; PopulateLongForm makes its own copy and adds the long form extras.
            var shortFormItems = new List<ComboBoxItemOid>(masterData);
            shortFormItems.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.KeyCode, "Nøglekode " + PrintKeyUtil.GetKeyName(default(KeyNumber))));
            shortFormItems.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.PinCode, PC.PrintPersons_LongMethod_PinCode));

            // The same item list is shared by all five column combo boxes, each preselected from
            // its stored position.
            PopulateComboBox(cb_Column2, shortFormItems, m_PrintSetup.GetShortFormFieldId(1));
            PopulateComboBox(cb_Column3, shortFormItems, m_PrintSetup.GetShortFormFieldId(2));
            PopulateComboBox(cb_Column4, shortFormItems, m_PrintSetup.GetShortFormFieldId(3));
            PopulateComboBox(cb_Column5, shortFormItems, m_PrintSetup.GetShortFormFieldId(4));
            PopulateComboBox(cb_Column6, shortFormItems, m_PrintSetup.GetShortFormFieldId(5));

            m_PrintToFileName = m_PrintSetup.FileName;
        }

        private void ComboBoxColumnSelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ClearAllControlls()
        {
            cb_SelectItem.Items.Clear();
            cb_PersonsWithGroup.Items.Clear();
            cb_PersonsWithDoor.Items.Clear();
            clb_ItemsToPrint.Items.Clear();
            cb_Column2.Items.Clear();
            cb_Column3.Items.Clear();
            cb_Column4.Items.Clear();
            cb_Column5.Items.Clear();
            cb_Column6.Items.Clear();
        }
        
        /// <summary>
        /// Short form takes precedence if both form buttons were checked; if neither is checked the
        /// result is null.
        /// </summary>
        private IPrintOutputCreator GetOutputCreator()
        {
            IPrintOutputCreator creator = null;

            if (rb_EnableShortForm.Checked)
            {
                creator = GetOutputCreatorShortForm();
            }
            else if (rb_EnableLongForm.Checked)
            {
                creator = GetOutputCreatorLongForm();
            }
            
            return creator;
        }

        private void ClearOutputCreator()
        {
            m_OutputCreator = null;
        }

        /// <summary>
        /// Evaluates if landscape format should be used based on selected data.
        /// </summary>
        /// <returns>True if landscape shoud be used.</returns>
        private bool UseLandscapeFormat()
        {
            // The count always includes the search name column. Example: search name plus four
            // chosen columns gives 5, which exceeds 4, so landscape; with three chosen columns the
            // count is 4 and the page stays portrait. In long form the result is always false.
            var columns = GetOptionalColumnsShortForm().Count;
            return rb_EnableShortForm.Checked && columns > ShortFormPortraitMaxColumnCount;
        }

        #region short form person

        /// <summary>
        /// Each filter has its own creator class; the filters that need a target pass the OID
        /// chosen in their combo box. Short form creators get no door or time table lookups. With
        /// no filter checked the result is null.
        /// </summary>
        private IPrintOutputCreator GetOutputCreatorShortForm()
        {
            if (rb_SelectItem.Checked)
            {
                return new PrintPersonsOutputCreatorShortFormSelectedPerson(m_PrintWriter, m_PrintCalculator,
                    m_IndstillingsOmgivelse, m_Persons, GetOptionalColumnsShortForm(), GetComboBoxSelectionId(cb_SelectItem));
            }
                
            if (rb_AllItems.Checked)
            {
                return new PrintPersonsOutputCreatorShortFormAllPersons(m_PrintWriter, m_PrintCalculator,
                    m_IndstillingsOmgivelse, m_Persons, GetOptionalColumnsShortForm());
            }
                
            if (rb_PersonsWithGroup.Checked)
            {
                return new PrintPersonsOutputCreatorShortFormSelectedGroup(m_PrintWriter, m_PrintCalculator,
                    m_IndstillingsOmgivelse, m_Persons, GetOptionalColumnsShortForm(), GetComboBoxSelectionId(cb_PersonsWithGroup));
            }
                
            if (rb_PersonsWithDoor.Checked)
            {
                return new PrintPersonsOutputCreatorShortFormSelectedControlpoint(m_PrintWriter, m_PrintCalculator,
                    m_IndstillingsOmgivelse, m_Persons, GetOptionalColumnsShortForm(), GetComboBoxSelectionId(cb_PersonsWithDoor));
            }

            return null;
        }

        /// <summary>
        /// Keys run from 0 without gaps, even when some combo boxes are left empty. Example: column
        /// 2 empty, columns 3 and 5 set gives {0: search name, 1: column 3 field, 2: column 5
        /// field}.
        /// </summary>
        private Dictionary<int, ComboBoxItemOid> GetOptionalColumnsShortForm()
        {
            var columns = new Dictionary<int, ComboBoxItemOid>();
            var columnNumber = 0;

            // The search name is always column 0, matching the read-only first column shown in the
            // form.
            columns.Add(columnNumber++,
                new ComboBoxItemOid((long) LongFormSelectedFieldId.SearchName, 
                    PC.PrintPersons_LongMethod_SearchName));
            if (cb_Column2.SelectedIndex > 0) columns.Add(columnNumber++, (ComboBoxItemOid)cb_Column2.SelectedItem);
            if (cb_Column3.SelectedIndex > 0) columns.Add(columnNumber++, (ComboBoxItemOid)cb_Column3.SelectedItem);
            if (cb_Column4.SelectedIndex > 0) columns.Add(columnNumber++, (ComboBoxItemOid)cb_Column4.SelectedItem);
            if (cb_Column5.SelectedIndex > 0) columns.Add(columnNumber++, (ComboBoxItemOid)cb_Column5.SelectedItem);
            if (cb_Column6.SelectedIndex > 0) columns.Add(columnNumber, (ComboBoxItemOid)cb_Column6.SelectedItem);

            return columns;
        }

        #endregion

        #region long form person

        /// <summary>
        /// Populates the long form checked listbox based on the master data provided.
        /// </summary>
        /// <param name="items">Master data to choose from checked listbox.</param>
        /// <param name="selectedFields">Selected master data fields (current selection).</param>
        private void PopulateLongForm(List<ComboBoxItemOid> items, List<long> selectedFields)
        {
            // Copied so the caller's list is not changed by the long form extras added below.
            var masterData = new List<ComboBoxItemOid>(items);
            masterData.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.KeyData, PC.PrintPersons_LongMethod_KeyData));
            masterData.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.TimetablesPeriods, PC.PrintPersons_LongMethod_TimetablesPeriods));
            masterData.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.Groups, PC.PrintPersons_LongMethod_Groups));
            masterData.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.Controlpoints, PC.PrintPersons_LongMethod_Controlpoints));
            masterData.Add(new ComboBoxItemOid((long) LongFormSelectedFieldId.EffectiveRights, PC.PrintPersons_LongMethod_EffectiveRights));

            // The stored field ids decide which entries start checked.
            PopulateCheckedListBox(clb_ItemsToPrint, masterData, selectedFields);
        }

        /// <summary>
        /// Long form creators also get the door and time table lookups and the one-per-page flag,
        /// with the same per-filter split as the short form.
        /// </summary>
        private IPrintOutputCreator GetOutputCreatorLongForm()
        {
            if (rb_SelectItem.Checked)
            {
                return new PrintPersonsOutputCreatorLongFormSelectedPerson(m_PrintWriter, m_PrintCalculator,
                                                                     m_IndstillingsOmgivelse, m_Persons, m_Doors, m_TimeTables, GetSelectedColumnsLongForm(),
                                                                     GetOnePersonPrPage(), GetComboBoxSelectionId(cb_SelectItem));
            }
            else if (rb_AllItems.Checked)
            {
                return new PrintPersonsOutputCreatorLongFormAllPersons(m_PrintWriter, m_PrintCalculator,
                                                                     m_IndstillingsOmgivelse, m_Persons, m_Doors, m_TimeTables, GetSelectedColumnsLongForm(), GetOnePersonPrPage());
            }
            else if (rb_PersonsWithGroup.Checked)
            {
                return new PrintPersonsOutputCreatorLongFormSelectedGroup(m_PrintWriter, m_PrintCalculator,
                                                                     m_IndstillingsOmgivelse, m_Persons, m_Doors, m_TimeTables, GetSelectedColumnsLongForm(), GetOnePersonPrPage(), GetComboBoxSelectionId(cb_PersonsWithGroup));
            }
            else if (rb_PersonsWithDoor.Checked)
            {
                return new PrintPersonsOutputCreatorLongFormSelectedControlpoint(m_PrintWriter, m_PrintCalculator,
                                                                     m_IndstillingsOmgivelse, m_Persons, m_Doors, m_TimeTables, GetSelectedColumnsLongForm(), GetOnePersonPrPage(), GetComboBoxSelectionId(cb_PersonsWithDoor));
            }

            return null;
        }

        /// <summary>
        /// Gets a copy of the currently checked lines in the checked listbox.
        /// </summary>
        private Dictionary<int, ComboBoxItemOid> GetSelectedColumnsLongForm()
        {
            // CheckedItems follows list order, so keys are numbered 0, 1, 2 in the order shown.
            // Example: entries at positions 2 and 5 checked gives {0: entry 2, 1: entry 5}. The
            // counter is captured by the lambda and advanced once for each element.
            var key = 0;

            return clb_ItemsToPrint.CheckedItems.Cast<ComboBoxItemOid>().ToDictionary(element => key++);
        }

        private bool GetOnePersonPrPage()
        {
            // A checked but disabled box (single person selected or short form active) counts as
            // false, so a saved setting cannot take effect where it is not offered.
            return cb_OnePersonPrPageLongForm.Enabled && cb_OnePersonPrPageLongForm.Checked;
        }

        #endregion
    }
}
