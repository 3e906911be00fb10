/*
 * Prints the short table, one row per person, for the persons who have access at one control
 * point. Init loads that control point's access records from the service and sorts them by person
 * name. DrawResult lays out headers, fills rows from the sorted list starting at m_LoopCounter
 * until the page runs out of line space, and closes with the page number. Init must run first: a
 * failed load leaves the list null, and pages then show headers only.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System;
    using System.Linq;
    using SharedLibrary.Diagnostics;
    using SharedLibrary.Collections;
    using SharedLibrary.Tracing;
    using Common;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
    using UniLock.Common.Types.LiveDataTypes;

    public class PrintPersonsOutputCreatorShortFormSelectedControlpoint : PrintPersonsOutputCreatorShortFormBase
    {
        /// <summary>
        /// Control point whose persons are listed.
        /// </summary>
        private readonly long m_ControlpointOid;
        private System.Collections.Generic.List<dbPersonsAccessInfo> m_PersonAccessInfo;

        public PrintPersonsOutputCreatorShortFormSelectedControlpoint(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns, long controlpointOid)
             : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
            this.m_ControlpointOid = controlpointOid;
        }

        public override void Init()
        {
            try
            {
                int nuberOfPersons;
                System.Collections.Generic.List<dbPersonsAccessInfo> loadedAccessInfo;
                ULServiceClient.UniqueInstance.Data.FindPersonsAccessInfoForKPunkt(this.m_ControlpointOid, false, out nuberOfPersons, out loadedAccessInfo);
                // Sorting once here keeps the alphabetical order stable across all pages.
                this.m_PersonAccessInfo = loadedAccessInfo.OrderBy(pai => pai.Person_Name).ToList();
            }
            catch (Exception ex)
            {
                // Failures are only traced; the null list then makes PrintResult skip all rows.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
        }


        public override void DrawResult()
        {
            this.PrintStartElements();
            this.PrintResult();
            this.PrintPageNumber();
        }

        private void PrintResult()
        {
            if (this.m_PersonAccessInfo != null)
            {
                // Resetting this on each page makes the separator after every fifth row count from
                // the top of each page.
                this.m_LineCounter = 0;
                while (this.m_LoopCounter < this.m_PersonAccessInfo.Count)
                {
                    // On a full page the current person is not loaded and the counter is not
                    // moved, so that person opens the next page.
                    if (!this.m_PrintCalculator.LineSpaceAvailable(false))
                    {
                        // When another page is already requested, the flag is left set; both paths
                        // end this page's rows.
                        if (this.m_PrintWriter.HasMorePages)
                        {
                            break;
                        }

                        this.m_PrintWriter.HasMorePages = true;
                        return;
                    }
                    dbPerson person;
                    System.Collections.Generic.List<dbPersonDirectAccessRight> directAccessRights;
                    LDPersonMasterData masterData;
                    System.Collections.Generic.List<dbNoegle> keyList;
                    System.Collections.Generic.List<dbGyldighedsPeriode> validityPeriods;
                    System.Collections.Generic.List<PersonGroupMembership> groups; 
                    // Each row reloads the full person data by the access record's Person_OID, but
                    // only the name, master data and keys are used here.
                    var response = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(this.m_PersonAccessInfo.ElementAt(this.m_LoopCounter).Person_OID, out person, out directAccessRights, out masterData, out keyList, out validityPeriods, out groups, UniLock.Common.Types.DataContracts.Enums.PersonUniqueField.Person_WhatToDo);
                    if (response.IsOk)
                    {
                        this.PrintColumnsWithData(person, masterData, keyList);
                    }
                    // The counter advances even when a load fails, so a person who cannot be
                    // loaded is skipped rather than retried forever.
                    this.m_LoopCounter++;
                }
            }
        }
    }
}
