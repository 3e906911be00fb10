/*
 * Prints the configuration of one selected door (k-punkt), or of every door, optionally followed
 * by the people with access to each door. On load the saved print setup is restored into the
 * controls, and on closing the control states are written back. Preview and print both hand a new
 * door print writer to the base form: OnBeginPrint resets the counters and OnPrintPage calls
 * PrintDoor once per page. Printing is a resumable state machine. m_Counter (door),
 * m_DoorElementsCounter (section), m_PersonCounter (person row) and the two finished flags all
 * survive between page calls, so a page that runs out of room stops and the next page continues
 * from there.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print
{
    public partial class frmObjectPrintDoors : FrmBasePrint
    {
        /// <summary>
        /// Cache of persons loaded by LoadPersonFromOID, keyed by person OID. Nothing in this class
        /// clears it, so entries last as long as the form and are reused across doors and across
        /// print runs.
        /// </summary>
        private readonly Dictionary<long, FullPerson> m_AllPersons = new Dictionary<long, FullPerson>();
        /// <summary>
        /// Door OIDs with their names. It fills the door combo box, and the print loop indexes into
        /// its Elements, so m_Counter is a position in this collection.
        /// </summary>
        private dbOIDDictionary m_Doors;
        /// <summary>
        /// Timetable names read by GetTimeTableNameFromOID and GetEndStopTimeTableNameFromOID.
        /// Reloaded at the start of every print run.
        /// </summary>
        private dbOIDDictionary m_TimeTables;
        /// <summary>
        /// Security-level timetable names, read only by GetSaftyLevelTimeTableNameFromOID. Reloaded
        /// at the start of every print run.
        /// </summary>
        private dbOIDDictionary m_SecurityLevelTimeTables;

        /// <summary>
        /// Loaded in PopulatePrintDoors when the form loads and filled from the controls in
        /// UiOnFormClosing. It stays null until the form has loaded.
        /// </summary>
        private LDPrintSetupControlpoint m_PrintSetup;

        /// <summary>
        /// Section ids. The values must match the ids given to the checked list items in
        /// PopulatePrintFields, because PrintGeneralElements and LinesForNextSection compare each
        /// item's Oid with these values.
        /// </summary>
        private enum ElementsToPrint
        {
            Grundparametre = 1,
            KonfigureringAfLog = 2,
            DASFunktion = 3,
            KonfigureringAfUdgange = 4,
            KonfigureringAfIndgange = 5
        }
        /// <summary>
        /// Field number of the extra "Tidstabel" entry added to the column combo boxes.
        /// PrintStamdataOrTimeTableData prints the person's timetable for an item with this Oid,
        /// instead of a stamdata field.
        /// </summary>
        private const int TimetableComboboxID = 101;

        /// <summary>
        /// Per-door data, replaced each time PrintDoorData starts a new door. The section printers
        /// read these fields, so the door must be loaded before PrintGeneralElements runs for it.
        /// </summary>
        private dbKPunkt m_Door = new dbKPunkt();
        private List<dbInputOpsaetning> m_InputConfiguration = new List<dbInputOpsaetning>();
        private List<dbOutputOpsaetning> m_OutputConfiguration = new List<dbOutputOpsaetning>();
        private dbLogOpsaetning m_LogConfiguration = new dbLogOpsaetning();
        private Dictionary<ushort, long> m_LogConfigurationTimeTables = new Dictionary<ushort, long>();
        private Dictionary<ushort, long> m_LogConfigurationPreOrders = new Dictionary<ushort, long>();

        /// <summary>
        /// Access entries for the current door. They are loaded only while cb_PersonWithAccess is
        /// checked and are read only in that case.
        /// </summary>
        private List<dbPersonsAccessInfo> m_PersonAccessInfo = new List<dbPersonsAccessInfo>();
        private dbAlarmSetup m_EditDas = new dbAlarmSetup();
        private List<dbForcedSecurityLevelSetup> m_ForcedSecurityLevelSettings = new List<dbForcedSecurityLevelSetup>();
        /// <summary>
        /// Set by PrintDASFunctions when the door uses group DAS. Several printed values are then
        /// taken from the group's alarm setup.
        /// </summary>
        private bool m_DasTypeIsDasGroup;
        private FullPerson m_FullPerson;
        /// <summary>
        /// Index of the next person row in m_PersonAccessInfo. It is kept across pages while a
        /// person list is split, and reset to 0 once the list is done.
        /// </summary>
        private int m_PersonCounter;

        /// <summary>
        /// Position in m_Doors.Elements of the door being printed. In single-door mode
        /// SetCounterForDoor moves it to the selected door. In all-doors mode it counts up from 0
        /// and goes back to 0 after the last door.
        /// </summary>
        private int m_Counter;
        /// <summary>
        /// Index into the checked items of clb_ItemsToPrint of the next section to print for the
        /// current door. It is left unchanged when a page runs out of room, so the next page
        /// resumes at that section.
        /// </summary>
        private int m_DoorElementsCounter;
        /// <summary>
        /// False while a door's person list is split across pages. PrintDoorData then resumes that
        /// list first on the next page.
        /// </summary>
        private bool m_FinishedPrintingPersons = true;
        /// <summary>
        /// Set by CheckForNewPage, and by the person loop, when the page is full. Cleared at the
        /// start of PrintGeneralElements. PrintDoorData ends the page when it is set.
        /// </summary>
        private bool m_NeedsNewPage;
        /// <summary>
        /// Highest column number (1 to 6) that has a chosen field. Set by DecidePageOrientation and
        /// used for the person column widths.
        /// </summary>
        private int m_NumberOfColumnsToPrint = 1;
        /// <summary>
        /// False while a door's sections are split across pages. While it is false, PrintDoorData
        /// does not reload the door or print its title again, and just continues the sections.
        /// </summary>
        private bool m_FinishedPrintingGeneralElements = true;
        private int m_PersonsAccessInfoCount;

        public frmObjectPrintDoors()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Door whose OID PopulatePrintDoors preselects in cb_SelectItem; when it is null, 0 is
        /// passed instead. It must be set before the form loads to take effect.
        /// </summary>
        public dbKPunkt InitialSelectedDoor { get; set; } 


        #region Printstuff

        /// <summary>
        /// Runs before the first page of each print run. Resetting the counters here allows a
        /// preview and a print one after another from the same form. The timetable dictionaries are
        /// reloaded so the names match the data at print time.
        /// </summary>
        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);

            SetInitialState();

            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SecurityLevelTimeTables, UniLockObjectType.Tidstabel_Sikkerhedsniveau);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_TimeTables, UniLockObjectType.Tidstabel);
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // The writer draws through the current page's event args, so this must be set before
            // anything is drawn on the page.
            m_PrintWriter.PrintPageEvent = e;

            // Orientation is worked out again on each page from the person checkbox and the column
            // combo boxes.
            DecidePageOrientation();
            
            // With "Valgt k-punkt" checked only the selected door prints; otherwise every door in
            // m_Doors prints.
            PrintDoor(!rb_SelectItem.Checked);
            
            m_PrintWriter.PrintPageNumber();

            // After the last page the page number is reset, so a later run counts from the start;
            // SetInitialState also resets it when a run begins.
            if (!m_PrintWriter.HasMorePages)
            {
                m_PrintWriter.ResetPageNumber();
            }
        }
        
        #endregion

        #region UI-Events

        /// <summary>
        /// The controls are filled from the saved setup first, so EnableControls sees the restored
        /// radio button state.
        /// </summary>
        private void UiOnFormLoad(object sender, EventArgs e)
        {
            PopulatePrintDoors();

            EnableControls();
        }
        /// <summary>
        /// Shared by both radio buttons. The door combo box is enabled when the event was raised by
        /// rb_SelectItem, judged by the sender rather than its Checked value. After that, the
        /// one-per-page box follows rb_AllItems.
        /// </summary>
        private void UiOnCheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                var radioButton = sender as RadioButton;
                cb_SelectItem.Enabled = ReferenceEquals(radioButton, rb_SelectItem);
                EnableControls();
            }
        }
        /// <summary>
        /// The one-door-per-page option only applies when all doors are printed.
        /// </summary>
        private void EnableControls()
        {
            cbOnePerPage.Enabled = rb_AllItems.Checked;
        }
        private void UiOnSelectAll(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_ItemsToPrint.Items.Count; i++)
            {
                clb_ItemsToPrint.SetItemChecked(i, true);
            }
        }
        private void UiOnDeselectAll(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_ItemsToPrint.Items.Count; i++)
            {
                clb_ItemsToPrint.SetItemChecked(i, false);
            }
        }
        /// <summary>
        /// Enables the column labels and combo boxes to match cb_PersonWithAccess. tb_Column1 is
        /// left as it is, disabled from the designer.
        /// </summary>
        private void UiOnPersonWithAccessChanged(object sender, EventArgs e)
        {
            l_PersonWithAccessText1.Enabled = cb_PersonWithAccess.Checked;
            l_PersonWithAccessText2.Enabled = cb_PersonWithAccess.Checked;
            l_Column1.Enabled = cb_PersonWithAccess.Checked;
            l_Column2.Enabled = cb_PersonWithAccess.Checked;
            l_Column3.Enabled = cb_PersonWithAccess.Checked;
            l_Column4.Enabled = cb_PersonWithAccess.Checked;
            l_Column5.Enabled = cb_PersonWithAccess.Checked;
            l_Column6.Enabled = cb_PersonWithAccess.Checked;
            cb_Column2.Enabled = cb_PersonWithAccess.Checked;
            cb_Column3.Enabled = cb_PersonWithAccess.Checked;
            cb_Column4.Enabled = cb_PersonWithAccess.Checked;
            cb_Column5.Enabled = cb_PersonWithAccess.Checked;
            cb_Column6.Enabled = cb_PersonWithAccess.Checked;

            
            // PopulatePrintDoors calls this with a null sender. In that case only the enabled
            // states change, and orientation is left to a later column change or to OnPrintPage.
            if(ReferenceEquals(sender,null)==false)
                DecidePageOrientation();
        }
        /// <summary>
        /// A change in any column combo box can change the column count, and so the choice between
        /// portrait and landscape.
        /// </summary>
        private void UiOnColumnsSelectedChanged(object sender, EventArgs e)
        {
            DecidePageOrientation();
        }

        /// <summary>
        /// Preview and print each build a fresh door print writer over the same PrintDocument.
        /// </summary>
        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            PrintToPreview(new PrintWriterPrinterDoor(PrintDocument));
        }
        private void UiOnPrint(object sender, EventArgs e)
        {
            PrintToPrinter(new PrintWriterPrinterDoor(PrintDocument));
        }

        /// <summary>
        /// Saves the control states as the print setup for this computer and the logged-in operator
        /// on every close, Annuller included. Column combo boxes 2 to 6 are saved in that order and
        /// restored in the same order through GetExtraFieldId(1) to GetExtraFieldId(5).
        /// </summary>
        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            m_PrintSetup.PcName = SystemInformation.ComputerName;
            m_PrintSetup.OperatorOid = OperatorSession.LoggedInID;
            m_PrintSetup.FilterMode = GetRadioButtonsSelection(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                {rb_AllItems, PrintSetupFilterMode.AllItems},
                {rb_SelectItem, PrintSetupFilterMode.SelectItem}
            });
            m_PrintSetup.SelectedFieldIds = GetCheckedListBoxSelection(clb_ItemsToPrint);
            m_PrintSetup.ExtraFieldsEnabled = cb_PersonWithAccess.Checked;
            m_PrintSetup.SelectedExtraFieldIds = GetComboBoxsSelection(new List<ComboBox>
            {
                cb_Column2,
                cb_Column3,
                cb_Column4,
                cb_Column5,
                cb_Column6
            });
            m_PrintSetup.OneObjectPrPage = cbOnePerPage.Checked;

            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }

        #endregion


        #region Populate

        /// <summary>
        /// Loads the saved setup for this computer, operator and the controlpoint object type, then
        /// the door list and field display names, and fills every control from them. If the
        /// returned setup is not a controlpoint setup, a new default setup is used.
        /// </summary>
        private void PopulatePrintDoors()
        {
            var id = new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.LoggedInID,
                UniLockObjectType.Controlpoint);
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out var setup, id);
            m_PrintSetup = setup as LDPrintSetupControlpoint ?? new LDPrintSetupControlpoint();

            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Doors,
                UniLockObjectType.Controlpoint);
            ULServiceClient.UniqueInstance.Data.LoadAllPersistedULFeltVisningsNavne(out m_FieldNames,
                m_FieldShowCulture);

            // Clearing first means no item is added twice to the lists.
            ClearAllControlls();

            if (InitialSelectedDoor != null)
            {
                PopulateComboBox(cb_SelectItem, m_Doors, InitialSelectedDoor.OID);
            }
            else
            {
                PopulateComboBox(cb_SelectItem, m_Doors, 0);
            }

            PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                {rb_AllItems, PrintSetupFilterMode.AllItems},
                {rb_SelectItem, PrintSetupFilterMode.SelectItem}
            }, m_PrintSetup.FilterMode);
            PopulatePrintFields(m_PrintSetup.SelectedFieldIds);

            // Adds a "Tidstabel" choice at the top of the field names before the column combo
            // boxes are filled, so any column can show the person's timetable. The insert changes
            // the loaded list itself.
            m_FieldNames.Elements.Insert(0, new dbFeltVisningsNavn
            {
                FeltNr = TimetableComboboxID,
                VisningsNavn = "Tidstabel"
            });

            cb_PersonWithAccess.Checked = m_PrintSetup.ExtraFieldsEnabled;
            // Combo box N+1 is restored from saved extra field N; for example, cb_Column2 gets
            // extra field 1.
            PopulateShortForm(cb_Column2, m_FieldNames.Elements, m_PrintSetup.GetExtraFieldId(1));
            PopulateShortForm(cb_Column3, m_FieldNames.Elements, m_PrintSetup.GetExtraFieldId(2));
            PopulateShortForm(cb_Column4, m_FieldNames.Elements, m_PrintSetup.GetExtraFieldId(3));
            PopulateShortForm(cb_Column5, m_FieldNames.Elements, m_PrintSetup.GetExtraFieldId(4));
            PopulateShortForm(cb_Column6, m_FieldNames.Elements, m_PrintSetup.GetExtraFieldId(5));
            cbOnePerPage.Checked = m_PrintSetup.OneObjectPrPage;

            // Setting Checked raises CheckedChanged only when the value changes, so the enabled
            // states are synced here explicitly.
            UiOnPersonWithAccessChanged(null, null);
        }

        /// <summary>
        /// Adds the five sections with ids 1 to 5 in print order, then checks those whose id is in
        /// the saved list. For example, saved ids {1, 4} check "Grundparametre" and "Konfigurering
        /// af udgange".
        /// </summary>
        private void PopulatePrintFields(List<long> fields)
        {
            clb_ItemsToPrint.Items.Add(new ComboBoxItemOid(1, "Grundparametre"));
            clb_ItemsToPrint.Items.Add(new ComboBoxItemOid(2, "Konfigurering af log"));
            clb_ItemsToPrint.Items.Add(new ComboBoxItemOid(3, "DAS-funktion"));
            clb_ItemsToPrint.Items.Add(new ComboBoxItemOid(4, "Konfigurering af udgange"));
            clb_ItemsToPrint.Items.Add(new ComboBoxItemOid(5, "Konfigurering af indgange"));

            for (int i = 0; i < clb_ItemsToPrint.Items.Count; i++)
            {
                var item = (ComboBoxItemOid)clb_ItemsToPrint.Items[i];
                if (fields.Contains(item.Oid))
                    clb_ItemsToPrint.SetItemChecked(i, true);
            }
        }

        #endregion


        #region Printing

        #region General
        /// <summary>
        /// Puts the page number, counters and finished flags back to the first door, section and
        /// person, so each run starts from the beginning.
        /// </summary>
        private void SetInitialState()
        {
            m_PrintWriter.ResetPageNumber();

            m_Counter = 0;
            m_DoorElementsCounter = m_PersonCounter = 0;

            m_FinishedPrintingGeneralElements = m_FinishedPrintingPersons = true;
        }

        /// <summary>
        /// Every page starts with the page header, then the door data continues from the saved
        /// counters.
        /// </summary>
        private void PrintDoor(bool showAll)
        {
            PrintDoorStartElements();
            PrintDoorData(showAll);
        }
        private void PrintDoorStartElements()
        {
            m_PrintWriter.SetupPrintPage(0);

            m_PrintWriter.ShowHeaderInformation("K-punkt");
        }

        /// <summary>
        /// Reserves room for the given number of lines. When the calculator reports too little
        /// room, it marks that more pages follow and sets m_NeedsNewPage. Callers then stop drawing
        /// for this page.
        /// </summary>
        private bool CheckForNewPage(int numberOfLines)
        {
            var newPage = false;
            if (m_PrintCalculator.HasRoomForLines(numberOfLines, false) == false)
            {
                newPage = true;
                m_PrintWriter.HasMorePages = true;
                m_NeedsNewPage = true;
            }
            return newPage;
        }

        /// <summary>
        /// Prints as much door data as fits on the current page. Each pass either resumes a split
        /// person list, or starts or continues a door: a new door is loaded, then its title,
        /// sections and persons are printed. The loop breaks when the page is full, when
        /// single-door mode has printed its door, or when one door per page is wanted. HasMorePages
        /// tells the print system whether to call again.
        /// </summary>
        private void PrintDoorData(bool showAll)
        {
            while (m_Counter < m_Doors.Elements.Count)
            {
                // Resumes a person list split on the previous page; the door's sections were
                // already printed.
                if (!m_FinishedPrintingPersons)
                {
                    // The list is still unfinished, or there was no room even for its heading, so
                    // another page is requested.
                    if (!PrintPersonsWithAccess())
                    {
                        m_PrintWriter.HasMorePages = true;
                        break;
                    }
                    // In single-door mode a finished list ends the print. With one door per page,
                    // the next door must start on a fresh page, so the counter moves on and the
                    // page ends here.
                    if (showAll)
                    {
                        if (cbOnePerPage.Checked)
                        {
                            m_Counter++;
                            m_PrintWriter.HasMorePages = m_Counter < m_Doors.Elements.Count;
                            break;
                        }
                    }
                    else
                    {
                        m_PrintWriter.HasMorePages = false;
                        break;
                    }
                    m_Counter++;
                }

                // In all-doors mode every door has been printed. The counter goes back to 0 so the
                // form can print again.
                if (showAll && m_Counter >= m_Doors.Elements.Count)
                {
                    m_PrintWriter.HasMorePages = false;
                    m_Counter = 0;
                    break;
                }

                // A new door starts only when all sections of the previous door are done;
                // otherwise the current door's sections continue without reloading it.
                if (m_FinishedPrintingGeneralElements)
                {
                    long oid;
                    // In single-door mode the counter is moved to the selected door's position
                    // each time a door starts, so m_Counter points at that door.
                    if (!showAll)
                    {
                        var item = (ComboBoxItemOid)cb_SelectItem.SelectedItem;
                        SetCounterForDoor(item);
                    }
                    oid = m_Doors.Elements.ElementAt(m_Counter).Key;
                    // Loads the door with its log, DAS and forced-security-level data, replacing
                    // the per-door fields read by the section printers.
                    ULServiceClient.UniqueInstance.Data.LoadForEdit_KPunkter(oid, out m_Door, out m_LogConfiguration,
                        out m_LogConfigurationTimeTables, out m_LogConfigurationPreOrders, out m_EditDas,
                        out m_ForcedSecurityLevelSettings);

                    m_InputConfiguration = m_Door.InputSetup;
                    m_OutputConfiguration = m_Door.OutputSetup;

                    if (cb_PersonWithAccess.Checked)
                    {
                        ULServiceClient.UniqueInstance.Data.FindPersonsAccessInfoForKPunkt(oid, false, out m_PersonsAccessInfoCount, out m_PersonAccessInfo);
                    }
                        

                    // Reserves the title and its blank line (the +2) together with the first
                    // checked section, so the title is not printed without room for what follows.
                    // m_DoorElementsCounter is 0 here, so LinesForNextSection sizes the first
                    // section.
                    if (CheckForNewPage(LinesForNextSection() + 2))
                        break;

                    m_PrintWriter.DrawCenterText(m_Door.Navn);
                    m_PrintWriter.NewLine();
                    m_PrintWriter.NewLine();
                }

                // Continues from m_DoorElementsCounter. It may stop part way and leave
                // m_FinishedPrintingGeneralElements false.
                PrintGeneralElements();

                // Persons are printed only after every section of the door.
                if (m_FinishedPrintingGeneralElements)
                    PrintPersonsWithAccess();

                // The page ends when a section or the person list did not fit; the counters keep
                // the resume point.
                if (m_NeedsNewPage)
                    break;

                // The door is fully printed, so the loop moves on to the next door. In single-door
                // mode this ends the run.
                if (m_FinishedPrintingGeneralElements && m_FinishedPrintingPersons)
                {
                    m_Counter++;
                    if (showAll)
                    {
                        m_PrintWriter.HasMorePages = m_Counter < m_Doors.Elements.Count;
                    }
                    else
                    {
                        m_PrintWriter.HasMorePages = false;
                        break;
                    }
                }
                else
                {
                    // The door is only partly printed, so another page is needed.
                    m_PrintWriter.HasMorePages = true;
                }

                // With one door per page, the page stops after one pass even if room remains.
                if (cbOnePerPage.Checked)
                    break;
            }
        }

        /// <summary>
        /// Prints the checked sections in list order from m_DoorElementsCounter, checking before
        /// each one that its reserved line count fits. When a section does not fit, the loop breaks
        /// with the counter on that section, so the next page starts with it. When all are printed,
        /// the counter returns to 0 and the finished flag is set; with no sections checked, that
        /// happens at once.
        /// </summary>
        private void PrintGeneralElements()
        {
            m_FinishedPrintingGeneralElements = false;
            // Cleared on entry so a full-page flag left from an earlier page does not stop this
            // one; CheckForNewPage sets it again if needed.
            m_NeedsNewPage = false;

            var items = clb_ItemsToPrint.CheckedItems;
            while (m_DoorElementsCounter < items.Count)
            {
                var item = (ComboBoxItemOid) items[m_DoorElementsCounter];
                // The five checks are independent ifs, and an item's Oid matches at most one of
                // them.
                if (item.Oid == (int) ElementsToPrint.Grundparametre)
                {
                    if (CheckForNewPage(LinesForNextSection()))
                        break;

                    PrintBasicData();
                }
                if (item.Oid == (int) ElementsToPrint.KonfigureringAfLog)
                {
                    if (CheckForNewPage(LinesForNextSection()))
                        break;

                    PrintConfigLog();
                }
                if (item.Oid == (int) ElementsToPrint.DASFunktion)
                {
                    if (CheckForNewPage(LinesForNextSection()))
                        break;

                    PrintDASFunctions();
                }
                if (item.Oid == (int) ElementsToPrint.KonfigureringAfUdgange)
                {
                    if (CheckForNewPage(LinesForNextSection()))
                        break;

                    PrintConfigOutPut();
                }
                if (item.Oid == (int) ElementsToPrint.KonfigureringAfIndgange)
                {
                    if (CheckForNewPage(LinesForNextSection()))
                        break;

                    PrintConfigInput();
                }

                m_DoorElementsCounter++;
            }
            if (m_DoorElementsCounter == items.Count)
            {
                m_DoorElementsCounter = 0;
                m_FinishedPrintingGeneralElements = true;
            } 
        }

        /// <summary>
        /// Returns the lines reserved for the section at m_DoorElementsCounter, or 0 when all
        /// sections are done. For example, if the next checked section is "Konfigurering af
        /// indgange", it returns 18. These are fixed reservations: the section printers draw
        /// without checking room again.
        /// </summary>
        private int LinesForNextSection()
        {
            var lines = 0;
            var items = clb_ItemsToPrint.CheckedItems;
            if (m_DoorElementsCounter < items.Count)
            {
                var item = (ComboBoxItemOid) items[m_DoorElementsCounter];

                switch (item.Oid)
                {
                    case (int) ElementsToPrint.Grundparametre:
                        lines = 12; break;
                    case (int) ElementsToPrint.KonfigureringAfLog:
                        lines = 14; break;
                    case (int) ElementsToPrint.DASFunktion:
                        lines = 15; break;
                    case (int) ElementsToPrint.KonfigureringAfUdgange:
                        lines = 13; break;
                    case (int) ElementsToPrint.KonfigureringAfIndgange:
                        lines = 18; break;
                }
            }
            
            return lines;
        }

        /// <summary>
        /// Prints the basic door parameters as label in column 0 and value in column 1.
        /// </summary>
        private void PrintBasicData()
        {
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Grundparametre");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("ID-nummer", 0);
            // The ID prints in hexadecimal; for example, 255 prints as "FF".
            m_PrintWriter.AddField(": " + m_Door.IDNummer.ToString("X"), 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Max antal nøgler i k-punkt", 0);
            m_PrintWriter.AddField(": " + m_Door.AktueltAntalNoegler, 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Tid dør er oplåst", 0);
            m_PrintWriter.AddField(": " + m_Door.DoerOplaasningsTid, 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Sikkerhedsniveau tidstabel", 0);
            m_PrintWriter.AddField(": " + GetSaftyLevelTimeTableNameFromOID(m_Door.SikkerhedsNiveauTidstabel_OID), 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Default sikkerhedsniveau", 0);
            // Two hex digits with a dot inserted after the first; for example, 0x21 gives "21",
            // which prints as "2.1".
            m_PrintWriter.AddField(": " + m_Door.DefaultSikkerhedsNiveau.ToString("X2").Insert(1, "."), 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Karmkontakt monteret", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawCheckBox(1, m_Door.OvervaagningAktiv, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            // Without a door contact, the three monitoring lines print "-", so the section keeps
            // the same number of lines either way.
            if (m_Door.OvervaagningAktiv)
            {
                m_PrintWriter.AddField("Tidstabel for overvågning", 0);
                m_PrintWriter.AddField(": " + GetTimeTableNameFromOID(m_Door.OvervaagningsTidstabel_OID), 1);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før opmærksomhedssignal", 0);
                m_PrintWriter.AddField(": " + m_Door.OvervaagningsOpmaerksomhedssignalForsinkelse, 1);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før alarmsignal", 0);
                m_PrintWriter.AddField(": " + m_Door.OvervaagningsAlarmsignalForsinkelse, 1);
                m_PrintWriter.NewLine();
            }
            else
            {
                m_PrintWriter.AddField("Tidstabel for overvågning", 0);
                m_PrintWriter.AddField(": -", 1);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før opmærksomhedssignal", 0);
                m_PrintWriter.AddField(": -", 1);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før alarmsignal", 0);
                m_PrintWriter.AddField(": -", 1);
                m_PrintWriter.NewLine();
            }

            m_PrintWriter.AddField("PIN-koder kan anvendes", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawCheckBox(1, m_Door.PINUnderstoettet, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Fælles PIN-kode", 0);
            m_PrintWriter.AddField(": " + m_Door.FaellesPIN, 1);
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Prints one row per log event text. The checkbox is bit i of LogHaendelser, and the
        /// timetable is the entry for key i, or the "always" default text when there is none. The
        /// order of GetConfigLogTexts must therefore follow the bit order.
        /// </summary>
        private void PrintConfigLog()
        {
            // The writer's column list is shared by all sections, so each section sets its own
            // layout before drawing.
            ChangeColumnSetupForPrintConfigLog();

            var logTexts = GetConfigLogTexts();

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af log");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Logges", 1, true);
            m_PrintWriter.AddField("Tidstabel", 2, true);
            m_PrintWriter.NewLine();

            for (int i = 0; i < logTexts.Count(); i++)
            {
                var isBitSet = m_LogConfiguration.LogHaendelser.IsBitSet(i);
                m_PrintWriter.AddField(logTexts[i], 0, false);
                m_PrintWriter.DrawCheckBox(1, isBitSet);
                long timeTableOid;
                var timeTable = UnilockResources.DEFAULT_TEXT_ALWAYS;
                if (m_LogConfigurationTimeTables.TryGetValue((ushort) i, out timeTableOid))
                {
                    timeTable = GetTimeTableNameFromOID(timeTableOid);
                }
                m_PrintWriter.AddField(timeTable, 2, false);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Prints the DAS settings. For group DAS the group and its alarm setup are loaded. The
        /// work-time timetable, disconnect flag, buy time, end-stop timetable, star number,
        /// pre-alarm time and signal then come from the group setup. The outputs, delays and the
        /// remaining flags still come from the door's own setup.
        /// </summary>
        private void PrintDASFunctions()
        {
            // Reset on every call because the field is shared between doors.
            m_DasTypeIsDasGroup = false;

            ChangeColumnSetupForPrintDASFunctions();

            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out dbOIDDictionary dASGrupper, UniLockObjectType.DASGruppe);

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("DAS-funktion");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Ikke aktiv", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawRadioButton(1, m_EditDas.DASType == DASType.NoDAS, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Lokal-DAS", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawRadioButton(1, m_EditDas.DASType == DASType.LocalDAS, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Gruppe-DAS", 0);
            m_PrintWriter.AddField(":", 1);

            // Empty defaults, so the later group-or-door choices have objects to read even when no
            // group is loaded.
            var editDasGroup = new dbDASGroup();
            var editAlarmSetup = new dbAlarmSetup();
            if (m_EditDas.DASType == DASType.GroupDAS)
            {
                m_DasTypeIsDasGroup = true;

                m_PrintWriter.DrawRadioButton(1, true, m_PrintWriter.LineHeight / 2);

                // A group OID of 0 prints no group name, but the group data is still loaded with
                // that OID.
                if (m_EditDas.DASGruppe_OID != 0)
                {
                    m_PrintWriter.AddField(dASGrupper.Elements[m_EditDas.DASGruppe_OID], 2, false, 0f, false);
                }

                ULServiceClient.UniqueInstance.Data.LoadForEdit_DASGruppe(m_EditDas.DASGruppe_OID, out editDasGroup, 
                    out editAlarmSetup, out List<dbBaseTypeName> doorsInGroup, out List<dbBaseTypeName> andDoorsInGroup, 
                    out List<dbBaseTypeName> andDasInGroup);
            }
            else
                m_PrintWriter.DrawRadioButton(1, false, m_PrintWriter.LineHeight / 2);

            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Arbejdstid tidstabel", 0);
            if (m_DasTypeIsDasGroup)
                m_PrintWriter.AddField($": {GetTimeTableNameFromOID(editAlarmSetup.ArbejdsTidstabel_OID)}", 1, false, 0f, false);
            else
                m_PrintWriter.AddField(": " + GetTimeTableNameFromOID(m_EditDas.ArbejdsTidstabel_OID), 1, false, 0f, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Frakobling ved arbejdstid start", 0);
            if (m_DasTypeIsDasGroup)
                m_PrintWriter.DrawCheckBox(1, editAlarmSetup.FrakobleVedArbejdstidStart, m_PrintWriter.LineHeight/2);
            else
                m_PrintWriter.DrawCheckBox(1, (!m_DasTypeIsDasGroup && m_EditDas.FrakobleVedArbejdstidStart), m_PrintWriter.LineHeight/2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Købetid", 0);
            // Buy time is stored in seconds and printed as the TimeSpan's hours and minutes; for
            // example, 5400 becomes "01:30". Whole days are not shown.
            var koebetid = TimeSpan.FromSeconds(m_DasTypeIsDasGroup ? editAlarmSetup.Koebetid: m_EditDas.Koebetid);
            var koebetidString = string.Format("{0:00}:{1:00}  tt:mm", koebetid.Hours, koebetid.Minutes);
            m_PrintWriter.AddField($": {koebetidString}", 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Bagstopper tidstabel", 0);
            if (m_DasTypeIsDasGroup)
                m_PrintWriter.AddField(": " + GetEndStopTimeTableNameFromOID(editAlarmSetup.BagstopperTidstabel_OID), 1);
            else
                m_PrintWriter.AddField(": " + GetEndStopTimeTableNameFromOID(m_EditDas.BagstopperTidstabel_OID), 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Alarm-styrings udgang", 0);
            m_PrintWriter.AddField(": " + m_EditDas.AlarmUdgang,1);
            m_PrintWriter.DrawCheckBox(2, m_EditDas.AlarmUdgangAktiv);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("*-tal for manuel tilkobling", 0);
            if (m_DasTypeIsDasGroup)
                m_PrintWriter.AddField(": " + editAlarmSetup.StjernetalManuelTilkobling, 1);
            else
                m_PrintWriter.AddField(": " + m_EditDas.StjernetalManuelTilkobling, 1);
            m_PrintWriter.DrawCheckBox(2, m_EditDas.TidsforskudtTilkoblingTilladt);
            m_PrintWriter.AddField("Tidsforskudt tilkobling tilladt", 3, false, 0f, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Forsinket alarmtilkobling", 0);
            m_PrintWriter.AddField(": " + m_EditDas.ForsinketTilkobling, 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Forsinket oplåsning", 0);
            m_PrintWriter.AddField(": " + m_EditDas.ForsinketOplaasningstid, 1);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm udgang", 0);
            m_PrintWriter.AddField(": " + m_EditDas.PreAlarmUdgang, 1);
            m_PrintWriter.DrawCheckBox(2, m_EditDas.PreAlarmUdgangAktiv);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm tid", 0);
            if (m_DasTypeIsDasGroup)
            {
                m_PrintWriter.AddField(": " + editAlarmSetup.PreAlarmTid + " min.", 1);
                m_PrintWriter.DrawCheckBox(2, editAlarmSetup.PrealarmManuelTilkobling);
            }
            else
            {
                m_PrintWriter.AddField(": " + m_EditDas.PreAlarmTid + " min.", 1);
                m_PrintWriter.DrawCheckBox(2, m_EditDas.PrealarmManuelTilkobling);
            }
            m_PrintWriter.AddField("Pre-alarm ved manuel tilkobling", 3, false, 0f, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm signal", 0);
            if (m_DasTypeIsDasGroup)
            {
                // On and off times are multiplied by 0.1 to print in seconds; for example, a
                // stored 15 prints as 1.5.
                m_PrintWriter.AddField(": On: " + (editAlarmSetup.PrealarmOntid*0.1f) + " sek.", 1, false, 0f, false);
                m_PrintWriter.AddField("Off: " + (editAlarmSetup.PrealarmOfftid*0.1f) + " sek.", 2, false, 0f, false);
            }
            else
            {
                m_PrintWriter.AddField(": On: " + (m_EditDas.PrealarmOntid * 0.1f) + " sek.", 1, false, 0f, false);
                m_PrintWriter.AddField("Off: " + (m_EditDas.PrealarmOfftid * 0.1f) + " sek.", 2, false, 0f, false);
            }
            m_PrintWriter.NewLine();

            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// One row per output, showing description, control mode text and timetable. The first
        /// eight are labelled "Out 1" to "Out 8", and later ones "LED" with the same running
        /// number; for example, index 8 prints "LED 9".
        /// </summary>
        private void PrintConfigOutPut()
        {
            ChangeColumnSetupForPrintConfigOutPut();

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af udgange");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Udgang", 0, true);
            m_PrintWriter.AddField("Beskrivelse", 1, true);
            m_PrintWriter.AddField("Styring", 2, true);
            m_PrintWriter.AddField("Tidstabel", 3, true);
            m_PrintWriter.NewLine();

            for (int i = 0; i < m_OutputConfiguration.Count; i++)
            {
                if (i < 8)
                    m_PrintWriter.AddField("Out " + (i + 1), 0);
                else
                    m_PrintWriter.AddField("LED " + (i + 1), 0);
                m_PrintWriter.AddField(m_OutputConfiguration[i].BeskrivelseLav, 1);
                m_PrintWriter.AddField(ConvertControllText(m_OutputConfiguration[i].UdgangsStyring), 2);
                m_PrintWriter.AddField(GetTimeTableNameFromOID(m_OutputConfiguration[i].TidsstyringsTidstabel_OID), 3);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Each input uses two rows. The first is for switching high and includes the log
        /// timetable; the second is for switching low and has no timetable. So n inputs take 2n
        /// rows after the header.
        /// </summary>
        private void PrintConfigInput()
        {
            ChangeColumnSetupForPrintConfigInput();

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af indgange");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Indgang", 0, true);
            m_PrintWriter.AddField("Ændring", 1, true);
            m_PrintWriter.AddField("Beskrivelse", 2, true);
            m_PrintWriter.AddField("Logges", 3, true);
            m_PrintWriter.AddField("Tidstabel", 4, true);
            m_PrintWriter.NewLine();

            for (int i = 0; i < m_InputConfiguration.Count; i++)
            {
                m_PrintWriter.AddField((i + 1).ToString(), 0);
                m_PrintWriter.AddField("Skift til høj", 1);
                m_PrintWriter.AddField(m_InputConfiguration[i].GaarHoejBeskrivelse, 2);
                m_PrintWriter.DrawCheckBox(3, m_InputConfiguration[i].LoggesNaarGaarHoej);
                m_PrintWriter.AddField(GetTimeTableNameFromOID(m_InputConfiguration[i].LogTidstabel_OID), 4);
                m_PrintWriter.NewLine();
                m_PrintWriter.AddField("Skift til lav", 1);
                m_PrintWriter.AddField(m_InputConfiguration[i].GaarLavBeskrivelse, 2);
                m_PrintWriter.DrawCheckBox(3, m_InputConfiguration[i].LoggesNaarGaarLav);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        #endregion


        #region PersonWithAccess

        /// <summary>
        /// Gives its result through m_FullPerson. A cached person is reused; otherwise the person
        /// is loaded. On a failed load an empty FullPerson is cached, so the load is not tried
        /// again while the form lives.
        /// </summary>
        private void LoadPersonFromOID(long oid)
        {
            FullPerson person;
            if (m_AllPersons.TryGetValue(oid, out person))
            {
                m_FullPerson = person;
                return;
            }

            var result = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(oid, out var person1, out var directAccessRights, out var stamdata, out var keys, out var validityPeriods,
                out var groupAccessRight, out var groupAccessRightValidityPeriods);
            m_FullPerson = new FullPerson();
            if (result.IsOk)
            {
                m_FullPerson.Person = person1;
                m_FullPerson.DirectAccessRights = directAccessRights;
                m_FullPerson.Stamdata = stamdata;
                m_FullPerson.Keys = keys;
                m_FullPerson.ValidityPeriods = validityPeriods;
                m_FullPerson.GroupAccessRight = groupAccessRight;
            }

            m_AllPersons[oid] = m_FullPerson;
        }

        /// <summary>
        /// Prints the person list for the current door and returns true when the list is complete
        /// or the section is off. The heading and column titles repeat on every page the list
        /// spans, because the loop resumes at m_PersonCounter after them. Room for a further row is
        /// checked only after a row is drawn, so each page gets at least one row after the heading.
        /// </summary>
        private bool PrintPersonsWithAccess()
        {
            m_FinishedPrintingPersons = true;
            if (cb_PersonWithAccess.Checked)
            {
                // The heading is started only when six lines fit; otherwise the list is put off to
                // the next page and false is returned.
                if (CheckForNewPage(6))
                {
                    m_FinishedPrintingPersons = false;
                    return false;
                }

                m_PrintWriter.NewLine();
                m_PrintWriter.DrawLineWithCenterText("Personer med adgang i k-punkt");
                m_PrintWriter.NewLine();
                
                ChangeColumnSetupForPrintPersonsWithAccess();
                ShowColumnsToPrintPersonsWithAccess();

                // An empty list prints only the heading and column titles and counts as finished,
                // without the closing rule line.
                if (m_PersonAccessInfo.Count == 0)
                    return m_FinishedPrintingPersons;

                while (m_PersonCounter < m_PersonAccessInfo.Count)
                {
                    var personAccessInfo = m_PersonAccessInfo[m_PersonCounter];
                        
                    LoadPersonFromOID(personAccessInfo.Person_OID);
                    PrintColumnsWithData();

                    m_PersonCounter++;
                    // Each further row needs three lines of room; otherwise the page stops and a
                    // new page is flagged.
                    if (!m_PrintCalculator.HasRoomForLines(3, false))
                    {
                        m_NeedsNewPage = true;
                        break;
                    }
                }
                m_FinishedPrintingPersons = m_PersonCounter >= m_PersonAccessInfo.Count;

                if (m_FinishedPrintingPersons)
                {
                    // Reset so the next door's list starts at its first person.
                    m_PersonCounter = 0;
                    m_PrintWriter.DrawLine();
                    m_PrintWriter.NewLine();
                }
                else
                {
                    m_PrintWriter.HasMorePages = true;
                }
            }
            return m_FinishedPrintingPersons;
        }

        #region Helpers

        /// <summary>
        /// Chooses portrait or landscape from the person columns. The column count is the highest
        /// combo box (2 to 6) with a selected index above 0, not the number of such boxes. For
        /// example, choosing only cb_Column5 gives 5 columns and landscape, while cb_Column2 and
        /// cb_Column3 give 3 and portrait. With the person section off, portrait is used.
        /// </summary>
        private void DecidePageOrientation()
        {
            if (cb_PersonWithAccess.Checked)
            {
                m_NumberOfColumnsToPrint = 1;
                if (cb_Column2.SelectedIndex > 0)
                    m_NumberOfColumnsToPrint = 2;
                if (cb_Column3.SelectedIndex > 0)
                    m_NumberOfColumnsToPrint = 3;
                if (cb_Column4.SelectedIndex > 0)
                    m_NumberOfColumnsToPrint = 4;
                if (cb_Column5.SelectedIndex > 0)
                    m_NumberOfColumnsToPrint = 5;
                if (cb_Column6.SelectedIndex > 0)
                    m_NumberOfColumnsToPrint = 6;

                PrintDocument.DefaultPageSettings.Landscape = (m_NumberOfColumnsToPrint > 4);
            }
            else
            {
                PrintDocument.DefaultPageSettings.Landscape = false;
            }
        }
        /// <summary>
        /// Writes the header row: "Person" in column 0 and each chosen field's text in the column
        /// that matches its combo box, so unused boxes leave gaps.
        /// </summary>
        private void ShowColumnsToPrintPersonsWithAccess()
        {
            m_PrintWriter.AddField("Person", 0, true);
            if (cb_Column2.SelectedIndex > 0)
                m_PrintWriter.AddField(cb_Column2.SelectedItem.ToString(), 1, true);
            if (cb_Column3.SelectedIndex > 0)
                m_PrintWriter.AddField(cb_Column3.SelectedItem.ToString(), 2, true);
            if (cb_Column4.SelectedIndex > 0)
                m_PrintWriter.AddField(cb_Column4.SelectedItem.ToString(), 3, true);
            if (cb_Column5.SelectedIndex > 0)
                m_PrintWriter.AddField(cb_Column5.SelectedItem.ToString(), 4, true);
            if (cb_Column6.SelectedIndex > 0)
                m_PrintWriter.AddField(cb_Column6.SelectedItem.ToString(), 5, true);

            m_PrintWriter.NewLine();
        }
        /// <summary>
        /// Draws one person row: the name in column 0, then each column combo box's value in
        /// columns 1 to 5. An exception stops the rest of the row, including the NewLine, and is
        /// ignored.
        /// </summary>
        private void PrintColumnsWithData()
        {
            try
            {
                m_PrintWriter.DrawText(m_FullPerson.Person.Navn, m_PrintWriter.PrintColumnList.GetColumnPosition(0), m_PrintWriter.PrintColumnList.GetColumnWidth(0), false);
                PrintStamdataOrTimeTableData((ComboBoxItemOid) cb_Column2.SelectedItem,
                    m_PrintWriter.PrintColumnList.GetColumnPosition(1), m_PrintWriter.PrintColumnList.GetColumnWidth(1));

                PrintStamdataOrTimeTableData((ComboBoxItemOid) cb_Column3.SelectedItem,
                    m_PrintWriter.PrintColumnList.GetColumnPosition(2), m_PrintWriter.PrintColumnList.GetColumnWidth(2));

                PrintStamdataOrTimeTableData((ComboBoxItemOid) cb_Column4.SelectedItem,
                    m_PrintWriter.PrintColumnList.GetColumnPosition(3), m_PrintWriter.PrintColumnList.GetColumnWidth(3));

                PrintStamdataOrTimeTableData((ComboBoxItemOid) cb_Column5.SelectedItem,
                    m_PrintWriter.PrintColumnList.GetColumnPosition(4), m_PrintWriter.PrintColumnList.GetColumnWidth(4));

                PrintStamdataOrTimeTableData((ComboBoxItemOid) cb_Column6.SelectedItem,
                    m_PrintWriter.PrintColumnList.GetColumnPosition(5), m_PrintWriter.PrintColumnList.GetColumnWidth(5));

                m_PrintWriter.NewLine();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// columnIndex receives the x position from the caller. For a stamdata field, the item's
        /// Oid minus one is used as the StamdataFieldNumber; for example, field 3 reads field
        /// number 2. The timetable choice prints the timetable of this person's access entry. If
        /// more than one entry matches, SingleOrDefault throws. Any exception here leaves only this
        /// cell blank.
        /// </summary>
        private void PrintStamdataOrTimeTableData(ComboBoxItemOid columnItem, float columnIndex, float columnWidth)
        {
            try
            {
                if (columnItem.Oid != TimetableComboboxID)
                    m_PrintWriter.DrawText(
                        m_FullPerson.Stamdata.TryGetText((StamdataFieldNumber) (byte) ((byte) columnItem.Oid - 1)), columnIndex,
                        columnWidth, false);
                else
                {
                    var personAccessInfoPerTimeTable = m_PersonAccessInfo.SingleOrDefault(n => n.Person_OID == m_FullPerson.Person.OID);
                    if (personAccessInfoPerTimeTable != null)
                        m_PrintWriter.DrawText(GetTimeTableNameFromOID(personAccessInfoPerTimeTable.Timetable_OID), columnIndex, columnWidth, false);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #endregion

        #region Format-Functions
        
        /// <summary>
        /// Sets m_Counter to the position of the door whose OID matches the combo item; if none
        /// matches, m_Counter stays as it was.
        /// </summary>
        private void SetCounterForDoor(ComboBoxItemOid element)
        {
            for (int i = 0; i < m_Doors.Elements.Count; i++)
            {
                if (element.Oid == m_Doors.Elements.ElementAt(i).Key)
                {
                    m_Counter = i;
                }
            }
        }

        /// <summary>
        /// Maps the output control mode to its printed text; any other value prints as empty.
        /// </summary>
        private string ConvertControllText(UdgangsStyringsType type)
        {
            switch (type)
            {
                case UdgangsStyringsType.NoControl:
                    return "Ingen styring";
                case UdgangsStyringsType.TimetableControl:
                    return "Tidsstyret";
                case UdgangsStyringsType.ForceEnabled:
                    return "Tvangsstyring aktiveret";
                case UdgangsStyringsType.ForceDisabled:
                    return "Tvangsstyring deaktiveret";
                default:
                    return "";
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// Splits the printable width evenly into at least three columns, with the width truncated
        /// to an int. For example, margins 100 and 700 with 2 chosen columns give 3 columns of 200;
        /// with 5 columns each is 120.
        /// </summary>
        private void ChangeColumnSetupForPrintPersonsWithAccess()
        {
            var left = m_PrintWriter.LeftMargin;
            var numberOfColumns = Math.Max(3, m_NumberOfColumnsToPrint);
            var width = (int) ((m_PrintWriter.RightMargin - m_PrintWriter.LeftMargin)/numberOfColumns);

            m_PrintWriter.PrintColumnList = new PrintColumnList(left, width);
        }
        /// <summary>
        /// Seven columns; PrintConfigInput fills columns 0 to 4.
        /// </summary>
        private void ChangeColumnSetupForPrintConfigInput()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(10), ""},
                {m_PrintWriter.InsertSpaces(15), ""},
                {m_PrintWriter.InsertSpaces(30), ""},
                {m_PrintWriter.InsertSpaces(10), ""},
                {m_PrintWriter.InsertSpaces(10), ""},
                {m_PrintWriter.InsertSpaces(30), ""},
                {m_PrintWriter.InsertSpaces(30), ""}
            };
        }
        /// <summary>
        /// PrintConfigOutPut fills columns 0 to 3 of this layout.
        /// </summary>
        private void ChangeColumnSetupForPrintConfigOutPut()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(10), ""},
                {m_PrintWriter.InsertSpaces(30), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(30), ""}
            };
        }
        /// <summary>
        /// PrintConfigLog fills columns 0 to 2. Column 0 is the widest because it holds the event
        /// texts.
        /// </summary>
        private void ChangeColumnSetupForPrintConfigLog()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(40), ""},
                {m_PrintWriter.InsertSpaces(15), ""},
                {m_PrintWriter.InsertSpaces(20), ""},
                {m_PrintWriter.InsertSpaces(15),""},
                {m_PrintWriter.InsertSpaces(15), ""},
                {m_PrintWriter.InsertSpaces(30), ""}
            };
        }
        /// <summary>
        /// PrintDASFunctions fills columns 0 to 3. The narrow column 2 holds checkboxes and short
        /// texts, and column 3 the labels beside them.
        /// </summary>
        private void ChangeColumnSetupForPrintDASFunctions()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(30), ""},
                {m_PrintWriter.InsertSpaces(15), ""},
                {m_PrintWriter.InsertSpaces(3), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(25), ""},
                {m_PrintWriter.InsertSpaces(30), ""}
            };
        }

        #endregion

        #region GetData-Helpers

        /// <summary>
        /// Twelve event texts; position i labels bit i of the log mask and timetable key i in
        /// PrintConfigLog.
        /// </summary>
        private List<string> GetConfigLogTexts()
        {
            return new List<string>
            {
                "Dør oplåst med udpasseringstryk",
                "Skift af sikkerhedsniveau",
                "Dør låst/oplåst på sikkerhedsniveau 0.0 - 1.2",
                "Dør låst/oplåst på sikkerhedsniveau 2.0 - 2.2",
                "Dør låst/oplåst på sikkerhedsniveau 3.0 - 4.1",
                "DAS-funktion",
                "Forkert PIN-kode",
                "Fem forkerte PIN-koder",
                "Nøgle afvist",
                "Dør ikke lukket/lukket igen",
                "Dør tvangsåbnet",
                "Skift mellem batteri- og netdrift"
            };
        }

        /// <summary>
        /// An OID of 0 has no timetable and prints as the default security level. An unknown OID
        /// prints the "not found" text.
        /// </summary>
        private string GetSaftyLevelTimeTableNameFromOID(long oid)
        {
            if (oid == 0)
                return "0 (Default sikkerhedsniveau)";

            return m_SecurityLevelTimeTables.Elements.TryGetValue(oid, out var name) ? name : UnilockResources.DEFAULT_TEXT_NOT_FOUND;
        }

        /// <summary>
        /// OIDs 0 and 2 print the "never" text; any other OID is read from m_TimeTables by key.
        /// </summary>
        private string GetEndStopTimeTableNameFromOID(long oid)
        {
            if (oid == 0 || oid == 2)
                return UnilockResources.DEFAULT_TEXT_NEVER;

            return m_TimeTables.Elements[oid];
        }
        /// <summary>
        /// OIDs 0, 1 and 4 print the "always" text. Other OIDs print their name, or the not-found
        /// text when missing. m_TimeTables must already be loaded, which OnBeginPrint does.
        /// </summary>
        private string GetTimeTableNameFromOID(long oid)
        {
            if (oid == 0 || oid == 1 || oid == 4)
                return UnilockResources.DEFAULT_TEXT_ALWAYS;

            string name;
            if (!m_TimeTables.Elements.TryGetValue(oid, out name))
            {
                name = UnilockResources.DEFAULT_TEXT_NOT_FOUND;
            }

            return name;
        }

        /// <summary>
        /// Empties the item lists filled by PopulatePrintDoors; the check marks in clb_ItemsToPrint
        /// are removed along with its items.
        /// </summary>
        private void ClearAllControlls()
        {
            cb_SelectItem.Items.Clear();

            clb_ItemsToPrint.Items.Clear();

            cb_Column2.Items.Clear();
            cb_Column3.Items.Clear();
            cb_Column4.Items.Clear();
            cb_Column5.Items.Clear();
            cb_Column6.Items.Clear();
        }
        #endregion

        #endregion
    }
}
