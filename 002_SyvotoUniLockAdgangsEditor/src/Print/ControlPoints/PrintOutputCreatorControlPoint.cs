/*
 * Prints control-point settings page by page: each DrawResult call sets up one page, and
 * PrintControlPoints fills it until the page runs out of room or the chosen control points are
 * done. Whether another page is needed is reported through m_PrintWriter.HasMorePages. For each
 * control point it loads the point, optionally fetches the persons with access sorted by name,
 * draws the point's name as a headline, prints the selected paragraphs in list order and then the
 * person list. Progress is kept in fields that survive between calls: paragraph index, person
 * index, the two finished flags and m_NeedsNewPage. This lets a page break in the middle of the
 * paragraphs or the person list resume at the same spot on the next page, and Init must have set
 * that state before the first page. Each paragraph and the person list install their own column
 * layout on the print writer before adding fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print.ControlPoints
{
    /// <summary>
    /// Adds the paging state on top of the base class's control-point list, index and loaded
    /// control point; DrawResult renders one page and leaves HasMorePages saying whether another
    /// page is needed.
    /// </summary>
    public class PrintOutputCreatorControlPoint : PrintOutputCreatorControlPointBase
    {
        /// <summary>
        /// When set, PrintControlPoints stops after each finished control point, so every control
        /// point starts on its own page.
        /// </summary>
        private readonly bool m_OnePerPage;
        /// <summary>
        /// Paragraphs printed for each control point, in list order; a value listed twice is
        /// printed twice.
        /// </summary>
        private readonly List<PrintParagraphControlPoint> m_Paragraphs;
        /// <summary>
        /// Enables both the server lookup of persons with access and the person list section after
        /// the paragraphs.
        /// </summary>
        private readonly bool m_PersonsWithAccess;
        /// <summary>
        /// Entries give the person-list column headings; data rows read entries 0 to 4 by position,
        /// and a null entry leaves its heading blank.
        /// </summary>
        private readonly List<ComboBoxItemOid> m_SelectedColumns;
        /// <summary>
        /// Divisor for the person-list column width, raised to at least three.
        /// </summary>
        private readonly int m_NumberOfColumnsToPrint;

        /// <summary>
        /// Person cache keyed by OID, filled on first lookup; Init does not clear it, so each
        /// person is loaded at most once for the life of this object, across pages and control
        /// points.
        /// </summary>
        private readonly Dictionary<long, FullPerson> m_AllPersons;

        //FIELD INDEX
        private const int FIELD_INDEX_ZERO = 0;
        private const int FIELD_INDEX_ONE = 1;
        private const int FIELD_INDEX_TWO = 2;
        private const int FIELD_INDEX_THREE = 3;
        private const int FIELD_INDEX_FOUR = 4;
        private const int FIELD_INDEX_FIVE = 5;
        private const int FIELD_INDEX_SIX = 6;

        // Column indexes
        private const int COLUMN_INDEX_ZERO = 0;
        private const int COLUMN_INDEX_ONE = 1;
        private const int COLUMN_INDEX_TWO = 2;
        private const int COLUMN_INDEX_THREE = 3;
        private const int COLUMN_INDEX_FOUR = 4;
        private const int COLUMN_INDEX_FIVE = 5;
        private const int COLUMN_INDEX_SIX = 6;

        /// <summary>
        /// Next entry of m_Paragraphs to print for the current control point; set back to 0 once
        /// the last paragraph is printed.
        /// </summary>
        private int m_ParagraphIndex;
        /// <summary>
        /// Next row of m_PersonAccessInfo to print; set back to 0 when the list completes, so the
        /// next control point starts its list from the top.
        /// </summary>
        private int m_PersonIndex;
        /// <summary>
        /// False only when the person list stopped before its heading or part-way through;
        /// PrintControlPoints then resumes the list first thing on the next page.
        /// </summary>
        private bool m_FinishedPersons;
        /// <summary>
        /// True means the next pass starts a new control point (load, access list, headline); false
        /// means paragraphs of the current point are still pending.
        /// </summary>
        private bool m_FinishedParagraphs;
        /// <summary>
        /// Set when CheckForNewPage or the person loop finds the page full; cleared at the start of
        /// PrintControlPointParagraphs.
        /// </summary>
        private bool m_NeedsNewPage;
        /// <summary>
        /// Persons with access to the current control point, sorted by name; replaced each time a
        /// control point is loaded with the person list enabled.
        /// </summary>
        private List<dbPersonsAccessInfo> m_PersonAccessInfo;

        /// <summary>
        /// Only stores the options and allocates the person cache; all paging state is set in Init.
        /// </summary>
        public PrintOutputCreatorControlPoint(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator,
            dbOIDDictionary controlPoints, bool printAll, long selectedControlPointOid, List<PrintParagraphControlPoint> paragraphs,
            bool personsWithAccess, List<ComboBoxItemOid> selectedColumns, int numberOfColumnsToPrint, bool onePerPage) : base(printWriter, printCalculator, controlPoints, printAll, selectedControlPointOid)
        {
            m_Paragraphs = paragraphs;
            m_PersonsWithAccess = personsWithAccess;
            m_SelectedColumns = selectedColumns;
            m_NumberOfColumnsToPrint = numberOfColumnsToPrint;
            m_OnePerPage = onePerPage;
            m_AllPersons = new Dictionary<long, FullPerson>();
        }

        /// <summary>
        /// Both finished flags start true, so the first pass of PrintControlPoints loads a control
        /// point instead of resuming a person list or paragraph run.
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_ParagraphIndex = 0;
            m_PersonIndex = 0;
            m_FinishedPersons = true;
            m_FinishedParagraphs = true;
            m_NeedsNewPage = false;
            m_PersonAccessInfo = new List<dbPersonsAccessInfo>();
        }

        public override void DrawResult()
        {
            m_PrintWriter.SetupPrintPage(0);
            m_PrintWriter.ShowHeaderInformation("K-punkt");

            PrintControlPoints();

            // Print page number
            m_PrintWriter.PrintPageNumber();

            // After the last page the page number is reset, so the next print run counts from the
            // first page again.
            if (!m_PrintWriter.HasMorePages)
            {
                m_PrintWriter.ResetPageNumber();
            }
        }

        /// <summary>
        /// Position i is the label for bit i of LogHaendelser and for key i in
        /// m_LogSetupTimetables, so the order must match that layout; PrintLogSetup prints one row
        /// for each of the twelve entries.
        /// </summary>
        private static string[] GetLogSetupTexts()
        {
            return new[]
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
        /// Values not listed fall to the default and give an empty string, leaving the Styring cell
        /// blank.
        /// </summary>
        private static string ConvertControlText(UdgangsStyringsType type)
        {
            switch (type)
            {
                case UdgangsStyringsType.afbrudt:
                    return "Ingen styring";
                case UdgangsStyringsType.tidsstyring:
                    return "Tidsstyret";
                case UdgangsStyringsType.tvaengsstyring_aktiveret:
                    return "Tvangsstyring aktiveret";
                case UdgangsStyringsType.tvaengsstyring_deaktiveret:
                    return "Tvangsstyring deaktiveret";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Each loop pass handles one control point: finish a person list left over from the last
        /// page, stop when the list is exhausted, start the point, print its paragraphs, print its
        /// persons, then advance. Every break leaves the fields set so the next call continues
        /// where this one stopped.
        /// </summary>
        private void PrintControlPoints()
        {
            // Print until there is no more room on the page or if there is no more control points
            while (m_ControlPointIndex < m_ControlPoints.Elements.Count)
            {
                // First we dump the persons with access from the last control point
                if (!m_FinishedPersons)
                {
                    // A list that still does not fit on the new page breaks again, and
                    // HasMorePages keeps the pages coming.
                    if (!PrintPersonsWithAccess())
                    {
                        // No room on page
                        m_PrintWriter.HasMorePages = true;
                        break;
                    }

                    // Original behaviour of printing one just control point
                    if (!m_PrintAll)
                    {
                        m_PrintWriter.HasMorePages = false;
                        break;
                    }
                    
                    // All selected control points should be printed with one on each page
                    if (m_OnePerPage)
                    {
                        // Advancing before the break means the next control point starts on a
                        // fresh page; HasMorePages is true only while points remain.
                        m_ControlPointIndex++;
                        m_PrintWriter.HasMorePages = m_ControlPointIndex < m_ControlPoints.Elements.Count;
                        break;
                    }
                    // Without one-per-page, printing goes on with the next control point on the
                    // same page.
                    m_ControlPointIndex++;
                }

                // No more control points left to print on pages
                if (m_PrintAll && (m_ControlPointIndex >= m_ControlPoints.Elements.Count))
                {
                    // All desired control points have been printed to pages, reset print list and set status to done
                    m_PrintWriter.HasMorePages = false;
                    // Resetting the index lets a later print run begin at the first control point
                    // again; only the print-all path does this.
                    m_ControlPointIndex = 0;
                    break;
                }

                // Only print control point data if it's not done already
                if (m_FinishedParagraphs)
                {
                    // In single mode the index does not pick the point, but the loop condition
                    // still needs it below the control-point count.
                    long controlPointOid;
                    if (!m_PrintAll)
                    {
                        // Print the selected control point only
                        controlPointOid = m_SelectedControlPointOid;
                    }
                    else
                    {
                        // Traverse on all control points
                        controlPointOid = m_ControlPoints.Elements.ElementAt(m_ControlPointIndex).Key;
                    }

                    // Prepare to print control point
                    // 1. Read the control point from server
                    LoadControlPoint(controlPointOid);

                    // Prepare to print persons with access
                    if (m_PersonsWithAccess)
                    {
                        // The first out value is discarded; the access list is fetched anew for
                        // every control point and then sorted ascending by person name.
                        ULServiceClient.UniqueInstance.Data.FindPersonsAccessInfoForKPunkt(m_ControlPoint.OID, false,
                            out var _, out m_PersonAccessInfo);

                        // Sort them
                        m_PersonAccessInfo =
                            (from pai in m_PersonAccessInfo orderby pai.Person_Name select pai).ToList();
                    }

                    // Do we have room for a new paragraph, headline for control point and two blank lines?
                    if (CheckForNewPage(LinesForNextParagraph() + 2))
                    {
                        // When the headline plus the first paragraph do not fit (for example 12 +
                        // 2 = 14 lines for basic parameters), m_FinishedParagraphs stays true, so
                        // the next page reloads this control point and starts it over with its
                        // headline.
                        break;
                    }

                    // Draw headline of control point
                    m_PrintWriter.DrawCenterText(m_ControlPoint.ObjectName);
                    // Two blank lines after the headline, matching the two extra lines reserved
                    // above.
                    m_PrintWriter.NewLine();
                    m_PrintWriter.NewLine();
                }

                // Continues from m_ParagraphIndex, so on a resumed page it picks up at the first
                // paragraph that did not fit before.
                PrintControlPointParagraphs();

                // We have dumped all paragraphs, start fill list with persons (if any)
                if (m_FinishedParagraphs)
                {
                    // The return value is not used here; the outcome is read from
                    // m_FinishedPersons and m_NeedsNewPage. With the person list disabled, this
                    // only marks the persons as finished.
                    PrintPersonsWithAccess();
                }

                // Set either by a paragraph that did not fit or by the person loop running out of
                // room.
                if (m_NeedsNewPage)
                {
                    // No more room on page
                    break;
                }

                // We have dumped everything for this control point
                if (m_FinishedParagraphs && m_FinishedPersons)
                {
                    m_ControlPointIndex++;


                    // Original behaviour of printing one just control point
                    if (m_PrintAll)
                    {
                        // In print-all mode more pages are needed only while control points
                        // remain; with three points, the index becomes 3 after the third,
                        // HasMorePages turns false, and the loop condition ends the loop.
                        m_PrintWriter.HasMorePages = m_ControlPointIndex < m_ControlPoints.Elements.Count;
                    }
                    else
                    {
                        // Single mode ends after its one control point.
                        m_PrintWriter.HasMorePages = false;
                        break;
                    }
                }
                else
                {
                    // Paragraphs or persons of this control point remain for a later page.
                    m_PrintWriter.HasMorePages = true;
                }

                // All selected control points should be printed with one on each page
                if (m_OnePerPage)
                {
                    // One-per-page stops after one control point even when the page still has
                    // room.
                    break;
                }
            }
        }

        /// <summary>
        /// Returns whether the person list is complete. It returns true at once when the list is
        /// disabled, and false when the heading did not fit or rows remain. An empty access list
        /// still prints the heading and column headings, but no closing line.
        /// </summary>
        private bool PrintPersonsWithAccess()
        {
            m_FinishedPersons = true;
            if (m_PersonsWithAccess)
            {
                // Check for room on page for headline, blank line and a columnname line
                if (CheckForNewPage(3 + 3))
                {
                    m_FinishedPersons = false;
                    return false;
                }

                m_PrintWriter.NewLine();
                // The heading and column headings are drawn on every call, so a list continued on
                // a new page repeats them.
                m_PrintWriter.DrawLineWithCenterText("Personer med adgang i k-punkt");
                m_PrintWriter.NewLine();
                // The layout must be installed before the headings, since AddField positions refer
                // to the current column list.
                ChangeColumnSetupForPrintPersonsWithAccess();
                ShowColumnsToPrintPersonsWithAccess();

                if (m_PersonAccessInfo.Count != 0)
                {
                    // Starts at m_PersonIndex, so a continued list skips the rows already printed.
                    while (m_PersonIndex < m_PersonAccessInfo.Count)
                    {
                        var personInfo = m_PersonAccessInfo[m_PersonIndex];
                        // Served from the cache when the person was already loaded for an earlier
                        // row or control point.
                        LoadPersonFromOid(personInfo.Person_OID, out var fullPerson );
                        PrintColumnsWithData(fullPerson);

                        m_PersonIndex++;

                        // Need room for a line, blank line and a headline line for coming columns
                        if (!m_PrintCalculator.HasRoomForLines(1 + 1 + 1, false))
                        {
                            m_NeedsNewPage = true;
                            break;
                        }
                    }

                    // Complete when every row has been printed, e.g. index 5 of 5.
                    m_FinishedPersons = m_PersonIndex >= m_PersonAccessInfo.Count;
                    if (m_FinishedPersons)
                    {
                        // Reset for the next control point, then a closing rule and blank line end
                        // the section.
                        m_PersonIndex = 0;
                        m_PrintWriter.DrawLine();
                        m_PrintWriter.NewLine();
                    }
                    else
                    {
                        // Rows remain, so another page is requested.
                        m_PrintWriter.HasMorePages = true;
                    }
                }
            }
            return m_FinishedPersons;
        }

        /// <summary>
        /// Fixed line budgets for each paragraph type. It returns 0 when all paragraphs are done or
        /// for a value not listed. It is used both for the headline check (+2) and before each
        /// paragraph.
        /// </summary>
        private int LinesForNextParagraph()
        {
            var lines = 0;
            if (m_ParagraphIndex < m_Paragraphs.Count)
            {
                switch (m_Paragraphs[m_ParagraphIndex])
                {
                    case PrintParagraphControlPoint.BasicParameters:
                        // Headline, basic parameters, a blank line and a headline for coming paragraphs
                        lines = 1 + 9 + 1 + 1;
                        break;
                    case PrintParagraphControlPoint.LogSetup:
                        lines = 14;
                        break;
                    case PrintParagraphControlPoint.DASFunction:
                        lines = 15;
                        break;
                    case PrintParagraphControlPoint.OutputSetup:
                        lines = 13;
                        break;
                    case PrintParagraphControlPoint.InputSetup:
                        lines = 18;
                        break;
                }
            }
            return lines;
        }

        /// <summary>
        /// Returns true when the page lacks room for the given lines, and also sets HasMorePages
        /// and m_NeedsNewPage, so callers only need to break.
        /// </summary>
        private bool CheckForNewPage(int numberOfLines)
        {
            var pageSat = false;
            if (!m_PrintCalculator.HasRoomForLines(numberOfLines, false))
            {
                pageSat = true;
                m_PrintWriter.HasMorePages = true;
                m_NeedsNewPage = true;
            }
            return pageSat;
        }

        /// <summary>
        /// Print paragraphs for one control point
        /// </summary>
        private void PrintControlPointParagraphs()
        {
            // Clearing m_NeedsNewPage keeps a flag from the previous page from being taken as a
            // stop on this one.
            m_FinishedParagraphs = false;
            m_NeedsNewPage = false;
            // Each paragraph is checked against its own budget before printing, and a break leaves
            // m_ParagraphIndex on it, so a paragraph is printed whole on the next page rather than
            // split.
            while (m_ParagraphIndex < m_Paragraphs.Count)
            {
                var paragraph = m_Paragraphs[m_ParagraphIndex];

                // Print the paragraph
                if (paragraph == PrintParagraphControlPoint.BasicParameters)
                {
                    if (CheckForNewPage(LinesForNextParagraph()))
                    {
                        break;
                    }
                    PrintBasicData();
                }
                if (paragraph == PrintParagraphControlPoint.LogSetup)
                {
                    if (CheckForNewPage(LinesForNextParagraph()))
                    {
                        break;
                    }
                    PrintLogSetup();
                }
                if (paragraph == PrintParagraphControlPoint.DASFunction)
                {
                    if (CheckForNewPage(LinesForNextParagraph()))
                    {
                        break;
                    }
                    PrintDasFunctions();
                }
                if (paragraph == PrintParagraphControlPoint.OutputSetup)
                {
                    if (CheckForNewPage(LinesForNextParagraph()))
                    {
                        break;
                    }
                    PrintOutputSetup();
                }
                if (paragraph == PrintParagraphControlPoint.InputSetup)
                {
                    if (CheckForNewPage(LinesForNextParagraph()))
                    {
                        break;
                    }
                    PrintInputSetup();
                }

                // Advanced only after the paragraph is printed; a break above skips this.
                m_ParagraphIndex++;
            }

            // We have dump everything
            if (m_ParagraphIndex == m_Paragraphs.Count)
            {
                // Reset so the next control point starts with the first paragraph.
                m_ParagraphIndex = 0;
                m_FinishedParagraphs = true;
            }
        }

        /// <summary>
        /// Splits the printable width evenly: with margins 50 and 800 and five columns each column
        /// is 150 wide, and with two requested columns the width is still divided by three. The int
        /// cast drops any fraction.
        /// </summary>
        private void ChangeColumnSetupForPrintPersonsWithAccess()
        {
            var columnStartX = m_PrintWriter.LeftMargin;
            var noOfColumns = Math.Max(COLUMN_INDEX_THREE, m_NumberOfColumnsToPrint);
            var columnWidth = (int)((m_PrintWriter.RightMargin - m_PrintWriter.LeftMargin) / noOfColumns);

            m_PrintWriter.PrintColumnList = new PrintColumnList(columnStartX, columnWidth);
        }

        /// <summary>
        /// The person heading takes field 0 and each selected column the next index; a null entry
        /// skips its heading but still uses an index, so with [A, null, C] the heading A lands at 1
        /// and C at 3, lining up with the data columns.
        /// </summary>
        private void ShowColumnsToPrintPersonsWithAccess()
        {
            var index = FIELD_INDEX_ZERO;
            m_PrintWriter.AddField("Person", index++, true);
            foreach (var selectedColumn in m_SelectedColumns)
            {
                // Changes done to avoid an empty line over the column name
                if (selectedColumn != null)
                {
                    m_PrintWriter.AddField(selectedColumn.Text, index, true);
                }
                index++;
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Looks the person up in m_AllPersons first and calls the server only on a miss; every
        /// result, loaded or not, is stored under its OID.
        /// </summary>
        private void LoadPersonFromOid(long oid, out FullPerson fullPerson)
        {
            if (!m_AllPersons.TryGetValue(oid, out fullPerson))
            {
                UniLockDBResult result = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(
                    oid,
                    out var person,
                    out var directAccessRights,
                    out var masterData,
                    out var keys,
                    out var validityPeriods,
                    out var groupAccessRights,
                    PersonUniqueField.none);

                fullPerson = new FullPerson();

                // On a failed load an empty FullPerson is cached, so that OID is not asked for
                // again and its row prints without the server's data.
                if (result.IsOk)
                {
                    fullPerson.Person               = person;
                    fullPerson.Stamdata             = masterData;
                    fullPerson.Keys                 = keys;
                    fullPerson.ValidityPeriods      = validityPeriods;
                    fullPerson.GroupAccessRight     = groupAccessRights;
                }

                m_AllPersons[oid] = fullPerson;
            }
        }

        /// <summary>
        /// All columns for one user
        /// </summary>
        private void PrintColumnsWithData(FullPerson fullPerson)
        {
            // Prints the name and then m_SelectedColumns entries 0 to 4 in columns 1 to 5, so the
            // list is expected to hold at least five entries, null ones included. Any exception
            // stops the row without being passed on.
            try
            {
                // Print person name
                m_PrintWriter.DrawText(fullPerson.Person.ObjectName, m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_ZERO), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_ZERO), false, m_PrintWriter.StringFormatNear);

                // Print master data or time table name
                PrintMasterDataOrTimetableData(fullPerson, m_SelectedColumns[COLUMN_INDEX_ZERO], m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_ONE), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_ONE));
                PrintMasterDataOrTimetableData(fullPerson, m_SelectedColumns[COLUMN_INDEX_ONE], m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_TWO), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_TWO));
                PrintMasterDataOrTimetableData(fullPerson, m_SelectedColumns[COLUMN_INDEX_TWO], m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_THREE), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_THREE));
                PrintMasterDataOrTimetableData(fullPerson, m_SelectedColumns[COLUMN_INDEX_THREE], m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_FOUR), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_FOUR));
                PrintMasterDataOrTimetableData(fullPerson, m_SelectedColumns[COLUMN_INDEX_FOUR], m_PrintWriter.PrintColumnList.GetColumnPosition(COLUMN_INDEX_FIVE), m_PrintWriter.PrintColumnList.GetColumnWidth(COLUMN_INDEX_FIVE));

                m_PrintWriter.NewLine();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Prints eleven labelled rows in two fields: the label in field 0 and ": value" in field
        /// 1.
        /// </summary>
        private void PrintBasicData()
        {
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Grundparametre");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("ID-nummer", FIELD_INDEX_ZERO, false);
            // The ID is printed in hexadecimal, e.g. 255 prints as FF.
            m_PrintWriter.AddField($": {m_ControlPoint.IDNummer:X}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Max antal nøgler i k-punkt", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_ControlPoint.AntalNoeglerReserveret}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Tid dør er oplåst", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_ControlPoint.DoerOplaasningsTid}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Sikkerhedsniveau tidstabel", FIELD_INDEX_ZERO, false);
            // A missing security timetable OID is passed on as 0.
            m_PrintWriter.AddField(": " + GetSecurityTimetableName(m_ControlPoint.SikkerhedsNiveauTidstabel_OID ?? 0), FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Default sikkerhedsniveau", FIELD_INDEX_ZERO, false);
            // The level is printed as two hexadecimal digits with a dot after the first, so 0x12
            // prints as 1.2 and 0x01 as 0.1.
            m_PrintWriter.AddField(": " + m_ControlPoint.DefaultSikkerhedsNiveau.ToString("X2").Insert(1, "."), FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Karmkontakt monteret", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField(":", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawCheckBox(FIELD_INDEX_ONE, m_ControlPoint.OvervaagningAktiv, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            // The inactive branch prints "-" in the same three rows, so the paragraph has the same
            // height either way.
            if (m_ControlPoint.OvervaagningAktiv)
            {
                m_PrintWriter.AddField("Tidstabel for overvågning", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField(": " + GetTimetableName(m_ControlPoint.OvervaagningsTidstabel_OID), FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før opmærksomhedssignal", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField($": {m_ControlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse}", FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før alarmsignal", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField($": {m_ControlPoint.OvervaagningsAlarmsignalForsinkelse}", FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();
            }
            else
            {
                m_PrintWriter.AddField("Tidstabel for overvågning", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField(": -", FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før opmærksomhedssignal", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField(": -", FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Tid før alarmsignal", FIELD_INDEX_ZERO, false);
                m_PrintWriter.AddField(": -", FIELD_INDEX_ONE, false);
                m_PrintWriter.NewLine();
            }

            m_PrintWriter.AddField("PIN-koder kan anvendes", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField(":", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawCheckBox(FIELD_INDEX_ONE, m_ControlPoint.PINUnderstoettet, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Fælles PIN-kode", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_ControlPoint.FaellesPIN}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Prints a header row and then one row per text from GetLogSetupTexts, with a label, a
        /// logged checkbox and a timetable name.
        /// </summary>
        private void PrintLogSetup()
        {
            ChangeColumnSetupForPrintLogSettings();

            var texts = GetLogSetupTexts();
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af log");
            m_PrintWriter.NewLine();
            m_PrintWriter.AddField("Logges", COLUMN_INDEX_ONE, true);
            m_PrintWriter.AddField("Tidstabel", COLUMN_INDEX_TWO, true);
            m_PrintWriter.NewLine();

            for (var i = 0; i < texts.Length; i++)
            {
                // The checkbox shows BitMask.IsBitSet for bit i of LogHaendelser, so row order
                // follows bit order.
                var isBitSet = BitMask.IsBitSet(m_LogSetup.LogHaendelser, i);
                m_PrintWriter.AddField(texts[i], COLUMN_INDEX_ZERO, false);
                m_PrintWriter.DrawCheckBox(COLUMN_INDEX_ONE, isBitSet);

                // Rows with no timetable under key i (cast to ushort) show the always text.
                var timetableName = UnilockResources.DEFAULT_TEXT_ALWAYS;
                if (m_LogSetupTimetables.TryGetValue((ushort)i, out var timetableOid))
                {
                    timetableName = GetTimetableName(timetableOid);
                }
                m_PrintWriter.AddField(timetableName, COLUMN_INDEX_TWO, false);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Shows the DAS type as three radio buttons. For group DAS, several values come from the
        /// loaded DAS group, while alarm outputs, delays and the time-shift option are always read
        /// from m_AlarmSetup.
        /// </summary>
        private void PrintDasFunctions()
        {
            var groupFunction = false;
            ChangeColumnSetupForPrintDasFunctions();

            // The DAS group names are fetched only to print the chosen group's name below.
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out var dasOids,
                UniLockObjectType.DASGroup);

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("DAS-funktion");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Ikke aktiv", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField(":", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawRadioButton(FIELD_INDEX_ONE, m_AlarmSetup.DASType == DASType.nul, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Lokal-DAS", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField(":", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawRadioButton(FIELD_INDEX_ONE, m_AlarmSetup.DASType == DASType.one, m_PrintWriter.LineHeight / 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Gruppe-DAS", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField(":", FIELD_INDEX_ONE, false);
            // This empty object is read only when groupFunction is true, by which point the load
            // below has replaced it.
            var dasGroup = new dbAlarmSetup();
            if (m_AlarmSetup.DASType == DASType.two)
            {
                groupFunction = true;
                m_PrintWriter.DrawRadioButton(FIELD_INDEX_ONE, true, m_PrintWriter.LineHeight / 2);
                if (m_AlarmSetup.DASGruppe_OID != 0)
                {
                    // The group name is shown only for a non-zero OID, but the group's settings
                    // are loaded either way.
                    m_PrintWriter.AddField(dasOids.Elements[m_AlarmSetup.DASGruppe_OID], FIELD_INDEX_TWO, false, 0, false);
                }

                ULServiceClient.UniqueInstance.Data.LoadForEdit_DASGruppe(m_AlarmSetup.DASGruppe_OID,
                    out _, out dasGroup, out _, out _, out _);
            }
            else
            {
                m_PrintWriter.DrawRadioButton(FIELD_INDEX_ONE, false, m_PrintWriter.LineHeight / 2);
            }
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Arbejdstid tidstabel", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                m_PrintWriter.AddField(": " + GetTimetableName(dasGroup.ArbejdsTidstabel_OID), FIELD_INDEX_ONE, false, 0, false);
            }
            else
            {
                m_PrintWriter.AddField(": " + GetTimetableName(m_AlarmSetup.ArbejdsTidstabel_OID), FIELD_INDEX_ONE, false, 0, false);
            }
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Frakobling ved arbejdstid start", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                m_PrintWriter.DrawCheckBox(FIELD_INDEX_ONE, dasGroup.FrakobleVedArbejdstidStart, m_PrintWriter.LineHeight / 2);
            }
            else
            {
                m_PrintWriter.DrawCheckBox(FIELD_INDEX_ONE, !groupFunction && m_AlarmSetup.FrakobleVedArbejdstidStart, m_PrintWriter.LineHeight / 2);
            }
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Købetid", FIELD_INDEX_ZERO, false);
            // Koebetid is in seconds: 5400 gives 01:30. Only the hours and minutes parts are
            // shown, so 90000 seconds prints as 01:00.
            var ts = TimeSpan.FromSeconds(groupFunction ? dasGroup.Koebetid : m_AlarmSetup.Koebetid);
            var time = $"{ts.Hours:00}:{ts.Minutes:00}  tt:mm";
            m_PrintWriter.AddField(": " + time, FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Bagstopper tidstabel", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                m_PrintWriter.AddField(": " + GetEndStopTimetableName(dasGroup.BagstopperTidstabel_OID), FIELD_INDEX_ONE, false);
            }
            else
            {
                m_PrintWriter.AddField(": " + GetEndStopTimetableName(m_AlarmSetup.BagstopperTidstabel_OID), FIELD_INDEX_ONE, false);
            }
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Alarm-styrings udgang", FIELD_INDEX_ZERO, false);
            // This row reads m_AlarmSetup in both modes.
            m_PrintWriter.AddField($": {m_AlarmSetup.AlarmUdgang}", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawCheckBox(FIELD_INDEX_TWO, m_AlarmSetup.AlarmUdgangAktiv, 0);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("*-tal for manuel tilkobling", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                m_PrintWriter.AddField($": {dasGroup.StjernetalManuelTilkobling}", FIELD_INDEX_ONE, false);
            }
            else
            {
                m_PrintWriter.AddField($": {m_AlarmSetup.StjernetalManuelTilkobling}", FIELD_INDEX_ONE, false);
            }
            m_PrintWriter.DrawCheckBox(FIELD_INDEX_TWO, m_AlarmSetup.TidsforskudtTilkoblingTilladt, 0);
            m_PrintWriter.AddField("Tidsforskudt tilkobling tilladt", FIELD_INDEX_THREE, false, 0, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Forsinket alarmtilkobling", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_AlarmSetup.ForsinketTilkobling}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Forsinket oplåsning", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_AlarmSetup.ForsinketOplaasningstid}", FIELD_INDEX_ONE, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm udgang", FIELD_INDEX_ZERO, false);
            m_PrintWriter.AddField($": {m_AlarmSetup.PreAlarmUdgang}", FIELD_INDEX_ONE, false);
            m_PrintWriter.DrawCheckBox(FIELD_INDEX_TWO, m_AlarmSetup.PreAlarmUdgangAktiv, 0);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm tid", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                m_PrintWriter.AddField($": {dasGroup.PreAlarmTid} min.", FIELD_INDEX_ONE, false);
                m_PrintWriter.DrawCheckBox(FIELD_INDEX_TWO, dasGroup.PrealarmManuelTilkobling, 0);
            }
            else
            {
                m_PrintWriter.AddField($": {m_AlarmSetup.PreAlarmTid} min.", FIELD_INDEX_ONE, false);
                m_PrintWriter.DrawCheckBox(FIELD_INDEX_TWO, m_AlarmSetup.PrealarmManuelTilkobling, 0);
            }
            m_PrintWriter.AddField("Pre-alarm ved manuel tilkobling", FIELD_INDEX_THREE, false, 0, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Pre-alarm signal", FIELD_INDEX_ZERO, false);
            if (groupFunction)
            {
                // On and off times are scaled by 0.1, so a stored 15 prints as 1.5 sek.
                m_PrintWriter.AddField($": On: {dasGroup.PrealarmOntid * 0.1f} sek.", FIELD_INDEX_ONE, false, 0, false);
                m_PrintWriter.AddField($"Off: {dasGroup.PrealarmOfftid * 0.1f} sek.", FIELD_INDEX_TWO, false, 0, false);
            }
            else
            {
                m_PrintWriter.AddField($": On: {m_AlarmSetup.PrealarmOntid * 0.1f} sek.", FIELD_INDEX_ONE, false, 0, false);
                m_PrintWriter.AddField($"Off: {m_AlarmSetup.PrealarmOfftid * 0.1f} sek.", FIELD_INDEX_TWO, false, 0, false);
            }
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// One row per OutputSetup entry, with the label, description, control mode text and
        /// timetable name.
        /// </summary>
        private void PrintOutputSetup()
        {
            ChangeColumnSetupForPrintOutputSetup();

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af udgange");
            m_PrintWriter.NewLine();
            m_PrintWriter.AddField("Udgang", COLUMN_INDEX_ZERO, true);
            m_PrintWriter.AddField("Beskrivelse", COLUMN_INDEX_ONE, true);
            m_PrintWriter.AddField("Styring", COLUMN_INDEX_TWO, true);
            m_PrintWriter.AddField("Tidstabel", COLUMN_INDEX_THREE, true);
            m_PrintWriter.NewLine();

            for (var i = 0; i < m_ControlPoint.OutputSetup.Count; i++)
            {
                // The first eight entries are labelled Out 1 to Out 8; later ones keep the same
                // count, so entry index 8 prints as LED 9.
                if (i < 8)
                {
                    m_PrintWriter.AddField($"Out {i + 1}", FIELD_INDEX_ZERO, false);
                }
                else
                {
                    m_PrintWriter.AddField($"LED {i + 1}", FIELD_INDEX_ZERO, false);
                }
                m_PrintWriter.AddField(m_ControlPoint.OutputSetup[i].BeskrivelseLav, COLUMN_INDEX_ONE, false);
                m_PrintWriter.AddField(ConvertControlText(m_ControlPoint.OutputSetup[i].UdgangsStyring), COLUMN_INDEX_TWO, false);
                m_PrintWriter.AddField(GetTimetableName(m_ControlPoint.OutputSetup[i].TidsstyringsTidstabel_OID), COLUMN_INDEX_THREE, false);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Each input takes two rows. The high change row carries the input number and the
        /// timetable; the low change row has only its description and logged checkbox.
        /// </summary>
        private void PrintInputSetup()
        {
            ChangeColumnSetupForPrintInputSetup();

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLineWithCenterText("Konfigurering af indgange");
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Indgang", COLUMN_INDEX_ZERO, true);
            m_PrintWriter.AddField("Ændring", COLUMN_INDEX_ONE, true);
            m_PrintWriter.AddField("Beskrivelse", COLUMN_INDEX_TWO, true);
            m_PrintWriter.AddField("Logges", COLUMN_INDEX_THREE, true);
            m_PrintWriter.AddField("Tidstabel", COLUMN_INDEX_FOUR, true);
            m_PrintWriter.NewLine();

            for (var i = 0; i < m_ControlPoint.InputSetup.Count; i++)
            {
                m_PrintWriter.AddField((i + 1).ToString(), COLUMN_INDEX_ZERO, false);
                m_PrintWriter.AddField("Skift til høj", COLUMN_INDEX_ONE, false);
                m_PrintWriter.AddField(m_ControlPoint.InputSetup[i].GaarHoejBeskrivelse, COLUMN_INDEX_TWO, false);
                m_PrintWriter.DrawCheckBox(COLUMN_INDEX_THREE, m_ControlPoint.InputSetup[i].LoggesNaarGaarHoej);
                m_PrintWriter.AddField(GetTimetableName(m_ControlPoint.InputSetup[i].LogTidstabel_OID), COLUMN_INDEX_FOUR, false);
                m_PrintWriter.NewLine();

                m_PrintWriter.AddField("Skift til lav", COLUMN_INDEX_ONE, false);
                m_PrintWriter.AddField(m_ControlPoint.InputSetup[i].GaarLavBeskrivelse, COLUMN_INDEX_TWO, false);
                m_PrintWriter.DrawCheckBox(COLUMN_INDEX_THREE, m_ControlPoint.InputSetup[i].LoggesNaarGaarLav);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// columnIndex and columnWidth are an x position and a width, not a column number. A
        /// non-null entry other than the timetable choice prints the master-data field it maps to.
        /// Otherwise, including for a null entry, the person's access timetable name is printed.
        /// </summary>
        private void PrintMasterDataOrTimetableData(FullPerson fullPerson, ComboBoxItemOid selectedColumn, float columnIndex, float columnWidth)
        {
            try
            {
                // Timetable or master data
                if (selectedColumn != null && selectedColumn.Data != (long)DetailAccessRightColumns.TimetableName)
                {
                    m_PrintWriter.DrawText(
                        fullPerson.Stamdata.TryGetText(MasterDataFieldNumberUtils.Get(selectedColumn.Data)),
                        columnIndex,
                        columnWidth,
                        false, m_PrintWriter.StringFormatNear);
                }
                else
                {
                    // SingleOrDefault throws when the person appears twice in the access list; the
                    // catch below then leaves the cell empty.
                    var personInfo = m_PersonAccessInfo.SingleOrDefault(n => n.Person_OID == fullPerson.Person.OID);
                    if (personInfo != null)
                    {
                        m_PrintWriter.DrawText(GetTimetableName(personInfo.Timetable_OID), columnIndex, columnWidth, false, m_PrintWriter.StringFormatNear);
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// OIDs 0 and 2 both print the fixed never text; any other OID is looked up directly in
        /// m_Timetables.Elements.
        /// </summary>
        private string GetEndStopTimetableName(long oid)
        {
            // Tidstabel skal overføres ved kommunikation som varigheder så Always og Never skal være faste
            if (oid == 0L || oid == 2L)
            {
                return UnilockResources.DEFAULT_TEXT_NEVER;
            }
            return m_Timetables.Elements[oid];
        }

        
        /// <summary>
        /// Each layout replaces the writer's column list, starting at the left margin, with widths
        /// given as counts passed to InsertSpaces; the fields added after it are placed by these
        /// columns.
        /// </summary>
        private void ChangeColumnSetupForPrintLogSettings()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                { m_PrintWriter.InsertSpaces(40), "" },
                { m_PrintWriter.InsertSpaces(15), "" },
                { m_PrintWriter.InsertSpaces(20), "" },
                { m_PrintWriter.InsertSpaces(15), "" },
                { m_PrintWriter.InsertSpaces(15), "" },
                { m_PrintWriter.InsertSpaces(30), "" }
            };
        }

        private void ChangeColumnSetupForPrintDasFunctions()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                { m_PrintWriter.InsertSpaces(30), "" },
                { m_PrintWriter.InsertSpaces(15), "" },
                { m_PrintWriter.InsertSpaces(3), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(30), "" }
            };
        }

        private void ChangeColumnSetupForPrintOutputSetup()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                // Counting the column widths manually by adjusting to the old table layout
                { m_PrintWriter.InsertSpaces(10), "" },
                { m_PrintWriter.InsertSpaces(30), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(25), "" },
                { m_PrintWriter.InsertSpaces(30), "" }
            };
        }

        private void ChangeColumnSetupForPrintInputSetup()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                { m_PrintWriter.InsertSpaces(10), "" },
                { m_PrintWriter.InsertSpaces(15), "" },
                { m_PrintWriter.InsertSpaces(30), "" },
                { m_PrintWriter.InsertSpaces(10), "" },
                { m_PrintWriter.InsertSpaces(10), "" },
                { m_PrintWriter.InsertSpaces(30), "" },
                { m_PrintWriter.InsertSpaces(30), "" }
            };
        }
    }
}
