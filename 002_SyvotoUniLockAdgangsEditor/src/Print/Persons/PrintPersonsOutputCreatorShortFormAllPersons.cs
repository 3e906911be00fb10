/*
 * Prints the short table, one row per person, for every entry in the persons dictionary.
 * DrawResult sets up the page and column headers, fills rows until the page has no line space
 * left, then draws the page number. The position in the dictionary is kept in m_LoopCounter, so
 * each page continues with the person after the last one printed.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System.Linq;
    using Common;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.DataContracts.DAO;
    using SharedLibrary.Collections;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
    using UniLock.Common.Types.LiveDataTypes;

    public class PrintPersonsOutputCreatorShortFormAllPersons : PrintPersonsOutputCreatorShortFormBase
    {
            
        public PrintPersonsOutputCreatorShortFormAllPersons(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns)
             : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
        }

        public override void DrawResult()
        {
            this.PrintStartElements();
            this.PrintResult();
            this.PrintPageNumber();
        }


        private void PrintResult()
        {
            // The count is read on each page, so it matches the dictionary as it is at that
            // moment.
            var personCount = this.m_Persons.Elements.Count;

            this.PrintAllPersons(personCount);
        }

        private void PrintAllPersons(int personCount)
        {
            while (this.m_LoopCounter < personCount)
            {
                // A full page stops before the current person is loaded. m_LoopCounter is not
                // advanced, so that person becomes the first row of the next page.
                if (!this.m_PrintCalculator.LineSpaceAvailable(false))
                {
                    // If another page is already requested, the flag stays set. Either way the
                    // rows end here and DrawResult still draws the page number.
                    if (this.m_PrintWriter.HasMorePages)
                    {
                        break;
                    }

                    this.m_PrintWriter.HasMorePages = true;
                    return;
                }
                // Persons are taken in the dictionary's own enumeration order, not sorted.
                var personOid = this.m_Persons.Elements.ElementAt(this.m_LoopCounter).Key;
                dbPerson person;
                System.Collections.Generic.List<dbPersonDirectAccessRight> directAccessRights;
                LDPersonMasterData masterData;
                System.Collections.Generic.List<dbNoegle> keyList;
                System.Collections.Generic.List<dbGyldighedsPeriode> validityPeriods;
                System.Collections.Generic.List<PersonGroupMembership> groups;
                var response = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(personOid, out person, out directAccessRights, out masterData, out keyList, out validityPeriods, out groups, UniLock.Common.Types.DataContracts.Enums.PersonUniqueField.Person_WhatToDo);
                // A person whose load fails gets no row, but the counter still moves on, so the
                // loop cannot stall on that person.
                if (response.IsOk)
                {
                    this.PrintColumnsWithData(person, masterData, keyList);
                }
                this.m_LoopCounter++;
            }
        }
    }
}
