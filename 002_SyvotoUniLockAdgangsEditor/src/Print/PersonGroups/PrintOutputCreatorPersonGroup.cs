/*
 * Lays out the paper and preview printout for person groups one page at a time. DrawResult is
 * called once per page and continues from fields that remember the current group, the row reached
 * in the control-point table and the row reached in the person list. For each group it prints the
 * name, then optionally a table of control points with their timetables, then optionally the
 * persons in the group, depending on the chosen paragraphs. When a table reaches the bottom of the
 * page, its finished flag is cleared and HasMorePages is set, so the next call resumes that table.
 * Init must run before the first DrawResult to load the name dictionaries and reset the position.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    public class PrintOutputCreatorPersonGroup : PrintOutputCreatorPersonGroupBase
    {
        #region Fields

        /// <summary>
        /// Paragraphs checked in the dialog; only these sections are printed.
        /// </summary>
        private readonly List<PrintParagraphPersonGroup> m_Paragraphs;

        /// <summary>
        /// OID-to-name lookups loaded in Init and used to turn OIDs into printable names.
        /// </summary>
        private dbOIDDictionary m_Persons;
        private dbOIDDictionary m_ControlPoints;
        private dbOIDDictionary m_Timetables;

        /// <summary>
        /// Next row to print in each table; kept across pages and reset to 0 only when a table is
        /// completed.
        /// </summary>
        private int m_ControlPointAccessRightIndex;
        private int m_PersonIndex;
        /// <summary>
        /// False means the table was cut off at the page bottom and must continue on the next page.
        /// True also means no table is in progress, which is why Init sets both to true.
        /// </summary>
        private bool m_FinishedControlPointAccessRights;
        private bool m_FinishedPersons;

        #endregion

        #region Con- / Destructor

        public PrintOutputCreatorPersonGroup(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbOIDDictionary personGroups, bool printAll, long selectedPersonGroupOid, 
            List<PrintParagraphPersonGroup> paragraphs) : base(printWriter, printCalculator, personGroups, printAll, selectedPersonGroupOid)
        {
            m_Paragraphs = paragraphs;
        }

        #endregion

        #region Overrides

        public override void Init()
        {
            base.Init();

            // get person- and controlpoint- and timetables data
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Persons, UniLockObjectType.Person);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ControlPoints, UniLockObjectType.KontrolPunkt);
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Timetables, UniLockObjectType.TimeTable);

            m_PersonIds = new List<long>();
            m_ControlPointAccessRights = new List<dbGroupControlPointAccessRight>();

            m_ControlPointAccessRightIndex = 0;
            m_PersonIndex = 0;
            m_FinishedControlPointAccessRights = true;
            m_FinishedPersons = true;
        }

        #endregion

        #region Abstract Methods

        public override void DrawResult()
        {
            // Every page starts with its own setup and header, including pages that only continue
            // a table.
            m_PrintWriter.SetupPrintPage(0);
            m_PrintWriter.ShowHeaderInformation("Gruppe", true);

            if (m_PersonGroups.Elements.Any())
            {
                // The loop body runs at most once per call: it breaks either to continue the
                // current group or to move on to the next, so each group starts on a new page.
                // Example with three groups: page 1 prints group 0 and leaves the index at 1 with
                // HasMorePages set, page 2 prints group 1, and page 3 prints group 2, after which
                // the index reaches 3 and no further page is requested.
                if (m_PrintAll)
                {
                    while (m_PersonGroupIndex < m_PersonGroups.Elements.Count)
                    {
                        // The group is reloaded on every page, including continuation pages. If
                        // loading fails, nothing is printed for it, but the index still advances.
                        if (LoadPersonGroup(m_PersonGroups.Elements.ElementAt(m_PersonGroupIndex).Key))
                        {
                            PrintPersonGroup();
                        }

                        // The index stays put so that the next page resumes the unfinished table
                        // of this same group.
                        if (!m_FinishedControlPointAccessRights || !m_FinishedPersons)
                        {
                            m_PrintWriter.HasMorePages = true;
                            break;
                        }

                        m_PersonGroupIndex++;
                        if (m_PersonGroupIndex < m_PersonGroups.Elements.Count)
                        {
                            m_PrintWriter.HasMorePages = true;
                            break;
                        }
                    }
                }
                else if (LoadPersonGroup(m_SelectedPersonGroupOid))
                {
                    // In single-group mode the tables themselves set HasMorePages when they run
                    // out of room.
                    PrintPersonGroup();
                }
            }
        }

        #endregion

        #region Private Methods

        private void PrintPersonGroup()
        {
            // The three branches pick up where the last page stopped. An unfinished person list
            // continues on its own, an unfinished control-point table continues and is followed by
            // the person list, and otherwise the group starts afresh.
            if (!m_FinishedPersons && m_Paragraphs.Contains(PrintParagraphPersonGroup.Timetables))
            {
                PrintPersons();
            }
            else if (!m_FinishedControlPointAccessRights && m_Paragraphs.Contains(PrintParagraphPersonGroup.ControlPoints))
            {
                if (!PrintControlPointAccessRights())
                {
                    return;
                }
                if (m_Paragraphs.Contains(PrintParagraphPersonGroup.Timetables))
                {
                    PrintPersons();
                }
            }
            else
            {
                // The name is printed only when no table is part-way through, so continuation
                // pages do not repeat it.
                if (m_FinishedControlPointAccessRights && m_FinishedPersons)
                {
                    PrintPersonGroupName(m_PersonGroup.ObjectName);
                }
                if (m_Paragraphs.Contains(PrintParagraphPersonGroup.ControlPoints))
                {
                    // When the control-point table overflows, the person list is left for a later
                    // page, after the table is finished.
                    if (!PrintControlPointAccessRights())
                    {
                        return;
                    }
                }
                if (m_Paragraphs.Contains(PrintParagraphPersonGroup.Timetables))
                {
                    PrintPersons();
                }
            }
        }

        private bool PrintPersons()
        {
            // Assumed finished until the page runs out, so the method reports true when all rows
            // fit.
            m_FinishedPersons = true;
            try
            {
                // The member list is fetched again on each call and mapped to names sorted
                // alphabetically; m_PersonIndex indexes this sorted list.
                ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(m_PersonGroup.OID, out m_PersonIds);
                var persons = m_PersonIds.Select(id => m_Persons.Elements[id]).OrderBy(name => name).ToList();

                // The section heading and column header are repeated on every page the list spans.
                m_PrintWriter.DrawLineWithCenterText("Personer der anvender grupper");
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();

                SetupColumnsPersons();
                m_PrintWriter.AddField("Person", 0, true);
                m_PrintWriter.NewLine();

                while (m_PersonIndex < m_PersonIds.Count)
                {
                    if (EndOfPage())
                    {
                        m_FinishedPersons = false;
                        m_PrintWriter.HasMorePages = true;
                        return m_FinishedPersons;
                    }
                    m_PrintWriter.AddField(persons[m_PersonIndex], 0, false);
                    m_PrintWriter.NewLine();

                    m_PersonIndex++;
                }

                m_PrintWriter.DrawLine();
                m_PrintWriter.NewLine();
                m_PrintWriter.NewLine();
            }
            catch (System.Exception)
            {
            }

            // Only a completed list resets the row index, so the next group starts from its first
            // person.
            if (m_FinishedPersons)
                m_PersonIndex = 0;
            return m_FinishedPersons;
        }

        private bool PrintControlPointAccessRights()
        {
            m_FinishedControlPointAccessRights = true;
            // Note 09-05-2015: We need access to the data for print, so we use the "Edit" methods
            ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(m_PersonGroup.OID, out m_PersonGroup, out m_ControlPointAccessRights);
            // Loading replaces both the group and its access rights. The rows are then mapped to
            // control-point and timetable names and sorted by control-point name, and the row
            // index walks that sorted list.
            var cpAccesses = m_ControlPointAccessRights
                .Select(access => new
                {
                    ControlPoint = m_ControlPoints.Elements[access.ControlPointOid],
                    Timetable = GetTimetableName(access.TimeTableOid)
                })
                .OrderBy(ar => ar.ControlPoint)
                .ToList();

            m_PrintWriter.DrawLineWithCenterText("K-punkter i gruppen");
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();

            SetupColumnsControlPointAccessRights();
            m_PrintWriter.AddField("K-punkt", 0, true);
            m_PrintWriter.AddField("Tidstabel", 1, true);
            m_PrintWriter.NewLine(true);

            // Same paging scheme as the person list: stop before the page bottom, leave the index
            // where it is and ask for another page.
            while (m_ControlPointAccessRightIndex < m_ControlPointAccessRights.Count)
            {
                if (EndOfPage())
                {
                    m_FinishedControlPointAccessRights = false;
                    m_PrintWriter.HasMorePages = true;
                    return m_FinishedControlPointAccessRights;
                }

                var cpAccess = cpAccesses[m_ControlPointAccessRightIndex];
                m_PrintWriter.AddField(cpAccess.ControlPoint, 0, false);
                m_PrintWriter.AddField(cpAccess.Timetable, 1, false);
                m_PrintWriter.NewLine();

                m_ControlPointAccessRightIndex++;
            }
            m_PrintWriter.NewLine();

            // Reset only on completion; otherwise the index carries over to the next page.
            if (m_FinishedControlPointAccessRights)
                m_ControlPointAccessRightIndex = 0;
            return m_FinishedControlPointAccessRights;
        }

        private void PrintPersonGroupName(string name)
        {
            m_PrintWriter.DrawCenterText(name);
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();
        }

        private void SetupColumnsPersons()
        {
            // One column spanning the page width, starting at the left margin.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                { m_PrintWriter.PageWidth, string.Empty }
            };
        }

        private bool EndOfPage()
        {
            // Keeps a 40-unit gap before the bottom margin. Example: LinePos 1050 with
            // BottomMargin 1080 gives 1090 > 1080, so no further row is drawn on this page.
            return m_PrintWriter.LinePos + 40 > m_PrintWriter.BottomMargin;
        }

        private string GetTimetableName(long timetableOid)
        {
            // Timetable OID 1 is not looked up in the dictionary; it prints as the resource text
            // DEFAULT_TEXT_ALWAYS.
            if (timetableOid == 1L)
            {
                return UnilockResources.DEFAULT_TEXT_ALWAYS;
            }
            return m_Timetables.Elements[timetableOid];
        }

        private void SetupColumnsControlPointAccessRights()
        {
            // Two equal columns of half the page width, for control point and timetable.
            m_PrintWriter.PrintColumnList = new PrintColumnList(m_PrintWriter.LeftMargin)
            {
                { m_PrintWriter.PageWidth / 2, string.Empty },
                { m_PrintWriter.PageWidth / 2, string.Empty }
            };
        }

        #endregion
    }
}
