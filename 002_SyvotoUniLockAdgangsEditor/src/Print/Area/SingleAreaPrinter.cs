/*
 * Prints a paged report of one monitored area and the people currently in it. BeginPrint resets
 * the writer's page count, the person cursor and the print time. PrintPage then runs once per page
 * with each page's event args. Every page gets a header with the area name. Page 1 also gets a
 * summary block. After that, each page prints as many person rows as fit. The person cursor,
 * m_PrintIndex, carries over between PrintPage calls, so each page continues where the last one
 * stopped.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using JetBrains.Annotations;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    internal class SingleAreaPrinter : IObjectPrinter
    {
        private readonly LDAreaSummary m_AreaSummary;

        private readonly List<LDAreaMonitoringPerson> m_PeopleInArea;

        private readonly IPrintCalculator m_PrintCalculator;

        /// <summary>
        /// Index of the next person to print. It survives across pages and is reset only in
        /// BeginPrint, so a second print job without BeginPrint would print no rows.
        /// </summary>
        private int m_PrintIndex;

        /// <summary>
        /// Captured once per job, so the header on every page and the summary show the same time.
        /// </summary>
        private DateTime m_PrintStartTime;

        private readonly IPrintWriterFormatted m_PrintWriter;

        public SingleAreaPrinter([NotNull] IPrintWriterFormatted printWriter,
            [NotNull] IPrintCalculator printCalculator, [NotNull] LDAreaSummary areaSummary,
            [NotNull] List<LDAreaMonitoringPerson> peopleInArea)
        {
            if (printWriter == null) throw new ArgumentNullException("printWriter");

            if (areaSummary == null) throw new ArgumentNullException("areaSummary");

            if (peopleInArea == null) throw new ArgumentNullException("peopleInArea");

            if (printCalculator == null) throw new ArgumentNullException("printCalculator");

            m_PrintWriter = printWriter;
            m_AreaSummary = areaSummary;
            m_PeopleInArea = peopleInArea;
            m_PrintCalculator = printCalculator;
        }

        #region ObjectPrinter methods

        public void BeginPrint()
        {
            m_PrintWriter.ResetPageNumber();
            m_PrintIndex = 0;
            m_PrintStartTime = DateTime.Now;
        }

        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The writer is given this page's event before any setup or drawing call.
            m_PrintWriter.PrintPageEvent = e;
            m_PrintWriter.SetupPrintPage();
            m_PrintWriter.ShowHeaderInformation("Områdevisning: " + m_AreaSummary.Name, true, m_PrintStartTime);
            // The summary block appears only when the writer reports page 1, which relies on
            // ResetPageNumber having run in BeginPrint.
            if (m_PrintWriter.PageNumber == 1)
                PrintFirstPageInfo();
            PrintPeople();
            // Example: with 12 people and 5 rows fitting per page, the index is 5 after page 1, so
            // 12 > 5 requests another page. Once the index reaches 12, no more pages are
            // requested. With an empty list, only the header, the summary and the column titles
            // print.
            m_PrintWriter.HasMorePages = m_PeopleInArea.Count > m_PrintIndex;
            m_PrintWriter.PrintPageNumber();
        }

        #endregion

        #region Private methods

        private void PrintFirstPageInfo()
        {
            var stringFormatLeft = new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center};

            // Three columns hold the label, a colon and the value, which matches the field indexes
            // 0, 1 and 2 used below.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
                                            {
                                                {m_PrintWriter.InsertSpaces(20), stringFormatLeft, ""},
                                                {m_PrintWriter.InsertSpaces(1), stringFormatLeft, ""},
                                                {m_PrintWriter.InsertSpaces(20), stringFormatLeft, ""}
                                            };

            m_PrintWriter.AddField("Områdenavn", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_AreaSummary.Name, 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Udskrivningstidspunkt", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_PrintStartTime.ToString("yyyy-MM-dd HH:mm:ss"), 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Antal personer i området", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_PeopleInArea.Count.ToString(), 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.DrawLine();
            m_PrintWriter.NewLine();
        }

        private void PrintPeople()
        {
            var stringFormatLeft = new StringFormat {Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center};

            // The column list is rebuilt on every page because PrintFirstPageInfo replaces it on
            // page 1.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin);
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(50), stringFormatLeft, "");
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(50), stringFormatLeft, "");
            if (m_AreaSummary.ShowAreaPassback)
                m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(13), stringFormatLeft, "");
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(18), stringFormatLeft, "");
            
            // columnIndex advances only when a column exists, so fields stay aligned with columns.
            // For example, "Tidspunkt" lands in column 3 when the passback column is shown and in
            // column 2 when it is not.
            int columnIndex = 0;
            m_PrintWriter.AddField("Navn", columnIndex++, true);
            m_PrintWriter.AddField("K-punkt", columnIndex++, true);
            if (m_AreaSummary.ShowAreaPassback)
                m_PrintWriter.AddField("Anti-passback", columnIndex++, true);
            m_PrintWriter.AddField("Tidspunkt", columnIndex, true);
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLine();

            int lineCount = 0;

            // Room for two lines is checked before each row, so a page ends once less than that
            // remains, even if people are still waiting.
            while (m_PeopleInArea.Count > m_PrintIndex && m_PrintCalculator.HasRoomForLines(2))
            {
                LDAreaMonitoringPerson person = m_PeopleInArea[m_PrintIndex];

                columnIndex = 0;
                m_PrintWriter.AddField(person.Name, columnIndex++);
                // Each person is expected to hold a relation keyed by this area's OID. The same
                // lookup feeds the cause, passback and time fields.
                m_PrintWriter.AddField(person.AreaRelations[m_AreaSummary.OID].EventCauseName, columnIndex++);
                if (m_AreaSummary.ShowAreaPassback)
                {
                    string antiPassbackString = "";
                    if (person.AreaRelations[m_AreaSummary.OID].IsPassback)
                        antiPassbackString = "Overtrådt";
                    // The cell stays blank unless passback was violated, in which case the text is
                    // drawn in red.
                    m_PrintWriter.AddField(antiPassbackString, columnIndex++, false, 0, true, new SolidBrush(Color.Red));
                }
                m_PrintWriter.AddField(
                    person.AreaRelations[m_AreaSummary.OID].EventTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    columnIndex);
                m_PrintWriter.NewLine();

                ++m_PrintIndex;

                // lineCount restarts on each page, so a separator line follows every fifth row of
                // a page, for example after rows 5 and 10.
                if (++lineCount%5 == 0)
                    m_PrintWriter.DrawLine();
            }
        }

        #endregion
    }
}
