/*
 * Prints the result of an unused-keys log search as a landscape report. A criteria block shows two
 * checkbox flags, the number of logs shown and any removed-log notice, and is followed by key OID
 * and serial number rows. Each draw method writes by column index into the writer's current
 * PrintColumnList, so the matching Setup method must run first. DrawResult lays rows out in up to
 * three side-by-side lists per page. It keeps its position in LogPointer and LogCounter, so
 * repeated calls continue where the previous page stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;
using System.Drawing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    public class UnusedKeysSearchPrint : ILogSearchPrint
    {
        /// <summary>
        /// Number of side-by-side lists filled on one page before another page is requested.
        /// </summary>
        private const int ListsPerPage = 3;
        private const int ListsColumnIndexBase = 0;
        /// <summary>
        /// Columns per list: list n starts at column index n*3 in the result layout, so the second
        /// list starts at 3 and the third at 6.
        /// </summary>
        private const int ListsColumnCount = 3;

        private readonly IPrintWriterFormatted m_PrintWriter;
        private readonly IPrintCalculator m_PrintCalculator;
        private readonly ULLogInfo m_LogInfo;
        private readonly List<IPrintableLog> m_Logs;
        private readonly PrintGridColumnsInfo m_ColumnHeaders;
        /// <summary>
        /// Number of logs the operator removed before printing, reported under the criteria.
        /// </summary>
        private readonly int m_LogsDeleted;

        /// <summary>
        /// The writer is switched to landscape here, so the orientation is set before any page is
        /// drawn.
        /// </summary>
        public UnusedKeysSearchPrint (IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, ref ULLogInfo logInfo, List<IPrintableLog> logs, int logsDeleted, PrintGridColumnsInfo columnHeaders)
        {
            m_PrintWriter    = printWriter;
            m_PrintCalculator = printCalculator;
            LogPointer        = 0;
            m_LogInfo         = logInfo;
            m_Logs            = logs;
            m_LogsDeleted     = logsDeleted;
            m_ColumnHeaders   = columnHeaders;
            m_PrintWriter.PrintAsLandscape();
        }

        /// <summary>
        /// Rows printed in the current list. Zero makes DrawResult draw the column headers again,
        /// and every fifth row gets a separator line.
        /// </summary>
        public int LogCounter { get; set; }
        /// <summary>
        /// Index into m_Logs of the next log to print. It is kept across DrawResult calls so that
        /// each page continues from the previous one.
        /// </summary>
        public int LogPointer { get; set; }
        
        public string DefaultPrintFileName
        {
            get
            {
                return "Logsearch-UnusedKeys-Printout";
            }
        }

        /// <summary>
        /// Three columns matching DrawCriteriaCheckbox: the caption at index 0, the colon at 1 and
        /// the checkbox at 2. Widths are given as counts of space characters.
        /// </summary>
        public void SetupCriteriaColumns ()
        {
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(38), "" },
                {m_PrintWriter.InsertSpaces(1), "" },
                {m_PrintWriter.InsertSpaces(2), "" }
            };
        }

        /// <summary>
        /// Eight centered columns in blocks of one 38-space column followed by two 11-space
        /// columns, one block per list. The third block has only its first two columns.
        /// </summary>
        public void SetupResultColumns ()
        {
            StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(38), format, "" },
                {m_PrintWriter.InsertSpaces(11), format, "" },
                {m_PrintWriter.InsertSpaces(11), format, "" },
                {m_PrintWriter.InsertSpaces(38), format, "" },
                {m_PrintWriter.InsertSpaces(11), format, "" },
                {m_PrintWriter.InsertSpaces(11), format, "" },
                {m_PrintWriter.InsertSpaces(38), format, "" },
                {m_PrintWriter.InsertSpaces(11), format, "" }
            };
        }

        public void DrawCriteria ()
        {
            m_PrintWriter.DrawCenterText("Søgekriterier", true);
            m_PrintWriter.NewLine();

            DrawCriteriaCheckbox("Nøgle ikke aktiv",
                                 LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.CONTROL_KEYUSAGE_KEY_NOT_ACTIVE));
            DrawCriteriaCheckbox("Nøgle hvor alle gyldighedsperioder er udløbet",
                                 LogUtils.GetLogParameter(m_LogInfo.SearchParamaterList, LogSearchFieldKind.CONTROL_KEYUSAGE_ALL_VALIDITYPERIODS_EXPIRED));
            m_PrintWriter.NewLine();

            DrawResultLogCount("Viste logninger", m_Logs.Count);
        }

        /// <summary>
        /// On each call, logPrintPos and columnOffset restart at the first list, while LogPointer
        /// carries on from the earlier page.
        /// </summary>
        public void DrawResult ()
        {
            int logPrintPos  = 0;
            int columnOffset = 0;
            // Top of the first list, saved so that later lists on the page start at the same
            // height.
            float linePosY   = m_PrintWriter.LinePos;
            float columnsWidthSum = 0.0f;

            // With no logs, only a notice is printed and HasMorePages is left untouched.
            if (m_Logs.Count < 1)
            {
                m_PrintWriter.AddField(AdgangsEditorResources.LogControlInfo_NoLogWithSearch, 0, false, 0f, false, null);
                return;
            }

            while (LogPointer < m_Logs.Count)
            {
                if (LogCounter == 0)
                    columnsWidthSum = DrawResultColumnHeaders(m_ColumnHeaders, columnOffset);

                if (!m_PrintCalculator.LineSpaceAvailable(false))
                {
                    // When the page is full and logPrintPos is 0 or 1, output moves to the next
                    // list by shifting three columns right and resetting the line position to
                    // linePosY. For example, after the first list fills, columnOffset becomes 3.
                    if (logPrintPos < (ListsPerPage - 1))
                    {
                        logPrintPos++;
                        columnOffset     += ListsColumnCount;
                        m_PrintWriter.LinePos  = linePosY;
                        LogCounter = 0;
                        continue;
                    }
                    // After the third list the page ends. HasMorePages is set to true to request
                    // another page, and if it is already true the loop just exits.
                    if (m_PrintWriter.HasMorePages)
                        break;
                    m_PrintWriter.HasMorePages = true;
                    return;
                }

                PrintableUnusedKeysLog log = m_Logs[LogPointer] as PrintableUnusedKeysLog;
                if (log != null)
                {
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.KEY_OID), columnOffset, false, 0f, true, null);
                    m_PrintWriter.AddField(log.GetColumn(LogColumn.KEY_SERIAL_NO), columnOffset + 1, false, 0f, true, null);
                    m_PrintWriter.NewLine();

                    LogPointer++;
                    // After rows 5, 10, 15 and so on, a line spans the list from its first column
                    // position with the width sum from the headers.
                    if ((++LogCounter % 5) == 0)
                        m_PrintWriter.DrawLine(m_PrintWriter.PrintColumnList[columnOffset].Position, columnsWidthSum);
                }
            }
        }

        void DrawCriteriaCheckbox (string caption, LogSearchSetupParameter param)
        {
            // Checked only when the parameter exists with a non-zero Long1. A missing parameter or
            // a null Long1 prints unchecked.
            bool value = (param != null) && (param.Long1 != null) && (param.Long1.Value != 0);
            m_PrintWriter.AddField(caption, 0, false, 0f, true, null);
            m_PrintWriter.AddField(":", 1, false, 0f, true, null);
            m_PrintWriter.DrawCheckBox(2, value);
            m_PrintWriter.NewLine();
        }

        void DrawResultLogCount (string caption, int count)
        {
            m_PrintWriter.AddField(string.Format("{0}: {1}", caption, count), 0, false, 0f, false, null);
            m_PrintWriter.NewLine();
            // A 1 uses the singular wording and larger counts use the plural; zero prints no
            // notice.
            if (m_LogsDeleted > 0)
            {
                string msg = m_LogsDeleted == 1 ?
                                    string.Format("{0} logning blev fjernet fra loggen af operatøren, inden udskriften blev foretaget", m_LogsDeleted) :
                                    string.Format("{0} logninger blev fjernet fra loggen af operatøren, inden udskriften blev foretaget", m_LogsDeleted);
                m_PrintWriter.AddField(msg, 0, false, 0f, false, null);
                m_PrintWriter.NewLine();
            }
            m_PrintWriter.DrawLine();
            m_PrintWriter.NewLine();
        }

        /// <summary>
        /// Writes each header text at baseColumnIndex + i, sums the widths of layout columns 0 to
        /// count-1, then underlines from the base column. The sum is returned so DrawResult can
        /// size its separator lines.
        /// </summary>
        float DrawResultColumnHeaders (PrintGridColumnsInfo columnHeaders, int baseColumnIndex)
        {
            float columnsWidthSum = 0.0f;

            for (int i = 0; i < columnHeaders.Columns.Count; ++i)
            {
                var col = columnHeaders.Columns[i];
                m_PrintWriter.AddField(col.HeaderText, baseColumnIndex + i, true, 0f, true, null);
                columnsWidthSum += m_PrintWriter.PrintColumnList.GetColumnWidth(i);
            }
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLine(m_PrintWriter.PrintColumnList[baseColumnIndex].Position, columnsWidthSum);
            return columnsWidthSum;
        }
    }
}
