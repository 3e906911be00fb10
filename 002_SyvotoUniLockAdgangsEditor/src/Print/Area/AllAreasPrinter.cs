/*
 * Prints a report covering several areas as one print job. A status page comes first; after it
 * each area is printed in list order by its own SingleAreaPrinter, which is called page by page
 * until it stops asking for more pages. BeginPrint must run before the first PrintPage call,
 * because it resets the page number, timestamp, area cursor and status flag that PrintPage reads.
 * The same writer and calculator are handed to every area printer, so each part replaces the
 * writer's column list and page event as it draws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using JetBrains.Annotations;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.AdgangsEditor.Print.Area
{
    internal class AllAreasPrinter : IObjectPrinter
    {
        private readonly List<Tuple<LDAreaSummary, List<LDAreaMonitoringPerson>>> m_AreaData;
        private readonly IPrintCalculator m_PrintCalculator;
        private readonly IPrintWriterFormatted m_PrintWriter;
        /// <summary>
        /// Index of the next area to start, not of the one now printing; it is advanced as soon as
        /// that area's printer is created.
        /// </summary>
        private int m_CurrentAreaIndex;
        private IObjectPrinter m_CurrentAreaPrinter;
        /// <summary>
        /// Taken once in BeginPrint, so the header and the status page share a single timestamp.
        /// </summary>
        private DateTime m_PrintStartTime;
        private bool m_StatusPagePrinted;

        public AllAreasPrinter(
            [NotNull] IPrintWriterFormatted printWriter,
            [NotNull] IPrintCalculator printCalculator,
            [NotNull] List<Tuple<LDAreaSummary, List<LDAreaMonitoringPerson>>> areaData
        )
        {
            if (printWriter == null) throw new ArgumentNullException(nameof(printWriter));
            if (printCalculator == null) throw new ArgumentNullException(nameof(printCalculator));
            if (areaData == null) throw new ArgumentNullException(nameof(areaData));

            m_PrintWriter = printWriter;
            m_PrintCalculator = printCalculator;
            m_AreaData = areaData;
        }

        public void BeginPrint()
        {
            m_PrintWriter.ResetPageNumber();
            m_PrintStartTime = DateTime.Now;
            m_CurrentAreaIndex = 0;
            m_CurrentAreaPrinter = null;
            m_StatusPagePrinted = false;
        }
        
        public void PrintPage(object sender, PrintPageEventArgs e)
        {
            m_PrintWriter.PrintPageEvent = e;

            if (!m_StatusPagePrinted)
            {
                PrintStatusPageInfo();
            }
            else
            {
                // A new area printer is built only when none is active and areas remain. People
                // are sorted by name so each area lists them alphabetically.
                if (m_CurrentAreaPrinter == null && m_AreaData.Count > m_CurrentAreaIndex)
                {
                    var areaData = m_AreaData[m_CurrentAreaIndex];
                    m_CurrentAreaPrinter = new SingleAreaPrinter(
                        m_PrintWriter,
                        m_PrintCalculator,
                        areaData.Item1,
                        areaData.Item2.OrderBy(p => p.Name).ToList()
                    );
                    m_CurrentAreaPrinter.BeginPrint();
                    m_CurrentAreaIndex++;
                }

                m_CurrentAreaPrinter?.PrintPage(sender, e);
            }

            // When the part just drawn has ended but some areas are not yet started, clearing the
            // printer makes the next call build one, and HasMorePages keeps the job running. With
            // two areas the job prints the status page, then area 0's pages, then area 1's pages;
            // after the last area the flag stays false and printing stops. With no areas only the
            // status page prints.
            if (!e.HasMorePages && m_AreaData.Count > m_CurrentAreaIndex)
            {
                m_CurrentAreaPrinter = null;
                e.HasMorePages = true;
            }
        }

        private void PrintStatusPageInfo()
        {
            m_PrintWriter.SetupPrintPage(0);
            m_PrintWriter.ShowHeaderInformation(
                "Områdevisning",
                true,
                m_PrintStartTime
            );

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

            m_PrintWriter.AddField("Antal Områder", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(m_AreaData.Count.ToString(), 2);
            m_PrintWriter.NewLine();

            // Counting distinct OIDs counts a person found in several areas once: areas holding
            // OIDs {1,2} and {2,3} give 3, not 4.
            m_PrintWriter.AddField("Antal personer i områder", 0);
            m_PrintWriter.AddField(":", 1);
            m_PrintWriter.AddField(
                m_AreaData
                    .SelectMany(a => a.Item2)
                    .Select(p => p.OID)
                    .Distinct()
                    .Count()
                    .ToString(),
                2
            );

            m_PrintWriter.PrintPageNumber();
            // Set last, so the next PrintPage call moves on to the areas.
            m_StatusPagePrinted = true;
        }
    }
}
