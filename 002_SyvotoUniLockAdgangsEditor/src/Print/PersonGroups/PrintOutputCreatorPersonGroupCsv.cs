/*
 * Writes person groups as CSV rows through the shared print writer: one header line "Navn", then
 * one line with the name of each group. It covers every group in the dictionary or only the
 * selected one. Unlike the paper creator, it does no paging and writes everything in a single
 * DrawResult call.
 */
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Print.PersonGroups
{
    public class PrintOutputCreatorPersonGroupCsv : PrintOutputCreatorPersonGroupBase
    {
        #region Con- / Destructor

        public PrintOutputCreatorPersonGroupCsv(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator,
            dbOIDDictionary personGroups, bool printAll, long selectedPersonGroupOid) : base(printWriter, printCalculator, personGroups, printAll, selectedPersonGroupOid)
        {
        }

        #endregion

        #region Overrides

        public override void DrawResult()
        {
            m_PrintWriter.SetupPrintPage(0);

            PrintColumnHeaders();
            PrintPersonGroups();
        }

        #endregion

        #region Private Methods

        private void PrintColumnHeaders()
        {
            m_PrintWriter.AddField("Navn", 0, false);
            m_PrintWriter.NewLine();
        }

        private void PrintPersonGroups()
        {
            if (m_PrintAll)
            {
                // The index advances whether or not the load succeeds, so a group that fails to
                // load is simply left out of the output.
                while (m_PersonGroupIndex < m_PersonGroups.Elements.Count)
                {
                    if (LoadPersonGroup(m_PersonGroups.Elements.ElementAt(m_PersonGroupIndex).Key))
                    {
                        PrintPersonGroup();
                    }
                    m_PersonGroupIndex++;
                }
            }
            else if (LoadPersonGroup(m_SelectedPersonGroupOid))
            {
                PrintPersonGroup();
            }
        }

        private void PrintPersonGroup()
        {
            m_PrintWriter.AddField(m_PersonGroup.ObjectName, 0, false);
            m_PrintWriter.NewLine();
        }

        #endregion
    }
}
