/*
 * Lays out and draws a landscape printout of operator-log search results: a criteria section that
 * repeats the search parameters, a count of shown and deleted logs, then one row per log. A caller
 * sets up the criteria columns before drawing the criteria, and the result columns before drawing
 * results, because each draw method writes to numbered columns of whichever PrintColumnList is
 * current. Results can span pages: LogPointer and LogCounter keep their values between DrawResult
 * calls, and HasMorePages on the shared print writer tells the caller whether another page is
 * needed.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Syvoto.UniLock.AdgangsEditor.Print.Common;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.AdgangsEditor.RenbeRix;

    internal class OperatorLogSearchPrint : ILogSearchPrint
    {
        private readonly IPrintWriterFormatted m_PrintWriter;

        private readonly IPrintCalculator m_PrintCalculator;

        private readonly ULLogInfo m_LogInfo;

        private readonly List<IPrintableLog> m_Logs;

        private readonly int m_LogsDeleted;

        private readonly PrintGridColumnsInfo m_ColumnHeaders;

        public OperatorLogSearchPrint(
            IPrintWriterFormatted printWriter,
            IPrintCalculator printCalculator,
            ref ULLogInfo logInfo,
            List<IPrintableLog> logs,
            int logsDeleted,
            PrintGridColumnsInfo columnHeaders)
        {
            // Result rows start from the first log, and DrawResult advances this pointer as rows
            // are printed, so a later call continues where the previous page stopped.
            this.LogPointer = 0;

            this.m_PrintWriter = printWriter;
            this.m_PrintCalculator = printCalculator;
            this.m_LogInfo = logInfo;
            this.m_Logs = logs;
            this.m_LogsDeleted = logsDeleted;
            this.m_ColumnHeaders = columnHeaders;

            // Orientation is set once here, before any of this class's column widths are laid out.
            this.m_PrintWriter.PrintAsLandscape();
        }

        /// <summary>
        /// Counts rows printed across all pages, drives the separator line after every fifth row,
        /// and is never reset in this class.
        /// </summary>
        public int LogCounter { get; set; }

        public int LogPointer { get; set; }

        public string DefaultPrintFileName
        {
            get
            {
                return "Logsearch-Operator-Printout";
            }
        }

        /// <summary>
        /// Six columns sized in character widths (12, 3, 2, 11, 2 and 11) hold caption, colon,
        /// active check box, date, event check box and time, matching the column indices 0 to 5
        /// used by DrawCriteriaSearchTime.
        /// </summary>
        public void SetupCriteriaColumns()
        {
            float column1Width = this.m_PrintWriter.InsertSpaces(12);
            float column2Width = this.m_PrintWriter.InsertSpaces(3);
            float column3Width = this.m_PrintWriter.InsertSpaces(2);
            float column4Width = this.m_PrintWriter.InsertSpaces(11);
            float column5Width = this.m_PrintWriter.InsertSpaces(2);
            float column6Width = this.m_PrintWriter.InsertSpaces(11);

            this.m_PrintWriter.PrintColumnList = new PrintColumnList(this.m_PrintWriter.LeftMargin)
            {
                { column1Width, "" },
                { column2Width, "" },
                { column3Width, "" },
                { column4Width, "" },
                { column5Width, "" },
                { column6Width, "" }
            };
        }

        /// <summary>
        /// Five centred columns with widths of 25, 50, 70, 24 and 24 character spaces line up with
        /// the fields 0 to 4 that DrawResult writes: date/time, message, logged-in user, from value
        /// and to value.
        /// </summary>
        public void SetupResultColumns()
        {
            float column1Width = this.m_PrintWriter.InsertSpaces(25);
            float column2Width = this.m_PrintWriter.InsertSpaces(50);
            float column3Width = this.m_PrintWriter.InsertSpaces(70);
            float column4Width = this.m_PrintWriter.InsertSpaces(24);
            float column5Width = this.m_PrintWriter.InsertSpaces(24);

            StringFormat centerStringFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            this.m_PrintWriter.PrintColumnList = new PrintColumnList(this.m_PrintWriter.LeftMargin)
            {
                { column1Width, centerStringFormat, "" },
                { column2Width, centerStringFormat, "" },
                { column3Width, centerStringFormat, "" },
                { column4Width, centerStringFormat, "" },
                { column5Width, centerStringFormat, "" }
            };
        }

        /// <summary>
        /// Prints, in order down the page, the criteria header, the from and to times, the operator
        /// name, the remaining active log types and the count of logs shown.
        /// </summary>
        public void DrawCriteria()
        {
            // Select criteria header
            this.m_PrintWriter.DrawCenterText("Søgekriterier", true);
            this.m_PrintWriter.NewLine(false);

            // From time
            this.DrawCriteriaSearchTime(
                "Fra tidspunkt",
                LogUtils.GetLogParameter(this.m_LogInfo.SearchParamaterList, LogSearchFieldKind.FROM_DATE));

            // To time
            this.DrawCriteriaSearchTime(
                "Til tidspunkt",
                LogUtils.GetLogParameter(this.m_LogInfo.SearchParamaterList, LogSearchFieldKind.TO_DATE));

            // Operator name
            this.DrawCriteriaObjectName(
                "Operatør der har udført ændringer:",
                LogUtils.GetLogParameter(this.m_LogInfo.SearchParamaterList, LogSearchFieldKind.USER_NAME));

            // Log types
            this.DrawCriteriaLogTypes();

            // Result log count
            this.m_PrintWriter.NewLine(false);
            // The count is of all logs handed to the constructor, not of rows printed so far.
            this.DrawResultLogCount("Viste logninger", this.m_Logs.Count);
        }

        public void DrawResult()
        {
            this.DrawResultColumnHeaders(this.m_ColumnHeaders);

            // With no logs, the headers are still printed, followed by the no-results message, and
            // HasMorePages is left as it was.
            if (this.m_Logs.Count < 1)
            {
                this.m_PrintWriter.AddField(AdgangsEditorResources.LogControlInfo_NoLogWithSearch, 0, false, 0f, false);
                return;
            }

            // Each pass prints one log row, and the loop ends when the pointer passes the last log
            // or the page runs out of line space.
            while (this.LogPointer < this.m_Logs.Count)
            {
                // On a full page where HasMorePages is not yet set, it is set and the method
                // returns, leaving LogPointer on the next unprinted log for the following page. If
                // HasMorePages is already set, the loop just stops.
                if (!this.m_PrintCalculator.LineSpaceAvailable(false))
                {
                    if (this.m_PrintWriter.HasMorePages)
                    {
                        break;
                    }

                    this.m_PrintWriter.HasMorePages = true;
                    return;
                }

                // Only entries that are PrintableOperatorLog are printed, and the date/time field
                // is also given the log's PCDateTime.
                PrintableOperatorLog aLog = this.m_Logs[this.LogPointer] as PrintableOperatorLog;
                if (aLog != null)
                {
                    this.m_PrintWriter.AddDateTimeField(aLog.GetColumn(LogColumn.DATETIME), aLog.PCDateTime, 0, false, 0f, true);
                    this.m_PrintWriter.AddField(aLog.GetColumn(LogColumn.MESSAGE), 1, false, 0f, true);
                    this.m_PrintWriter.AddField(aLog.GetColumn(LogColumn.LOGGED_IN_USER), 2, false, 0f, true);
                    this.m_PrintWriter.AddField(aLog.GetColumn(LogColumn.FROM_VALUE), 3, false, 0f, true);
                    this.m_PrintWriter.AddField(aLog.GetColumn(LogColumn.TO_VALUE), 4, false, 0f, true);
                    this.m_PrintWriter.NewLine(false);

                    this.LogPointer++;
                    this.LogCounter++;

                    // Draws a separator after every fifth row overall, for example after rows 5,
                    // 10 and 15, counting rows printed on earlier pages too.
                    if ((this.LogCounter % 5) == 0)
                    {
                        this.m_PrintWriter.DrawLine();
                    }
                }
            }
        }

        /// <summary>
        /// Writes one criteria row across the six criteria columns. A missing parameter gives
        /// unchecked boxes and underscore placeholders, while a present Datetime1 supplies both the
        /// date (yyyy-MM-dd) and the time (HH:mm).
        /// </summary>
        private void DrawCriteriaSearchTime(string caption, LogSearchSetupParameter param)
        {
            // Active
            bool isActive = param != null && param.Active;

            // Date
            string searchDate = "____-__-__";
            if (param?.Datetime1 != null)
            {
                searchDate = param.Datetime1.Value.ToString("yyyy-MM-dd");
            }

            // The second check box shows Long1 passed through Convert.ToBoolean, so a present
            // non-zero value ticks it and a missing value leaves it clear.
            bool searchEvent = param?.Long1 != null && Convert.ToBoolean(param.Long1);

            // Time
            string searchTime = "__:__";
            if (param?.Datetime1 != null)
            {
                searchTime = param.Datetime1.Value.ToString("HH:mm");
            }

            this.m_PrintWriter.AddField(caption, 0, false, 0f, true);
            this.m_PrintWriter.AddField(":", 1, false, 0f, true);
            this.m_PrintWriter.DrawCheckBox(2, isActive, 0f);
            this.m_PrintWriter.AddField(searchDate, 3, false, 0f, true);
            this.m_PrintWriter.DrawCheckBox(4, searchEvent, 0f);
            this.m_PrintWriter.AddField(searchTime, 5, false, 0f, true);
            this.m_PrintWriter.NewLine(false);
        }

        /// <summary>
        /// An absent parameter or an empty String1 prints the shared "all" default text, so the
        /// operator line always shows a value, placed in column 4.
        /// </summary>
        private void DrawCriteriaObjectName(string caption, LogSearchSetupParameter param)
        {
            string text = param == null || string.IsNullOrEmpty(param.String1)
                ? UnilockResources.DEFAULT_TEXT_ALL
                : param.String1;
            this.m_PrintWriter.AddField(caption, 0, false, 0f, false);
            this.m_PrintWriter.AddField(text, 4, false, 0f, false);
            this.m_PrintWriter.NewLine(false);
        }

        private void DrawCriteriaLogTypes()
        {
            // Lists every active parameter other than the three already printed above, one line
            // each: the label from GetLogSearchDescription and, when String1 is not null, the
            // value in column 3.
            foreach (LogSearchSetupParameter param in this.m_LogInfo.SearchParamaterList)
            {
                if (param.LogParameterID != LogSearchFieldKind.FROM_DATE &&
                    param.LogParameterID != LogSearchFieldKind.TO_DATE &&
                    param.LogParameterID != LogSearchFieldKind.USER_NAME &&
                    param.Active)
                {
                    string text = this.GetLogSearchDescription(param.LogParameterID);
                    string aValue = param.String1;

                    this.m_PrintWriter.AddField(text, 0, false, 0f, false);
                    if (aValue != null)
                    {
                        this.m_PrintWriter.AddField(aValue, 3, false, 0f, false);
                    }

                    this.m_PrintWriter.NewLine(false);
                }
            }

            // This extra blank line separates the log-type lines from the log count.
            this.m_PrintWriter.NewLine(false);
        }

        /// <summary>
        /// Maps a parameter kind to its printed label, and any kind without a case here gives an
        /// empty label instead of failing.
        /// </summary>
        private string GetLogSearchDescription(LogSearchFieldKind logParameterId)
        {
            string text = string.Empty;
            switch (logParameterId)
            {
                case LogSearchFieldKind.NAME:
                    text = "Person:";
                    break;
                case LogSearchFieldKind.KPUNKT_NAME:
                    text = "K-punkt:";
                    break;
                case LogSearchFieldKind.GROUP_NAME:
                    text = "Gruppe:";
                    break;
                case LogSearchFieldKind.TIMING_PROFILE_NAME:
                    text = "Tidstabel:";
                    break;
                case LogSearchFieldKind.SECURITY_TIMING_PROFILE_NAME:
                    text = "Sik.-niveau tidstabel:";
                    break;
                case LogSearchFieldKind.SD_CALENDAR_NAME:
                    text = "Specialdagskalender:";
                    break;
                case LogSearchFieldKind.SITE_NAME:
                    text = "Lokalitet:";
                    break;
                case LogSearchFieldKind.OPERATOR_GROUP_NAME:
                    text = "Operatørgruppe:";
                    break;
                case LogSearchFieldKind.OPERATOR_NAME:
                    text = "Operatør:";
                    break;
                case LogSearchFieldKind.DAS_GROUP_NAME:
                    text = "DAS-gruppe:";
                    break;
                case LogSearchFieldKind.SETTINGS:
                    text = "Indstillinger";
                    break;
                case LogSearchFieldKind.USER_LOGIN:
                    text = "Operatør logget ind/ud";
                    break;
                case LogSearchFieldKind.OPERATIONS_CONTROL:
                    text = "Operatorstyring";
                    break;
                case LogSearchFieldKind.AREA_NAME:
                    text = "Område:";
                    break;
            }

            return text;
        }

        private void DrawResultLogCount(string caption, int count)
        {
            this.m_PrintWriter.AddField(string.Format("{0}: {1}", caption, count), 0, false, 0f, true);
            this.m_PrintWriter.NewLine(false);

            // The deleted-logs note appears only for a positive count and uses the singular
            // wording for exactly one, so 1 gives "logning" and 3 gives "logninger".
            if (this.m_LogsDeleted > 0)
            {
                string text = this.m_LogsDeleted == 1
                    ? string.Format("{0} logning blev fjernet fra loggen af operatøren, inden udskriften blev foretaget", this.m_LogsDeleted)
                    : string.Format("{0} logninger blev fjernet fra loggen af operatøren, inden udskriften blev foretaget", this.m_LogsDeleted);
                this.m_PrintWriter.AddField(text, 0, true, 0f, true);
                this.m_PrintWriter.NewLine(true);
            }

            // The rule and blank line close the criteria section before DrawResult starts the
            // result headers.
            this.m_PrintWriter.DrawLine();
            this.m_PrintWriter.NewLine(false);
        }

        private void DrawResultColumnHeaders(PrintGridColumnsInfo columnHeaders)
        {
            // Writes each header into the column with the same index, and because the check comes
            // after the write, at most seven headers (indices 0 to 6) are written.
            for (int i = 0; i < columnHeaders.Columns.Count; i++)
            {
                this.m_PrintWriter.AddField(columnHeaders.Columns[i].HeaderText, i, true, 0f, true);

                if (i > 5)
                {
                    break;
                }
            }

            this.m_PrintWriter.NewLine(false);
            this.m_PrintWriter.DrawLine();
        }
    }
}
