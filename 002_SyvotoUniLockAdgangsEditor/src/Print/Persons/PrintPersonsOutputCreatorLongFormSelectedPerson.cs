/*
 * Prints the long-form report for a single person. DrawResult draws the page header, then loads
 * the person's edit data and effective access rights from the service and passes them to the base
 * long-form printer, and finally prints the page number. The data is loaded inside PrintResult, so
 * each DrawResult call fetches the person again.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using SharedLibrary.Collections;
    using Common;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.Types.LiveDataTypes;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;


    public class PrintPersonsOutputCreatorLongFormSelectedPerson : PrintPersonsOutputCreatorLongFormBase
    {

        /// <summary>
        /// Oid of the one person to print.
        /// </summary>
        private readonly long m_PersonOid;

        public PrintPersonsOutputCreatorLongFormSelectedPerson(IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons, dbOIDDictionary controlpoints, dbOIDDictionary timetables, System.Collections.Generic.Dictionary<int, ComboBoxItemOid> selectedColumns, bool onePersonPrPage, long personOid)
            : base(printWriter, printCalculator, environmentSetup, persons, controlpoints, timetables, selectedColumns, onePersonPrPage)
        {
            this.m_PersonOid = personOid;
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
            dbPerson person;
            System.Collections.Generic.List<dbPersonDirectAccessRight> directAccessRights;
            LDPersonMasterData masterData;
            System.Collections.Generic.List<dbNoegle> keyList;
            System.Collections.Generic.List<dbGyldighedsPeriode> validityPeriods;
            System.Collections.Generic.List<PersonGroupMembership> groups;
            var response = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(this.m_PersonOid, out person, out directAccessRights, out masterData, out keyList, out validityPeriods, out groups, UniLock.Common.Types.DataContracts.Enums.PersonUniqueField.Person_WhatToDo);
            System.Collections.Generic.List<dbEffektivAdgangsRettighed> effectiveRights;
            // The && chain short-circuits: effective rights are loaded only when the person
            // loaded, and the form is printed only when both loads succeeded. If either load
            // fails, nothing is printed and HasMorePages is left as it was.
            if (response.IsOk
                && ULServiceClient.UniqueInstance.Data.LoadAllEffektivAdgangsRettighederForPersistedULPerson(out effectiveRights, this.m_PersonOid).IsOk
                && !base.PrintLongFormData(person, directAccessRights, masterData, keyList, validityPeriods, groups, effectiveRights))
            {
                // A false result from PrintLongFormData is taken as unfinished output, so another
                // page is requested.
                this.m_PrintWriter.HasMorePages = true;
            }
        }
        
    }
}
