/*
 * Prints a landscape table of people under the headings Navn, K-punkt, Tidspunkt and Områder,
 * spread over as many pages as needed. BeginPrint resets the page number and the read position
 * m_PrintIndex. Each PrintPage call then draws the header, a summary block on page 1 only, the
 * column heading row and as many people as the calculator reports room for. It advances
 * m_PrintIndex so that the next page resumes where this one stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using JetBrains.Annotations;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.AdgangsEditor.Print.Common;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    internal class PersonOverviewPrinter : IObjectPrinter
    {
        private readonly List<AreaMonitoringPersonViewModel> m_PeopleInArea;
        private readonly IPrintCalculator m_PrintCalculator;
        /// <summary>
        /// Position of the next person to print. It survives between PrintPage calls and is what
        /// links one page to the next.
        /// </summary>
        private int m_PrintIndex;
        private DateTime m_PrintStartTime;
        private readonly IPrintWriterFormatted m_PrintWriter;

        public PersonOverviewPrinter(
            [NotNull] IPrintWriterFormatted printWriter,
            [NotNull] IPrintCalculator printCalculator,
            [NotNull] List<AreaMonitoringPersonViewModel> peopleInArea
        )
        {
            if (printWriter == null) throw new ArgumentNullException(nameof(printWriter));
            if (peopleInArea == null) throw new ArgumentNullException(nameof(peopleInArea));
            if (printCalculator == null) throw new ArgumentNullException(nameof(printCalculator));

            m_PrintWriter = printWriter;
            m_PeopleInArea = peopleInArea;
            m_PrintCalculator = printCalculator;
        }
        
        public void BeginPrint()
        {
            m_PrintWriter.PrintAsLandscape();
            m_PrintWriter.ResetPageNumber();
            m_PrintIndex = 0;
            m_PrintStartTime = DateTime.Now;
        }

        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            m_PrintWriter.PrintPageEvent = e;
            m_PrintWriter.SetupPrintPage(0);
            m_PrintWriter.ShowHeaderInformation(
                "Områdevisning: Personoversigt",
                true,
                m_PrintStartTime
            );

            // The summary block is drawn only when the writer reports page 1; the other pages
            // start directly with the table.
            if (m_PrintWriter.PageNumber == 1)
            {
                PrintFirstPageInfo();
            }

            PrintPeople();

            // More pages are requested while anyone is left. For example, with 30 people and 25
            // printed so far, 30 > 25 asks for another page. An empty list prints one page with
            // the summary and the headings only.
            m_PrintWriter.HasMorePages = m_PeopleInArea.Count > m_PrintIndex;
            m_PrintWriter.PrintPageNumber();
        }

        private void PrintFirstPageInfo()
        {
            var stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                {m_PrintWriter.InsertSpaces(20), stringFormat, ""},
                {m_PrintWriter.InsertSpaces(1), stringFormat, ""},
                {m_PrintWriter.InsertSpaces(20), stringFormat, ""},
            };

            m_PrintWriter.AddField("Udskrivningstidspunkt", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_PrintStartTime.ToString("yyyy-MM-dd HH:mm:ss"), 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.AddField("Antal personer", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_PeopleInArea.Count.ToString(), 2);
            m_PrintWriter.NewLine();

            m_PrintWriter.DrawLine();
            m_PrintWriter.NewLine();
        }

        private void PrintPeople()
        {
            var stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin);
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(50), stringFormat, "");
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(50), stringFormat, "");
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.InsertSpaces(18), stringFormat, "");
            // The last column takes the width the first three leave on the page. It must be added
            // after them so that Sum sees their widths.
            m_PrintWriter.PrintColumnList.Add(m_PrintWriter.PageWidth - (m_PrintWriter.PrintColumnList.Sum(c => c.Width)), stringFormat, "");

            var columnIndex = 0;
            m_PrintWriter.AddField("Navn", columnIndex++, true);
            m_PrintWriter.AddField("K-punkt", columnIndex++, true);
            m_PrintWriter.AddField("Tidspunkt", columnIndex++, true);
            m_PrintWriter.AddField("Områder", columnIndex, true);
            // The heading row is drawn on every page, because this method runs for each page.
            m_PrintWriter.NewLine();
            m_PrintWriter.DrawLine();

            var lineIndex = 0;
            // Rows stop once the calculator reports less room than two lines. If a page has no
            // room for any row, m_PrintIndex is unchanged and the next page starts with the same
            // person.
            while(m_PeopleInArea.Count > m_PrintIndex && m_PrintCalculator.HasRoomForLines(2))
            {
                var person = m_PeopleInArea[m_PrintIndex];
                columnIndex = 0;

                m_PrintWriter.AddField(person.Name, columnIndex++);
                m_PrintWriter.AddField(person.EventCauseName, columnIndex++);
                // An unset time (DateTime.MinValue) prints as an empty cell rather than as a
                // year-0001 date.
                m_PrintWriter.AddField(person.EventTime != DateTime.MinValue ? person.EventTime.ToString("yyyy-MM-dd HH:mm:ss") : "", columnIndex++);
                m_PrintWriter.AddField(person.AreaNames, columnIndex);
                m_PrintWriter.NewLine();

                m_PrintIndex++;
                // lineIndex starts at zero on every page, so a separator line follows every fifth
                // row counted from the top of each page.
                if(++lineIndex % 5 == 0)
                {
                    m_PrintWriter.DrawLine();
                }
            }
        }
    }
}
