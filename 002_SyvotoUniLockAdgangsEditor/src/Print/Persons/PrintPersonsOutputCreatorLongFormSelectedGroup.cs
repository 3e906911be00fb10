/*
 * Prints the long-form report for the members of one person group. Init asks the service for the
 * group's person ids and keeps only those that also appear in the persons dictionary passed in,
 * ordered by that dictionary's values. DrawResult then feeds each id to the base long-form
 * controller, resuming at the shared counter. Init must run before drawing, or the list stays null
 * and only the header and page number are printed.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System;
    using System.Drawing.Printing;
    using System.Linq;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Collections;
    using SharedLibrary.Tracing;
    using Common;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.Types.LiveDataTypes;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

    public class PrintPersonsOutputCreatorLongFormSelectedGroup : PrintPersonsOutputCreatorLongFormBase
    {

        private readonly long m_PersonGroupOid;
        System.Collections.Generic.List<long> m_GroupPersonList;


        public PrintPersonsOutputCreatorLongFormSelectedGroup(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, dbOIDDictionary controlpoints, dbOIDDictionary timetables, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns, Boolean onePersonPrPage, long personGroupOid)
            : base(printWriter, printCalculator, environmentSetup, persons, controlpoints, timetables, selectedColumns, onePersonPrPage)
        {
            this.m_PersonGroupOid = personGroupOid;
        }


        public override void Init()
        {
            try
            {
                System.Collections.Generic.List<long> loadedPersonList;
                ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(m_PersonGroupOid, out loadedPersonList);
                // Members missing from m_Persons are dropped, so with persons {1,2,3} and group
                // {2,4} only 2 is printed. Contains on a List scans the whole list for each
                // dictionary entry.
                this.m_GroupPersonList = 
                    (from kvp in this.m_Persons.Elements where loadedPersonList.Contains(kvp.Key) orderby kvp.Value select kvp.Key).ToList();
            }
            catch (Exception ex)
            {
                // Any failure, including a null list from the service, leaves m_GroupPersonList
                // null, which PrintResult treats as having no persons.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
        }

        public override void DrawResult()
        {
            base.DrawResult();
            this.PrintPageHeader();
            this.PrintResult();
            this.PrintPageNumber();
        }

        private void PrintResult()
        {
            if (this.m_GroupPersonList != null)
            {
                // The counter is advanced only inside PrintPersonLongFormController. A true result
                // ends this loop, and the next DrawResult call picks up at whatever index the
                // counter then holds.
                while (this.m_PrintPersonLongFormControllerCounter < this.m_GroupPersonList.Count())
                {
                    long personOid = this.m_GroupPersonList.ElementAt(this.m_PrintPersonLongFormControllerCounter);
                    if (base.PrintPersonLongFormController(personOid, this.m_GroupPersonList.Count()))
                    {
                        break;
                    }
                }
            }
        }


    }
}
