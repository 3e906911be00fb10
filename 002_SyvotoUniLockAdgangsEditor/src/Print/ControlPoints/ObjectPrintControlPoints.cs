using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    public partial class ObjectPrintControlPoints : ObjectPrintBase
    {
        /// <summary>
        /// Private klasse
        /// </summary>
        private class ComboBoxItemParagraph : ComboBoxItemData<PrintParagraphControlPoint>
        {
            /// <summary>
            /// Konstruktør
            /// </summary>
            /// <param name="paragraph">Værdi</param>
            /// <param name="text">Visningstekst</param>
            public ComboBoxItemParagraph(PrintParagraphControlPoint paragraph, string text)
                : base(paragraph, text)
            {
            }
        }

        /// <summary>
        /// Output creator
        /// </summary>
        private IPrintOutputCreator m_OutputCreator;

        /// <summary>
        /// Antal kolonner der skal udskrives
        /// </summary>
        private int m_NumberOfColumnsToPrint = 1;

        /// <summary>
        /// Udskrivningstilstand
        /// </summary>
        private PrintMode m_PrintMode;

        /// <summary>
        /// K-punkter
        /// </summary>
        private dbOIDDictionary m_ControlPoints;

        /// <summary>
        /// Opsætningsobjekt til udskriftsvindue
        /// </summary>
        private LDPrintSetupControlpoint m_PrintSetup;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectPrintControlPoints"/> class.
        /// </summary>
        public ObjectPrintControlPoints()
        {
            // Udgaben er at udskrive k-punkter.
            InitializeComponent();

            m_PrintMode = PrintMode.None;
        }

        /// <summary>
        /// Valgt k-punkt
        /// </summary>
        public dbKPunkt InitialSelectedDoor { get; set; }

        /// <inheritdoc />
        protected override void OnBeginPrint(object sender, PrintEventArgs e)
        {
            // Run the base handling first, then drop any creator left from an earlier job. Each
            // print or preview run must build a new creator from the dialog's current choices.
            base.OnBeginPrint(sender, e);

            // Vi er starter på udskrivning
            // Nulstil output creator objektet
            ClearOutputCreator();
        }

        /// <inheritdoc />
        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Sæt aktuel Page event på printer klasse
            m_PrintWriter.PrintPageEvent = e;

            // Sæt sidehoved
            DecidePageOrientation();

            // Udskriv en side
            PrintPage();
        }

        /// <inheritdoc />
        protected override void PrintPage()
        {
            // The base page handling runs before the creator draws.
            base.PrintPage();

            // Opret outputcreator hvis ikke det allerede er sket
            if (m_OutputCreator == null)
            {
                // The creator is built lazily on the first page and reused for every later page of
                // the same job. This keeps the output's position across pages. GetOutputCreator
                // returns null when m_PrintMode is None, so both calls below use null-conditional
                // access and nothing is drawn.
                m_OutputCreator = GetOutputCreator();
                m_OutputCreator?.Init();
            }

            // Vis side
            m_OutputCreator?.DrawResult();
        }

        #region UI events

        /// <summary>
        /// Når formen loades
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnFormLoad(object sender, EventArgs e)
        {
            // Load the saved settings first. EnableControls reads the restored radio button state.
            PopulateForm();
            EnableControls();
        }

        /// <summary>
        /// Når checked skifter på valg radiobutton
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnCheckedChanged(object sender, EventArgs e)
        {
            // This handler is wired to both radio buttons, so it runs for the one being unchecked
            // as well as the one being checked.
            if (sender is RadioButton rb)
            {
                // Aktiver/afaktiver på baggrund af om det er "Valgte" der er etableret
                cb_SelectItem.Enabled = rb == rb_SelectItem;
                // Opdater kontrollernes tilstand
                EnableControls();
            }
        }

        /// <summary>
        /// Når der skal vælges alle felter
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnSelectAll(object sender, EventArgs e)
        {
            // Gennemløb felter
            for (var i = 0; i < clb_Paragraphs.Items.Count; i++)
            {
                // SetItemChecked raises the list's ItemCheck event for each item.
                clb_Paragraphs.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Når der skal fravælges alle felter
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnDeselectAll(object sender, EventArgs e)
        {
            // Gennemløb felter
            for (var i = 0; i < clb_Paragraphs.Items.Count; i++)
            {
                clb_Paragraphs.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Når der evt. skal skiftes side til langs af siden eller der skal udskrives flere kolonner
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnPersonWithAccessChanged(object sender, EventArgs e)
        {
            // Alt skal kun fremstå som enablet for personer med adgang, hvis personer med adgang er valgt
            l_PersonWithAccessText1.Enabled = cb_PersonWithAccess.Checked;
            // tb_Column1 is not toggled here. It stays disabled, as set in the designer, because
            // column 1 is always the search name.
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
            // Ved initialisering skal der ikke opdateres orientering
            if (sender != null)
            {
                // PopulateForm calls this handler with a null sender while restoring saved
                // settings. Orientation is then left alone until the user changes the checkbox.
                DecidePageOrientation();
            }
        }

        /// <summary>
        /// Når der evt. skal skiftes side til langs af side eller der skal udskrives flere kolonner
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnColumnsSelectedChanged(object sender, EventArgs e)
        {
            DecidePageOrientation();
        }

        /// <summary>
        /// Når der skal vises en seperat side med udskriften
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            // The mode is set before printing starts so that GetOutputCreator builds the
            // printer/preview creator.
            m_PrintMode = PrintMode.Preview;
            PrintToPreview(new PrintWriterPrinterControlPoints(PrintDocument));
        }

        /// <summary>
        /// Når der skal udskrives til printer
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnPrint(object sender, EventArgs e)
        {
            // Same as for preview. The mode must be set before PrintToPrinter triggers page
            // events.
            m_PrintMode = PrintMode.Printer;
            PrintToPrinter(new PrintWriterPrinterControlPoints(PrintDocument));
        }

        /// <summary>
        /// When form closing - saves print setup.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Arguments.</param>
        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Maskinnavn
            m_PrintSetup.PcName = SystemInformation.ComputerName;

            // Nuværende operatør
            m_PrintSetup.OperatorOid = OperatorSession.SessionInfo.OperatorOID;

            // Rapporttype
            m_PrintSetup.FilterMode = GetRadioButtonsSelection(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                {
                    rb_AllItems, PrintSetupFilterMode.All
                },
                {
                    rb_SelectItem, PrintSetupFilterMode.Selected
                },
            });

            // K-Punkt paragraf
            m_PrintSetup.SelectedFieldIds = GetCheckedListBoxSelection<PrintParagraphControlPoint>(clb_Paragraphs)
                .Select(p => (long)p)
                .ToList();

            // Extra felter på person
            m_PrintSetup.ExtraFieldsEnabled = cb_PersonWithAccess.Checked;

            // Valgte felter
            m_PrintSetup.SelectedExtraFieldIds = GetComboBoxSelection(new List<ComboBox>
            {
                cb_Column2, cb_Column3, cb_Column4, cb_Column5, cb_Column6,
            });

            // Kun et k-punkt pr side
            m_PrintSetup.OneObjectPrPage = cbOnePerPage.Checked;

            // Gem setup som aktuelle sæt
            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }

        /// <summary>
        /// Når der skal laves en CSV fil
        /// </summary>
        /// <param name="sender">Objekt</param>
        /// <param name="e">Argumenter</param>
        private void UiOnCreateCsv(object sender, EventArgs e)
        {
            // For at sikre sig at der ikke forsøges at udskrive noget
            if (CreateCsvAllowed())
            {
                // The mode must be set before output starts, because GetOutputCreator chooses the
                // creator type from m_PrintMode.
                m_PrintMode = PrintMode.Csv;
                PrintToCsvFile();
            }
            else
            {
                // Der er udfyldt noget der ikke giver mening til en csv fil, derfor fejlmeding
                UMessageBox.Show(UnilockResources.ControlPoint_CreateCsv_NotPossible, UnilockResources.CreateCsvFile,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Tilføjer data til formen.
        /// </summary>
        private void PopulateForm()
        {
            // Find seneste opsætning
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out var printSetup,
                new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.SessionInfo.OperatorOID,
                    UniLockObjectType.UniLockControlpoint));
            // Falls back to default settings when nothing is stored for this computer, operator
            // and object type, or when the stored setup is of another type.
            m_PrintSetup = printSetup as LDPrintSetupControlpoint ?? new LDPrintSetupControlpoint();

            // Variabler til forms
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ControlPoints,
                UniLockObjectType.UniLockControlpoint);
            ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out m_FieldNames, m_FieldShowCulture);

            // Ryd det der skal opdateres
            ClearAllControls();

            // Udskrivningsmuligheder lægges i comboboksen
            if (InitialSelectedDoor != null)
            {
                // Preselects the control point the dialog was opened for, if any. Otherwise 0 is
                // passed as the selected id.
                PopulateComboBox(cb_SelectItem, m_ControlPoints, InitialSelectedDoor.OID);
                // Enablement, checked håndteres når alle sættes
            }
            else
            {
                PopulateComboBox(cb_SelectItem, m_ControlPoints, 0L);
            }

            // Sæt valgte filtermuligheder
            PopulateRadioButtons(new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                {
                    rb_AllItems, PrintSetupFilterMode.All
                },
                {
                    rb_SelectItem, PrintSetupFilterMode.Selected
                },
            }, m_PrintSetup.FilterMode);

            // Sæt paragraffer
            PopulateParagraphs();

            // Paragraffer med mulighed for valg af stamdata
            var listParagraphs = new List<ComboBoxItemOid>
            {
                new ComboBoxItemOid(0, "<Ingenting>"), new ComboBoxItemOid(101, "Tidstabel")
            };
            // The fixed entries must stay first, with "<Ingenting>" at index 0.
            // DecidePageOrientation treats index 0 as "no column". Id 0 is nothing and id 101 is
            // the timetable. Master data field items follow them.
            listParagraphs.AddRange(GetMasterDataFieldNamingItems(m_FieldNames.Elements));

            // Sæt valgte udskrivningsfelter som personer med adgang
            cb_PersonWithAccess.Checked = m_PrintSetup.ExtraFieldsEnabled;

            // Udvidede felter vises i combobokse
            PopulateComboBox(cb_Column2, listParagraphs, m_PrintSetup.GetExtraFieldId(1));
            PopulateComboBox(cb_Column3, listParagraphs, m_PrintSetup.GetExtraFieldId(2));
            PopulateComboBox(cb_Column4, listParagraphs, m_PrintSetup.GetExtraFieldId(3));
            PopulateComboBox(cb_Column5, listParagraphs, m_PrintSetup.GetExtraFieldId(4));
            // This runs after the person-with-access checkbox has been restored. The closing call
            // to UiOnPersonWithAccessChanged can then sync the enabled state of the labels and
            // comboboxes to it.
            PopulateComboBox(cb_Column6, listParagraphs, m_PrintSetup.GetExtraFieldId(5));

            // Sæt antal objekter per side
            cbOnePerPage.Checked = m_PrintSetup.OneObjectPrPage;

            // "Personer med adgang udskrives langs siden er valgt"
            UiOnPersonWithAccessChanged(null, null);
        }

        /// <summary>
        /// Tilføjer checklist box med afsnit.
        /// </summary>
        private void PopulateParagraphs()
        {
            // Paragraffer der kan udskrives indsættes til checkbox
            var listFields = new List<ComboBoxItemParagraph>
            {
                new ComboBoxItemParagraph(PrintParagraphControlPoint.BasicParameters, "Grundparametre"),
                new ComboBoxItemParagraph(PrintParagraphControlPoint.LogSetup, "Konfigurering af log"),
                new ComboBoxItemParagraph(PrintParagraphControlPoint.DASFunction, "DAS-funktion"),
                new ComboBoxItemParagraph(PrintParagraphControlPoint.OutputSetup, "Konfigurering af udgange"),
                new ComboBoxItemParagraph(PrintParagraphControlPoint.InputSetup, "Konfigurering af indgange")
            };

            // Sæt valgte felter
            PopulateCheckedListBox(clb_Paragraphs, listFields,
                EnumExtensions.Enums<PrintParagraphControlPoint>(m_PrintSetup.SelectedFieldIds.Select(s => (int)s)));
        }

        /// <summary>
        /// Ryd kontroller.
        /// </summary>
        private void ClearAllControls()
        {
            // General
            cb_SelectItem.Items.Clear();

            // Udskrivning
            clb_Paragraphs.Items.Clear();

            // Personer med adgang
            cb_Column2.Items.Clear();
            cb_Column3.Items.Clear();
            cb_Column4.Items.Clear();
            cb_Column5.Items.Clear();
            cb_Column6.Items.Clear();
        }

        /// <summary>
        /// Aktiverer eller dektiverer knapperne.
        /// </summary>
        private void EnableControls()
        {
            // kun et k-punkt er valgt per side er kun aktiv hvis der udskrives for alle
            cbOnePerPage.Enabled = rb_AllItems.Checked;
        }

        /// <summary>
        /// Skaber output creator til udskrivningen.
        /// </summary>
        /// <returns>The print output creator.</returns>
        private IPrintOutputCreator GetOutputCreator()
        {
            // Er yderligere informationer valgt til visning
            var personWithAccess = cb_PersonWithAccess.Checked;

            // Udskrivning
            var id = GetComboBoxSelection<long>(cb_SelectItem);
            var paragraphs = GetCheckedListBoxSelection<PrintParagraphControlPoint>(clb_Paragraphs);

            // Forbered ekstra felter
            var extraFields = new List<ComboBoxItemOid>();
            // Only printer and preview output use the person columns. For CSV, extraFields stays
            // an empty list. With None, the method stops before any creator is built.
            switch (m_PrintMode)
            {
                case PrintMode.Preview:
                case PrintMode.Printer:
                    // Hent valgte værdier
                    extraFields = new List<ComboBoxItemOid>
                    {
                        cb_Column2.SelectedItem as ComboBoxItemOid,
                        cb_Column3.SelectedItem as ComboBoxItemOid,
                        cb_Column4.SelectedItem as ComboBoxItemOid,
                        cb_Column5.SelectedItem as ComboBoxItemOid,
                        cb_Column6.SelectedItem as ComboBoxItemOid
                    };
                    break;

                case PrintMode.Csv:
                    //Do nothing
                    break;

                case PrintMode.None:
                    return null;
            }


            IPrintOutputCreator outputCreator = null;
            switch (m_PrintMode)
            {
                case PrintMode.Preview:
                case PrintMode.Printer:
                    // Indsæt output creator
                    outputCreator = new PrintOutputCreatorControlPoint(m_PrintWriter, m_PrintCalculator, m_ControlPoints,
                        !rb_SelectItem.Checked, id, paragraphs, personWithAccess, extraFields,
                        m_NumberOfColumnsToPrint, cbOnePerPage.Checked);
                    break;

                case PrintMode.Csv:
                    // The CSV creator only takes a flag for basic parameters. The other sections
                    // are blocked by CreateCsvAllowed before this point.
                    var basicParameters = paragraphs.Contains(PrintParagraphControlPoint.BasicParameters);

                    // Indsæt output creator
                    outputCreator = new PrintOutputCreatorControlPointCsv(m_PrintWriter, m_PrintCalculator,
                        m_ControlPoints, !rb_SelectItem.Checked, id, basicParameters);
                    break;

                case PrintMode.None:
                    return null;
            }

            return outputCreator;
        }

        /// <summary>
        /// Nulstil output creator
        /// </summary>
        private void ClearOutputCreator()
        {
            // The next page request will build a new creator.
            m_OutputCreator = null;
        }

        /// <summary>
        /// Hvis der er valgt udskrivning der ikke giver mening i en csv fil
        /// </summary>
        /// <returns>True hvis det er tilladt at lave en CSV fil</returns>
        private bool CreateCsvAllowed()
        {
            // Elementer der ikke giver mening i en csv fil
            var paragraphNotAllowed = new List<PrintParagraphControlPoint>
            {
                PrintParagraphControlPoint.LogSetup, PrintParagraphControlPoint.DASFunction,
                PrintParagraphControlPoint.OutputSetup, PrintParagraphControlPoint.InputSetup
            };

            // Gennemløb alt valgt
            foreach (var item in clb_Paragraphs.CheckedItems)
            {
                // Findes det element i listen over det der ikke giver mening i en csv fil
                if (item is ComboBoxItemParagraph itemParagraph &&
                    paragraphNotAllowed.Contains(itemParagraph.Data))
                {
                    // Så kan csv filen ikke laves
                    return false;
                }
            }

            // Personer med adgang må heller ikke være valgt
            return !cb_PersonWithAccess.Checked;
        }

        /// <summary>
        /// Vælg imellem liggende og stående orientering af sider.
        /// </summary>
        private void DecidePageOrientation()
        {
            // The column count is only recalculated while person columns are on. When they are
            // off, m_NumberOfColumnsToPrint keeps its last value and the page is portrait.
            if (cb_PersonWithAccess.Checked)
            {
                // Gennemløb combobox felter og tæl op jo højere indeks der er valgt
                m_NumberOfColumnsToPrint = 1;
                // Index 0 in every column combobox is the "<Ingenting>" item, so only an index
                // above 0 counts as a chosen column. The result is the highest chosen column, not
                // how many are chosen. For example, if only Kolonne 5 is set, the count is 5 and
                // the page turns landscape. Column 1 (search name) is always printed, so the
                // minimum is 1.
                if (cb_Column2.SelectedIndex > 0)
                {
                    m_NumberOfColumnsToPrint = 2;
                }

                if (cb_Column3.SelectedIndex > 0)
                {
                    m_NumberOfColumnsToPrint = 3;
                }

                if (cb_Column4.SelectedIndex > 0)
                {
                    m_NumberOfColumnsToPrint = 4;
                }

                if (cb_Column5.SelectedIndex > 0)
                {
                    m_NumberOfColumnsToPrint = 5;
                }

                if (cb_Column6.SelectedIndex > 0)
                {
                    m_NumberOfColumnsToPrint = 6;
                }

                // Ved flere end 4 kolonner vælges langs med papiret
                PrintDocument.DefaultPageSettings.Landscape = m_NumberOfColumnsToPrint > 4;
            }
            else
            {
                // Kun k-punktet der skal udskrives - det skal udskrives stående
                PrintDocument.DefaultPageSettings.Landscape = false;
            }
        }
    }
}
