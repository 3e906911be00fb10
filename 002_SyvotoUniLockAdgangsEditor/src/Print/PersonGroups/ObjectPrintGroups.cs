/*
 * Drives the print dialog for person groups. On load it restores this operator's saved print setup
 * for this computer into the radio buttons, the group combo box and the paragraph checklist, and
 * on closing it writes the current choices back through the service client. Printing is split
 * between this form and an output creator. Each print job discards the previous creator, the first
 * page builds a new one from the current mode and selections and initialises it, and every later
 * page asks that same creator to draw. The CSV button switches the mode to Csv before producing a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using ComboBoxUtil = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    public partial class ObjectPrintGroups : ObjectPrintDefault
    {
        /// <summary>
        /// Created lazily by PrintPage on the first page of a job and reused for later pages,
        /// because the creator keeps the paging position (group index, row indexes) between calls;
        /// OnBeginPrint resets it to null.
        /// </summary>
        private IPrintOutputCreator m_OutputCreator;
        /// <summary>
        /// Loaded in PopulateForm during Load and saved in UiOnFormClosing, so saving on close
        /// relies on Load having run first.
        /// </summary>
        private LDPrintSetupGroup m_PrintSetup;

        public ObjectPrintGroups()
        {
            InitializeComponent();

            // With PrintMode.None, GetOutputCreator returns null, so nothing is drawn until the
            // mode is changed.
            m_PrintMode = PrintMode.None;
        }

        #region Properties

        /// <summary>
        /// Optional group OID to preselect in the combo box when the form loads; if no combo item
        /// carries this OID, the selection is left as populated.
        /// </summary>
        public long? InitialSelectedGroupOid { get; set; }

        #endregion

        #region Overrides

        protected override void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnBeginPrint(sender, e);

            // Dropping the creator makes the next PrintPage build and Init a fresh one, so a
            // second print or preview starts again from the first group and page one instead of
            // continuing from the old position.
            ClearOutputCreator();
        }

        protected override void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The writer draws through the page event of the current page, so the event must be
            // attached before PrintPage draws anything.
            m_PrintWriter.PrintPageEvent = e;

            PrintPage();
        }

        #endregion

        #region Methods

        protected override void PrintPage()
        {
            base.PrintPage();

            // Creation and Init happen only once per job; later pages reuse the creator, so
            // DrawResult continues where the previous page stopped. If GetOutputCreator returns
            // null, the check repeats on the next call.
            if (m_OutputCreator == null)
            {
                m_OutputCreator = GetOutputCreator();
                m_OutputCreator?.Init();
            }
            m_OutputCreator?.DrawResult();
        }

        #endregion

        #region UI-event handlers

        private void UiOnFormLoad(object sender, EventArgs e)
        {
            PopulateForm();
        }

        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            m_PrintSetup.PcName = SystemInformation.ComputerName;
            m_PrintSetup.OperatorOid = OperatorSession.SessionInfo.OperatorOID;
            // Maps each radio button back to the filter mode it stands for; PopulateForm uses the
            // same pairs, so a saved mode returns to the same button.
            m_PrintSetup.FilterMode = this.GetRadioButtonsSelection(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                { rb_AllItems, PrintSetupFilterMode.All },
                { rb_SelectItem, PrintSetupFilterMode.Selected }
            });
            // Checked paragraphs are stored as their enum values widened to long; PopulateForm
            // casts them back to int when restoring.
            m_PrintSetup.SelectedFieldIds = this.GetCheckedListBoxSelection<PrintParagraphPersonGroup>(clb_ItemsToPrint).Select(p => (long) p).ToList();
            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }

        private void UiOnCreateCsv(object sender, EventArgs e)
        {
            // CSV output has no paragraph sections, so it is offered only when no paragraph is
            // checked; otherwise the user gets a message and the mode stays unchanged.
            if (CreateCsvAllowed())
            {
                // Set before writing so that GetOutputCreator picks the CSV creator rather than
                // the paper one.
                m_PrintMode = PrintMode.Csv;
                PrintToCsvFile();
            }
            else
            {
                UMessageBox.Show(UnilockResources.PersonGroup_CreateCsv_NotPossible1,
                    UnilockResources.CreateCsvFile, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region Private Methods

        private void PopulateForm()
        {
            // Setup is keyed by computer name, operator and object type, so each operator on each
            // PC keeps separate settings for person-group printing.
            var printParameters = new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.SessionInfo.OperatorOID, UniLockObjectType.PersonGruppe);
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out var printData, printParameters);
            // When nothing is stored, or the stored setup is of another type, a default setup is
            // used so later code can always write to m_PrintSetup.
            m_PrintSetup = printData as LDPrintSetupGroup ?? new LDPrintSetupGroup();

            // Title
            Text = "Udskrivning";
            gb_PrintItem.Text = "Udskriv gruppe";
            rb_SelectItem.Text = "Valgt gruppe";
            rb_AllItems.Text = "Alle grupper";
            cb_OnlyOneItemPrPage.Text = "Kun en gruppe pr. side";
            gb_Print.Text = "Udskriv felter";

            // dette UI findes ikke for UI-elementet
            cb_OnlyOneItemPrPage.Visible = false;

            // Filter modes
            this.PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                { rb_AllItems, PrintSetupFilterMode.All },
                { rb_SelectItem, PrintSetupFilterMode.Selected }
            }, m_PrintSetup.FilterMode);

            PopulateComboBoxPrintItems(cb_SelectItem, UniLockObjectType.PersonGruppe);
            // Items are matched by the OID in each combo item's Data; items of other types are
            // skipped by OfType.
            if (InitialSelectedGroupOid.HasValue)
            {
                var selectedItem = cb_SelectItem.Items
                    .OfType<ComboBoxUtil.ComboBoxItemOid>()
                    .FirstOrDefault(i => i.Data == InitialSelectedGroupOid.Value);
                if (selectedItem != null)
                {
                    cb_SelectItem.SelectedItem = selectedItem;
                }
            }
            var paragraphs = new List<ComboBoxItemParagraph>
            {
                new ComboBoxItemParagraph(PrintParagraphPersonGroup.ControlPoints, "K-punkter i gruppe"),
                new ComboBoxItemParagraph(PrintParagraphPersonGroup.Timetables, "Personer der anvender gruppe"),
            };
            // Saved field ids are turned back into PrintParagraphPersonGroup values to decide
            // which paragraph entries start checked.
            this.PopulateCheckedListBox(clb_ItemsToPrint, paragraphs, EnumExtensions.Enums<PrintParagraphPersonGroup>(m_PrintSetup.SelectedFieldIds.Select(s => (int)s)));
        }

        private class ComboBoxItemParagraph : ComboBoxUtil.ComboBoxItemData<PrintParagraphPersonGroup>
        {
            public ComboBoxItemParagraph(PrintParagraphPersonGroup paragraph, string text) : base(paragraph, text)
            {
            }
        }

        private IPrintOutputCreator GetOutputCreator()
        {
            // The combo selection is read in every mode, even for print-all, where the creators
            // only use it in their single-group branch.
            var selectedPersonGroup = this.GetComboBoxSelection<long>(cb_SelectItem);
            switch (m_PrintMode)
            {
                case PrintMode.PrintPreview:
                case PrintMode.Paper:
                    {
                        var paragraphs = this.GetCheckedListBoxSelection<PrintParagraphPersonGroup>(clb_ItemsToPrint);
                        // The print-all flag is the inverse of the selected-group radio button.
                        // Preview and paper share one creator that also receives the checked
                        // paragraphs, while the CSV creator gets none.
                        return new PrintOutputCreatorPersonGroup(m_PrintWriter, m_PrintCalculator, m_Objects, !rb_SelectItem.Checked, selectedPersonGroup, paragraphs);
                    }
                case PrintMode.Csv:
                    return new PrintOutputCreatorPersonGroupCsv(m_PrintWriter, m_PrintCalculator, m_Objects, !rb_SelectItem.Checked, selectedPersonGroup);
                default:
                    return null;
            }
        }

        private void ClearOutputCreator()
        {
            m_OutputCreator = null;
        }

        // hvis der er flueben før nogen punkter, skal CSV-fil oprettelse være forbudt
        private bool CreateCsvAllowed()
        {
            // Example: with both paragraphs unchecked, Count is 0 and CSV is allowed; checking
            // either one makes it 1 and blocks CSV.
            return clb_ItemsToPrint.CheckedItems.Count <= 0;
        }

        #endregion
    }
}
