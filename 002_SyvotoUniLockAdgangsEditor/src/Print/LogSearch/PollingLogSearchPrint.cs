/*
 * Lays out a landscape printout of a poller log search, possibly over several pages: a criteria
 * block listing the saved search parameters, then a table of log rows. The caller sets a column
 * layout before each part: SetupCriteriaColumns before DrawCriteria, and SetupResultColumns before
 * DrawResult. Both drawing methods address fields by index into the writer's current
 * PrintColumnList. LogPointer and LogCounter carry state between calls. When the calculator
 * reports no room, DrawResult sets HasMorePages and returns, and the next call resumes at
 * LogPointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    public class PollingLogSearchPrint : ILogSearchPrint
    {
        private readonly IPrintWriterFormatted m_PrintWriter;
        private readonly IPrintCalculator m_PrintCalculator;
        private readonly ULLogInfo m_LogInfo;
        private readonly List<IPrintableLog> m_Logs;
        /// <summary>
        /// Number of logs removed before printing. When it is above zero, DrawResultLogCount adds a
        /// singular or plural notice under the count.
        /// </summary>
        private readonly int m_LogsDeleted;
        private readonly PrintGridColumnsInfo m_ColumnHeaders;

        public PollingLogSearchPrint(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, ref ULLogInfo logInfo, List<IPrintableLog> logs, int logsDeleted, PrintGridColumnsInfo columnHeaders)
        {
            LogPointer = 0;
            m_PrintWriter = printWriter;
            m_PrintCalculator = printCalculator;
            m_LogInfo = logInfo;
            m_Logs = logs;
            m_LogsDeleted = logsDeleted;
            m_ColumnHeaders = columnHeaders;

            // Landscape is set here, before any Setup method reads LeftMargin and RightMargin.
            m_PrintWriter.PrintAsLandscape();
        }

        /// <summary>
        /// Rows printed so far. DrawResult never resets it, so the rule drawn after every fifth row
        /// keeps counting across pages.
        /// </summary>
        public int LogCounter { get; set; }

        /// <summary>
        /// Index of the next entry in m_Logs to print. It lets DrawResult pick up where the
        /// previous page stopped.
        /// </summary>
        public int LogPointer { get; set; }

        public string DefaultPrintFileName => "Logsearch-Polling-Printout";

        public void SetupCriteriaColumns()
        {
            // Six criteria columns with widths taken from space counts: caption, colon, checkbox,
            // date, checkbox, time. DrawCriteriaSearchTime and DrawCriteriaDailyPeriod write to
            // indices 0 to 5 of this list.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {
                    m_PrintWriter.InsertSpaces(12), ""
                },
                {
                    m_PrintWriter.InsertSpaces(1), ""
                },
                {
                    m_PrintWriter.InsertSpaces(2), ""
                },
                {
                    m_PrintWriter.InsertSpaces(11), ""
                },
                {
                    m_PrintWriter.InsertSpaces(2), ""
                },
                {
                    m_PrintWriter.InsertSpaces(11), ""
                }
            };
        }

        public void SetupResultColumns()
        {
            // Only columns with a non-empty header text count toward the total that sets the
            // scale.
            int columnWidthSum = m_ColumnHeaders.Columns
                                                .Where(columnInfo => columnInfo.HeaderText.Length > 0)
                                                .Sum(columnInfo => columnInfo.Width);

            float columnWidthPaper = m_PrintWriter.RightMargin - m_PrintWriter.LeftMargin;

            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin);

            // Each grid width is scaled to the printable width. For example, all-headed widths
            // 100, 200 and 100 sum to 400, and with 800 units between the margins the printed
            // columns become 200, 400 and 200.
            foreach (DataGridViewColumn columnInfo in m_ColumnHeaders.Columns)
                m_PrintWriter.PrintColumnList.Add(columnWidthPaper * columnInfo.Width / columnWidthSum, columnInfo.HeaderText);
        }

        /// <summary>
        /// Expects the criteria column list, because DrawCriteriaLogTypes measures from column 2
        /// and the other helpers write to columns 0 to 5.
        /// </summary>
        public void DrawCriteria()
        {
            m_PrintWriter.DrawCenterText("Søgekriterier", true);
            m_PrintWriter.NewLine();

            DrawCriteriaSearchTime("Fra tidspunkt",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldTimeFrom));

            DrawCriteriaSearchTime("Til tidspunkt",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldTimeTo));

            DrawCriteriaDailyPeriod("Daglig periode",
                                    LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldPollerLogPerioidStart),
                                    LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldPollerLogPerioidEnd));

            DrawCriteriaObjectName("K-punkt",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldPollerLogKpunktName));

            DrawCriteriaObjectName("Person",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldPollerLogPersonName));

            DrawCriteriaLogTypes("Logtyper",
                                 LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldPollerLogLogTypes));

            m_PrintWriter.NewLine();

            DrawResultLogCount("Viste logninger", m_Logs.Count);
        }

        public void DrawResult()
        {
            // Headers are redrawn on every call, so each continuation page starts with its own
            // header row.
            DrawResultColumnHeaders();

            // With no logs, a single notice replaces the table and the loop below does not run.
            if (m_Logs.Count < 1)
                m_PrintWriter.AddField(AdgangsEditorResources.LogControlInfo_NoLogWithSearch, 0, false, 0f, false);

            while (LogPointer < m_Logs.Count)
            {
                // Checked before each row. On a full page the method returns with LogPointer
                // unchanged, so that row becomes the first one on the next page.
                if (m_PrintCalculator.LineSpaceAvailable(false) == false)
                {
                    if (m_PrintWriter.HasMorePages == false)
                        m_PrintWriter.HasMorePages = true;
                    return;
                }

                // Fields go to result columns 0 through 7, so the result column list needs at
                // least eight entries. The three time columns pass the row's DateTime to
                // AddDateTimeField along with its text.
                if (m_Logs[LogPointer] is PrintablePollerLog log)
                {
                    m_PrintWriter.AddDateTimeField(log.GetColumn(LogColumn.PolledTimeText), log.PCDateTime);
                    m_PrintWriter.AddDateTimeField(log.GetColumn(LogColumn.AccessTimeText), log.KPunktDateTime, 1);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.GateNameText), 2);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.EventText), 3);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.PersonEntityText), 4);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.CredentialText), 5);
                    m_PrintWriter.AddDateTimeField(log.GetColumn(LogColumn.DisarmTimeText), log.DisarmTime, 6);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.OriginText), 7);
                    m_PrintWriter.NewLine();

                    LogPointer++;
                    LogCounter++;
                    // Draws a rule after rows 5, 10, 15 and so on.
                    if (LogCounter % 5 == 0)
                    {
                        m_PrintWriter.DrawLine();
                    }
                }
            }
        }

        /// <summary>
        /// Fills one criteria row. The first checkbox shows Active and the second shows a non-zero
        /// Long1. Both the date and the time text come from Datetime1, with underscore placeholders
        /// when it is absent.
        /// </summary>
        private void DrawCriteriaSearchTime(string caption, LogSearchSetupParameter param)
        {
            var date = param != null && param.Active;
            string dato = param != null && param.Datetime1.HasValue
                              ? param.Datetime1.Value.ToString("yyyy-MM-dd")
                              : "____-__-__";
            // Convert.ToBoolean gives true for any non-zero stored value. A missing value or a
            // null param leaves the box empty.
            bool time = param != null && param.Long1.HasValue
                            ? Convert.ToBoolean(param.Long1)
                            : false;
            string tid = param != null && param.Datetime1.HasValue
                             ? param.Datetime1.Value.ToString("HH:mm")
                             : "__:__";

            m_PrintWriter.AddField(caption);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawCheckBox(2, date);
            m_PrintWriter.AddField(dato, 3);
            m_PrintWriter.DrawCheckBox(4, time);
            m_PrintWriter.AddField(tid, 5);
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// param1 fills columns 2 and 3 and param2 fills columns 4 and 5. Each takes its checkbox
        /// from Active and an HH:mm time from Datetime1.
        /// </summary>
        private void DrawCriteriaDailyPeriod(string caption, LogSearchSetupParameter param1, LogSearchSetupParameter param2)
        {
            bool timeStart = param1 != null && param1.Active;
            string tidStart = param1 != null && param1.Datetime1.HasValue
                                  ? param1.Datetime1.Value.ToString("HH:mm")
                                  : "__:__";
            bool timeEnd = param2 != null && param2.Active;
            string tidEnd = param2 != null && param2.Datetime1.HasValue
                                ? param2.Datetime1.Value.ToString("HH:mm")
                                : "__:__";

            m_PrintWriter.AddField(caption);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawCheckBox(2, timeStart);
            m_PrintWriter.AddField(tidStart, 3);
            m_PrintWriter.DrawCheckBox(4, timeEnd);
            m_PrintWriter.AddField(tidEnd, 5);
            m_PrintWriter.NewLine();
        }

        private void DrawCriteriaObjectName(string caption, LogSearchSetupParameter param)
        {
            // A null parameter and an empty String1 both print the shared "all" text, so an
            // unfiltered search still shows a value.
            string objectName = param == null || string.IsNullOrEmpty(param.String1)
                                    ? Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.DEFAULT_TEXT_ALL
                                    : param.String1;

            m_PrintWriter.AddField(caption, 0, false, 0f, false);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(objectName, 2, false, 0f, false);
            m_PrintWriter.NewLine();
        }

        private void DrawCriteriaLogTypes(string caption, LogSearchSetupParameter param)
        {
            // Labels are read by the same index i as the enum values, so this list must follow the
            // enum's order.
            List<KeyValuePair<LogUtils.PollerLogTypeSearchNames, string>> logLabels = LogUtils.GetLogNrDescriptionList();
            int[] logValues = (int[])Enum.GetValues(typeof(LogUtils.PollerLogTypeSearchNames));
            long selectedLogValues = param != null && param.Long1.HasValue
                                         ? param.Long1.Value
                                         : 0;
            int column = 2;
            bool logTypesSelected = true;
            // Five equal slots share the width from column 2's left edge to the right margin. With
            // column 2 at 300 and the margin at 1300, each slot is 200 wide.
            float columnWidth = (m_PrintWriter.RightMargin - m_PrintWriter.PrintColumnList[2].Position) / 5;
            // The criteria list is swapped for one that keeps the caption and colon columns and
            // adds the five slots. It is restored at the end so later criteria rows use the
            // original layout.
            PrintColumnList savedColumns = m_PrintWriter.PrintColumnList;
            PrintColumnList newColumns = new PrintColumnList(m_PrintWriter.LeftMargin);
            newColumns.Add(m_PrintWriter.PrintColumnList[0]);
            newColumns.Add(m_PrintWriter.PrintColumnList[1]);
            for (int j = 0; j < 5; j++)
                newColumns.Add(columnWidth, "");
            m_PrintWriter.PrintColumnList = newColumns;

            m_PrintWriter.AddField(caption);
            m_PrintWriter.AddField(":", 1);

            for (int i = 0; i < logValues.Length; i++)
            {
                int logValue = logValues[i];
                // A label is printed only for an enum value found set in the stored bitmask, and
                // it takes the next free slot.
                if (BitMask.IsBitSet(selectedLogValues, logValue))
                {
                    m_PrintWriter.AddField(logLabels[i].Value, column++);
                    logTypesSelected = false;
                }

                // After slot 6 the row wraps. With seven selected types, five labels fill the
                // first line and two go on the next, starting again at column 2.
                if (column > 6)
                {
                    column = 2;
                    m_PrintWriter.NewLine();
                }
            }

            // The flag is still true only when no bit matched. In that case the "all" text stands
            // in for the list.
            if (logTypesSelected)
                m_PrintWriter.AddField(Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.DEFAULT_TEXT_ALL, 2, false, 0f, false);
            m_PrintWriter.NewLine();

            m_PrintWriter.PrintColumnList = savedColumns;
        }

        /// <summary>
        /// Prints the shown count, then a notice if the operator removed logs before printing
        /// (singular for exactly one), then a rule that closes the criteria block.
        /// </summary>
        private void DrawResultLogCount(string caption, int count)
        {
            m_PrintWriter.AddField($"{caption}: {count}", 0, false, 0f, false);
            m_PrintWriter.NewLine();
            if (m_LogsDeleted > 0)
            {
                string message = m_LogsDeleted == 1 ? $"{m_LogsDeleted} logning blev fjernet fra loggen af operatøren, inden udskriften blev foretaget" : $"{m_LogsDeleted} logninger blev fjernet fra loggen af operatøren, inden udskriften blev foretaget";
                m_PrintWriter.AddField(message, 0, false, 0f, false);
                m_PrintWriter.NewLine(true);
            }

            m_PrintWriter.DrawLine();
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Writes each header text of the current column list in bold at its own index, then rules
        /// off the row. The header texts come from SetupResultColumns.
        /// </summary>
        private void DrawResultColumnHeaders()
        {
            for (int i = 0; i < m_PrintWriter.PrintColumnList.Count; i++)
                m_PrintWriter.AddField(m_PrintWriter.PrintColumnList[i].HeaderText, i, bold: true);
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLine();
        }
    }
}
