/*
 * Prints the long-form report for every person who has access at one control point. Init fetches
 * that control point's access records from the service and sorts them by person name. DrawResult
 * then walks that list and hands each person to the base long-form controller, which draws the
 * person and decides when a page is full. Init must run before the first DrawResult: after a
 * failed load the list is null, and the page gets only its header and page number.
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

    public class PrintPersonsOutputCreatorLongFormSelectedControlpoint : PrintPersonsOutputCreatorLongFormBase
    {

        /// <summary>
        /// Control point whose persons are printed; fixed for the life of this creator.
        /// </summary>
        private readonly long m_ControlpointOid;
        private System.Collections.Generic.List<dbPersonsAccessInfo> m_PersonAccessInfo;        

        public PrintPersonsOutputCreatorLongFormSelectedControlpoint(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, dbOIDDictionary controlpoints, dbOIDDictionary timetables, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns, Boolean onePersonPrPage, long controlpointOid)
            : base(printWriter, printCalculator, environmentSetup, persons, controlpoints, timetables, selectedColumns, onePersonPrPage)
        {
            this.m_ControlpointOid = controlpointOid;
        }


        public override void Init()
        {
            try
            {
                int numberOfPersons;
                System.Collections.Generic.List<dbPersonsAccessInfo> loadedAccessInfo;
                ULServiceClient.UniqueInstance.Data.FindPersonsAccessInfoForKPunkt(m_ControlpointOid, false, out numberOfPersons, out loadedAccessInfo);
                // Sorting here fixes the print order, so persons appear alphabetically across all
                // pages.
                this.m_PersonAccessInfo = loadedAccessInfo.OrderBy(pai => pai.Person_Name).ToList();
            }
            catch (Exception ex)
            {
                // A failed load is only traced; m_PersonAccessInfo stays null and PrintResult
                // prints no persons.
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
            if (this.m_PersonAccessInfo != null)
            {
                // This loop never moves the shared counter itself. It ends only when the base
                // controller advances the counter past the count, or returns true to end this
                // page's loop.
                while (this.m_PrintPersonLongFormControllerCounter < this.m_PersonAccessInfo.Count())
                {
                    long personOid = this.m_PersonAccessInfo.ElementAt(this.m_PrintPersonLongFormControllerCounter).Person_OID;
                    if (base.PrintPersonLongFormController(personOid, this.m_PersonAccessInfo.Count()))
                    {
                        break;
                    }
                }
            }
        }

    }
}
