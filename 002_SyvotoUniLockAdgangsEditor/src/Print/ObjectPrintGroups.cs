/*
 * Prints person groups one page at a time: each group's name, a two-column table of its control
 * points ("K-punkter") with their time tables, and a list of the persons using the group. A
 * checked list box picks which of the two sections print. Each PrintObject call fills one page and
 * sets HasMorePages when output remains. The group counter, the two row counters and the two
 * done-flags persist between calls, so a section cut off by the page bottom resumes on the next
 * page; OnBeginPrint resets them. The print setup is loaded when the form loads and saved when it
 * closes.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print
{
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.Operators;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

    public partial class ObjectPrintGroups : frmObjectBasePrint
    {
        #region Private fields

        #region Containers
        private dbOIDDictionary m_Persons = new dbOIDDictionary();

        private dbOIDDictionary m_Doors = new dbOIDDictionary();

        private dbOIDDictionary m_TimeTables = new dbOIDDictionary();

        /// <summary>
        /// Overwritten by every LoadForEdit_Grupper call, and only its Navn is printed.
        /// </summary>
        private dbPersonGruppe m_Group = new dbPersonGruppe();

        /// <summary>
        /// Only the keys are read; each key is looked up in m_Persons to get the printed name.
        /// </summary>
        private Dictionary<long, long> m_GroupPersonList = new Dictionary<long, long>();

        /// <summary>
        /// One row per control point in the group, holding its ControlPointOid and TimeTableOid. It
        /// is reloaded at the start of each door section.
        /// </summary>
        private List<dbGroupControlPointAccessRight> m_GroupAccessList = new List<dbGroupControlPointAccessRight>();
        #endregion

        private LDPrintSetupGroup m_PrintSetup;

        /// <summary>
        /// True means the section is not in progress. False means a page break cut it, and the next
        /// page must resume it instead of starting the group again. The same applies to the persons
        /// flag below.
        /// </summary>
        private bool m_DonePrintingDoorsInGroup = true;

        private bool m_DonePrintingPersonsUsingGroup = true;

        /// <summary>
        /// Index of the next door row to print, kept across pages. It is reset to 0 once the
        /// group's rows are all printed.
        /// </summary>
        private int m_DoorsInGroupCounter;

        private int m_PersonsUsingGroupCounter;

        /// <summary>
        /// Index into cb_SelectItem of the group being printed in all-items mode.
        /// </summary>
        private int m_GroupCounter;
        #endregion

        #region Constructors and Destructors

        public ObjectPrintGroups()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Read only in the Load handler, so it has to be set before the form is shown. An OID not
        /// in the combo box leaves the selection unchanged.
        /// </summary>
        public long? InitialSelectedGroupOid { get; set; }
        #endregion

        #region Methods

        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);
            // Every print job, such as a preview and then the actual print, restarts from the
            // first group with no half-finished section.
            this.SetInitialState();
        }

        protected override void PrintObject(bool showAll)
        {
            // The page setup and the "Gruppe" header are drawn on every page, including an empty
            // job.
            m_PrintWriter.SetupPrintPage(0);
            m_PrintWriter.ShowHeaderInformation("Gruppe", true);
            if (cb_SelectItem.Items.Count == 0)
            {
                return;
            }

            if (showAll)
            {
                // Each group starts on its own page. For example, with three groups, page 1 prints
                // group 0, increments the counter to 1 and breaks with HasMorePages set. Page 2
                // prints group 1, and page 3 prints group 2. After group 2 the counter reaches 3,
                // and `continue` ends the loop without asking for another page.
                while (m_GroupCounter < cb_SelectItem.Items.Count)
                {
                    ShowGroupData(((ComboBoxItemOid)cb_SelectItem.Items[m_GroupCounter]).Oid);

                    // A section overflowed, so the counter stays put and the next page resumes the
                    // same group.
                    if (!m_DonePrintingDoorsInGroup || !m_DonePrintingPersonsUsingGroup)
                    {
                        m_PrintWriter.HasMorePages = true;
                        break;
                    }

                    m_GroupCounter++;

                    if (m_GroupCounter >= cb_SelectItem.Items.Count)
                    {
                        continue;
                    }

                    m_PrintWriter.HasMorePages = true;
                    break;
                }
            }
            else
            {
                // In single-item mode only the selected group prints, and any overflow is left to
                // the HasMorePages set inside the section methods.
                ShowGroupData(((ComboBoxItemOid)cb_SelectItem.SelectedItem).Oid);
            }
        }
        #endregion

        #region Event Handlers

        private void UiOnFormLoad(object sender, EventArgs e)
        {
            PopulateEditFormPrintGrupper();
        }

        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            /* Store current printsetup in db */
            m_PrintSetup.PcName = SystemInformation.ComputerName;
            m_PrintSetup.OperatorOid = OperatorSession.LoggedInID;
            // Only the filter mode and checked fields come from the controls; the PC name and
            // operator give the key the setup is stored under.
            m_PrintSetup.FilterMode = GetRadioButtonsSelection<PrintSetupFilterMode>(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                { rb_AllItems, PrintSetupFilterMode.AllItems },
                { rb_SelectItem, PrintSetupFilterMode.SelectedItem }

            });
            m_PrintSetup.SelectedFieldIds = GetCheckedListBoxSelection(clb_ItemsToPrint);
            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }
        #endregion

        #region Private Methods

        private void PopulateEditFormPrintGrupper()
        {
            // The key is the computer name, the logged-in operator and the window type, matching
            // the key used when saving on close.
            var printSetupWindowId = new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.LoggedInID,
                UniLockObjectType.FORM_EDT_PRINT_GROUP);

            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out var printSetup, printSetupWindowId);

            // Falls back to a default setup when nothing stored comes back as LDPrintSetupGroup.
            m_PrintSetup = printSetup as LDPrintSetupGroup ?? new LDPrintSetupGroup();

            /* Make list of names to be viewed in checkedlistBox in Print form */
            var selectedFieldIds = new List<dbFeltVisningsNavn>();
            dbFeltVisningsNavn fieldVisName = new dbFeltVisningsNavn
            {
                VisningsNavn = "K-punkter i gruppe",
                FeltNr = 1
            };

            // ShowGroupData reads checked index 0 as the door section and index 1 as the persons
            // section, so this order and those indices have to stay in step.
            selectedFieldIds.Add(fieldVisName);

            fieldVisName = new dbFeltVisningsNavn
            {
                VisningsNavn = "Personer der anvender gruppe",
                FeltNr = 2
            };

            selectedFieldIds.Add(fieldVisName);

            this.Text = "Udskrivning";
            gb_PrintItem.Text = "Udskriv gruppe";
            rb_SelectItem.Text = "Valgt gruppe";
            rb_AllItems.Text = "Alle grupper";
            cb_OnlyOneItemPrPage.Text = "Kun en gruppe pr. side";

            gb_Print.Text = "Udskriv felter";
            // Hidden because PrintObject always begins each group on a new page.
            cb_OnlyOneItemPrPage.Visible = false;
            
            PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                { rb_AllItems, PrintSetupFilterMode.AllItems },
                { rb_SelectItem, PrintSetupFilterMode.SelectedItem }
            }, m_PrintSetup.FilterMode);

            PopulateComboBoxPrintItems(cb_SelectItem, UniLockObjectType.FORM_EDT_PRINT_GROUP);

            if (InitialSelectedGroupOid.HasValue)
            {
                // The first combo box item whose Oid matches is selected.
                var item = cb_SelectItem.Items.OfType<ComboBoxItemOid>().FirstOrDefault(i => i.Oid == InitialSelectedGroupOid.Value);
                if (item != null)
                {
                    cb_SelectItem.SelectedItem = item;
                }
            }

            PopulateCheckedListBoxItemsToPrint(clb_ItemsToPrint, selectedFieldIds, m_PrintSetup.SelectedFieldIds);
        }

        private void ShowGroupData(long oid)
        {
            // On a failed load nothing is printed for this group, and in all-items mode
            // PrintObject moves on to the next one.
            var result = ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(oid, out m_Group, out m_GroupAccessList);

            if (result != UniLockDBResult.OK)
            {
                return;
            }

            /* Print Persons using group */
            if (!m_DonePrintingPersonsUsingGroup && clb_ItemsToPrint.GetItemChecked(1))
            {
                ShowPersonsUsingGroup(oid);
                return;
            }

            /* Print Doors in group */
            if (!m_DonePrintingDoorsInGroup && clb_ItemsToPrint.GetItemChecked(0))
            {
                // If the doors overflow again, this page ends. If they finish, the persons section
                // follows on the same page.
                if (!ShowDoorsInGroup(oid))
                {
                    return;
                }

                if (clb_ItemsToPrint.GetItemChecked(1))
                {
                    ShowPersonsUsingGroup(oid);
                }

                return;
            }

            // The group name prints only when no section is being resumed, so a continued group
            // does not repeat its title.
            if (m_DonePrintingDoorsInGroup && m_DonePrintingPersonsUsingGroup)
            {
                ShowChoosenGroup(m_Group.Navn);
            }

            // A fresh group prints doors, then persons. Persons are skipped on this page when the
            // doors hit the page bottom.
            if (clb_ItemsToPrint.GetItemChecked(0) && !ShowDoorsInGroup(oid))
            {
                return;
            }

            if (clb_ItemsToPrint.GetItemChecked(1))
            {
                ShowPersonsUsingGroup(oid);
            }
        }

        private void ShowChoosenGroup(string name)
        {
            m_PrintWriter.DrawCenterText(name);
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();
        }

        private bool ShowDoorsInGroup(long oid)
        {
            // Assumes completion; it is set to false only when the page bottom cuts the rows.
            m_DonePrintingDoorsInGroup = true;

            // Group, member and name data are reloaded on each call, including resumed pages, so
            // lookups use current service data.
            ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(oid, out m_Group, out m_GroupAccessList);
            ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(oid, out m_GroupPersonList);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Doors, UniLockObjectType.DATA_CONTROL_POINT);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_TimeTables, UniLockObjectType.DATA_TIMEINTERVAL);

            // The section heading and column titles are redrawn on every page the section spans.
            m_PrintWriter.DrawLineWithCenterText("K-punkter i gruppen");
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();

            SetupDoorsInGroupColumns();

            m_PrintWriter.AddField("K-punkt", 0, true);
            m_PrintWriter.AddField("Tidstabel", 1, true);
            m_PrintWriter.NewLine(true);

            while (m_DoorsInGroupCounter < m_GroupAccessList.Count)
            {
                // The page check comes before the row is printed, so a row that does not fit is
                // printed first on the next page and no row is printed twice.
                if (EndOfPage())
                {
                    m_DonePrintingDoorsInGroup = false;
                    m_PrintWriter.HasMorePages = true;
                    return m_DonePrintingDoorsInGroup;
                }

                var group = m_GroupAccessList[m_DoorsInGroupCounter];

                // m_Doors maps control-point OIDs to display names.
                m_PrintWriter.AddField(m_Doors.Elements[group.ControlPointOid], 0);
                m_PrintWriter.AddField(GetTimeTableNameFromOID(group.TimeTableOid), 1);
                m_PrintWriter.NewLine();

                m_DoorsInGroupCounter++;
            }
            m_PrintWriter.NewLine();

            if (m_DonePrintingDoorsInGroup)
            {
                // Only a finished section clears the counter, so the next group starts at its
                // first row.
                m_DoorsInGroupCounter = 0;
            }

            return m_DonePrintingDoorsInGroup;
        }
        private void SetupDoorsInGroupColumns()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin);
            // Two columns, each half the page width, start at the left margin.
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.PageWidth / 2f, "");
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.PageWidth / 2f, "");
        }

        private bool ShowPersonsUsingGroup(long oid)
        {
            m_DonePrintingPersonsUsingGroup = true;

            try
            {
                ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(oid, out m_Group, out m_GroupAccessList);
                ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(oid, out m_GroupPersonList);
                // m_Persons maps person OIDs to display names.
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Persons, UniLockObjectType.DATA_PERSON);

                m_PrintWriter.DrawLineWithCenterText("Personer der anvender grupper");
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();

                SetupPersonsUsingGroupColumns();

                m_PrintWriter.AddField("Person", 0, true);
                m_PrintWriter.NewLine();

                while (m_PersonsUsingGroupCounter < m_GroupPersonList.Count)
                {
                    // As with doors, the page check comes before the row is printed.
                    if (EndOfPage())
                    {
                        m_DonePrintingPersonsUsingGroup = false;
                        m_PrintWriter.HasMorePages = true;
                        return m_DonePrintingPersonsUsingGroup;
                    }

                    // ElementAt walks the dictionary from its start on each row to reach the
                    // person at the current index.
                    m_PrintWriter.AddField(m_Persons.Elements[m_GroupPersonList.ElementAt(m_PersonsUsingGroupCounter).Key], 0);
                    m_PrintWriter.NewLine();

                    m_PersonsUsingGroupCounter++;
                }
                m_PrintWriter.DrawLine();
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }
            catch (Exception)
            {
            }
            if (m_DonePrintingPersonsUsingGroup)
            {
                m_PersonsUsingGroupCounter = 0;
            }

            return m_DonePrintingPersonsUsingGroup;
        }

        private void SetupPersonsUsingGroupColumns()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin);
            // A single column spans the full page width.
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.PageWidth, "");
        }

        private void SetInitialState()
        {
            /* Set OID counters and booleans that functions use to indicate 
             * if there are more databaseinformation we need to produce pr page */
            m_PrintWriter.ResetPageNumber();
            m_GroupCounter = 0;
            m_PersonsUsingGroupCounter = 0;
            m_DoorsInGroupCounter = 0;
            m_DonePrintingDoorsInGroup = true;
            m_DonePrintingPersonsUsingGroup = true;
        }

        private bool EndOfPage()
        {
            // A row is deferred when fewer than 40 units remain above the bottom margin. For
            // example, with LinePos 1030 and BottomMargin 1060, 1070 > 1060, so the page ends.
            return m_PrintWriter.LinePos + 40 > m_PrintWriter.BottomMargin;

        }

        private string GetTimeTableNameFromOID(long oid)
        {
            // OID 1 returns the shared resource text instead of a lookup in m_TimeTables.
            if (oid == 1)
            {
                return UnilockResources.DEFAULT_TEXT_ALWAYS;
            }

            return m_TimeTables.Elements[oid];
        }

        #endregion
    }
}
