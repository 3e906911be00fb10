/*
 * Prints the rarely used keys search in landscape: a short criteria block, then results in two
 * lists side by side on each page. The left list uses result columns 0 to 2 and the right list
 * uses columns 4 to 6. When the left list runs out of room, DrawResult moves LinePos back to where
 * the results began and continues in the right list. SetupCriteriaColumns and SetupResultColumns
 * each set the layout that the following draw method addresses by index. LogPointer carries
 * progress from page to page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    internal class RarelyUsedKeysSearchPrint : ILogSearchPrint
    {
        /// <summary>
        /// DrawResult fills the second list only after the first runs out of vertical space.
        /// </summary>
        private const int ListsPerPage = 2;
        private const int ListsColumnIndexBase = 0;
        /// <summary>
        /// Column offset between the lists, so the right list starts at index 4. No row field is
        /// written to column 3.
        /// </summary>
        private const int ListsColumnCount = 4;
        private readonly IPrintWriterFormatted m_PrintWriter;
        private readonly IPrintCalculator m_PrintCalculator;
        private readonly ULLogInfo m_LogInfo;
        private readonly List<IPrintableLog> m_Logs;
        private readonly PrintGridColumnsInfo m_ColumnHeaders;
        private readonly int m_LogsDeleted;

        public RarelyUsedKeysSearchPrint(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, ref ULLogInfo logInfo, List<IPrintableLog> logs, int logsDeleted, PrintGridColumnsInfo columnHeaders)
        {
            m_PrintWriter = printWriter;
            m_PrintCalculator = printCalculator;
            LogPointer = 0;
            m_LogInfo = logInfo;
            m_Logs = logs;
            m_LogsDeleted = logsDeleted;
            m_ColumnHeaders = columnHeaders;
            m_PrintWriter.PrintAsLandscape();
        }

        public int LogCounter { get; set; }

        public int LogPointer { get; set; }

        public string DefaultPrintFileName => "Logsearch-RarelyUsedKeys-Printout";

        public void SetupCriteriaColumns()
        {
            // Four criteria columns: caption, colon, checkbox and value, matching the indices the
            // criteria helpers write to.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {
                    m_PrintWriter.InsertSpaces(23), ""
                },
                {
                    m_PrintWriter.InsertSpaces(1), ""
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
            StringFormat formatCenter = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            StringFormat formatRight = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            // Seven result columns in two mirrored groups, 0 to 2 and 4 to 6, with column 3
            // between them. Because the widths repeat, header widths measured from columns 0 to 2
            // also fit the right list.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {
                    m_PrintWriter.InsertSpaces(39), formatCenter, ""
                },
                {
                    m_PrintWriter.InsertSpaces(16), formatRight, ""
                },
                {
                    m_PrintWriter.InsertSpaces(2), m_PrintWriter.InsertSpaces(19), formatCenter, ""
                },
                {
                    m_PrintWriter.InsertSpaces(19), formatCenter, ""
                },
                {
                    m_PrintWriter.InsertSpaces(39), formatCenter, ""
                },
                {
                    m_PrintWriter.InsertSpaces(16), formatRight, ""
                },
                {
                    m_PrintWriter.InsertSpaces(2), m_PrintWriter.InsertSpaces(19), formatCenter, ""
                }
            };
        }

        public void DrawCriteria()
        {
            m_PrintWriter.DrawCenterText("Søgekriterier", true);
            m_PrintWriter.NewLine();

            DrawCriteriaNumberOfUses("Max antal gange nøgle brugt",
                                     LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldLastUsedKeysKeyUse));

            DrawCriteriaSearchTime("Fra dato",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldLastUsedKeysDateFrom));

            DrawCriteriaSearchTime("Til dato",
                                   LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.SearchFieldLastUsedKeysDateTo));

            m_PrintWriter.NewLine();
            DrawResultLogCount("Viste logninger", m_Logs.Count);
        }

        public void DrawResult()
        {
            // These are locals, so every call starts again in the left list at the line where this
            // page's results begin.
            int lists = 0;
            int columnIndex = 0;
            float linePos = m_PrintWriter.LinePos;
            float columnWidth = 0;

            if (m_Logs.Count < 1)
                m_PrintWriter.AddField(AdgangsEditorResources.LogControlInfo_NoLogWithSearch, 0, false, 0f, false);

            while (LogPointer < m_Logs.Count)
            {
                // LogCounter is zero at the first row and again after the switch to the right
                // list. The returned width sizes the rule lines for that list.
                if (LogCounter == 0)
                {
                    columnWidth = DrawResultColumnHeaders(m_ColumnHeaders, columnIndex);
                }

                if (m_PrintCalculator.LineSpaceAvailable(false) == false)
                {
                    // If the left list is full, move right by shifting the column base by four.
                    // LinePos goes back to the saved top, and LogCounter is zeroed so headers are
                    // drawn again. For example, if the left list holds 40 rows, the right list
                    // starts with row 41.
                    if (lists < (ListsPerPage - 1))
                    {
                        lists++;
                        columnIndex += ListsColumnCount;
                        m_PrintWriter.LinePos = linePos;
                        LogCounter = 0;
                    }
                    else
                    {
                        // Both lists are full, so the page ends. LogPointer keeps the next row for
                        // the following call.
                        if (m_PrintWriter.HasMorePages == false)
                            m_PrintWriter.HasMorePages = true;
                        return;
                    }
                }
                else
                {
                    // Each row writes area, user and usage count into the three columns of the
                    // current list.
                    if (m_Logs[LogPointer] is PrintabelRarelyUsedKeysLog log)
                    {
                        m_PrintWriter.AddField(log.GetColumn(LogColumn.RarelyUsedAreaNameText), columnIndex);
                        m_PrintWriter.AddField(log.GetColumn(LogColumn.RarelyUsedUserNameText), columnIndex + 1);
                        m_PrintWriter.AddField(log.GetColumn(LogColumn.RarelyUsedNumOfTimesKeyHasBeenUsedText), columnIndex + 2);
                        m_PrintWriter.NewLine();

                        LogPointer++;
                        LogCounter++;
                        // Every fifth row in a list gets a rule that starts at that list's first
                        // column and spans only its width.
                        if (LogCounter % 5 == 0)
                        {
                            m_PrintWriter.DrawLine(m_PrintWriter.PrintColumnList[columnIndex].Position, columnWidth);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the stored maximum usage count from Long1, or an underscore when the parameter or
        /// its value is missing.
        /// </summary>
        private void DrawCriteriaNumberOfUses(string caption, LogSearchSetupParameter param)
        {
            string numberOfUses = param != null && param.Long1.HasValue
                                      ? param.Long1.ToString()
                                      : "_";

            m_PrintWriter.AddField(caption);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(numberOfUses, 2, false, 0f, false);
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Date-only criteria row: a checkbox from Active and a yyyy-MM-dd date from Datetime1 or a
        /// placeholder. There is no time part, matching the four criteria columns.
        /// </summary>
        private void DrawCriteriaSearchTime(string caption, LogSearchSetupParameter param)
        {
            bool date = param != null && param.Active;
            string dato = param != null && param.Datetime1.HasValue
                              ? param.Datetime1.Value.ToString("yyyy-MM-dd")
                              : "____-__-__";

            m_PrintWriter.AddField(caption);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.DrawCheckBox(2, date);
            m_PrintWriter.AddField(dato, 3);
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Prints the shown count, an optional singular or plural notice about logs removed by the
        /// operator, then a closing rule.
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
        /// Writes the grid headers in bold starting at baseColumnIndex. It sums the widths of
        /// columns 0 onward for the same count, which also fits the right list because the groups
        /// share widths. DrawResult uses the returned total to draw rules across exactly one list.
        /// </summary>
        private float DrawResultColumnHeaders(PrintGridColumnsInfo columnHeaders, int baseColumnIndex)
        {
            float columnWidth = 0;
            for (int i = 0; i < columnHeaders.Columns.Count; i++)
            {
                DataGridViewColumn column = columnHeaders.Columns[i];
                m_PrintWriter.AddField(column.HeaderText, baseColumnIndex + i, true);
                columnWidth += m_PrintWriter.PrintColumnList.GetColumnWidth(i);
            }

            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLine(m_PrintWriter.PrintColumnList[baseColumnIndex].Position, columnWidth);

            return columnWidth;
        }
    }
}
