/*
 * Prints the short table, one row per person, for the members of one person group. Init gets the
 * group's person ids from the service and keeps those present in the persons dictionary, ordered
 * by the dictionary's values. DrawResult prints headers, then rows from that list starting at
 * m_LoopCounter until no line space is left, then the page number. Without a successful Init the
 * list is null, and only headers and the page number appear.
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

    public class PrintPersonsOutputCreatorShortFormSelectedGroup : PrintPersonsOutputCreatorShortFormBase
    {
        /// <summary>
        /// Group whose members are listed.
        /// </summary>
        private readonly long m_PersonGroupOid;
        System.Collections.Generic.List<long> m_GroupPersonList;

        public PrintPersonsOutputCreatorShortFormSelectedGroup(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns, long personGroupOid)
             : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
            this.m_PersonGroupOid = personGroupOid;
        }

        public override void Init()
        {
            try
            {
                System.Collections.Generic.List<long> loadedPersonList;
                ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(m_PersonGroupOid, out loadedPersonList);
                // Ids from the service that are not keys in m_Persons get no row: group {2,4} with
                // persons {1,2,3} lists only 2.
                this.m_GroupPersonList =
                    (from kvp in this.m_Persons.Elements where loadedPersonList.Contains(kvp.Key) orderby kvp.Value select kvp.Key).ToList();
            }
            catch (Exception ex)
            {
                // A failure, including a null list from the service, is only traced and leaves
                // m_GroupPersonList null.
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
            if (this.m_GroupPersonList != null)
            {
                // Restarting the count on each page makes the fifth-row separators line up from
                // the top of the page.
                this.m_LineCounter = 0;
                while (this.m_LoopCounter < this.m_GroupPersonList.Count)
                {
                    // When the page is full, the current person stays unprinted and the counter
                    // unchanged, so the next page starts with that person.
                    if (!this.m_PrintCalculator.LineSpaceAvailable(false))
                    {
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
                    // The index is the shared m_LoopCounter, which keeps its value between pages.
                    var personOid = this.m_GroupPersonList.ElementAt(this.m_LoopCounter);
                    var response = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(personOid, out person, out directAccessRights, out masterData, out keyList, out validityPeriods, out groups, UniLock.Common.Types.DataContracts.Enums.PersonUniqueField.Person_WhatToDo);
                    if (response.IsOk)
                    {
                        this.PrintColumnsWithData(person, masterData, keyList);
                    }
                    // Advancing even after a failed load skips that person instead of looping on
                    // them.
                    this.m_LoopCounter++;
                }
            }
        }
    }
}
