using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
  /// <summary>
  /// Print of selected person.
  /// </summary>
    public class PrintPersonsOutputCreatorShortFormSelectedPerson : PrintPersonsOutputCreatorShortFormBase
    {
        /// <summary>
        /// The person is fixed when the object is created, so each instance prints exactly this one
        /// person.
        /// </summary>
        private readonly long m_PersonOid;

        /// <summary>
        /// Create short form (not wide form) of output for person that has been selected.
        /// </summary>
        /// <param name="printWriter">Print writer.</param>
        /// <param name="printCalculator">Calculate number of lines for one page.</param>
        /// <param name="environmentSetup">Environment setup.</param>
        /// <param name="persons">List of all persons (to get name of additionalData and groupNames)</param>
        /// <param name="selectedColumns">Selected columns to be printed. Key is column index and item is new info field.</param>
        /// <param name="personOid">Person oid, which we want to get result for.</param>
        public PrintPersonsOutputCreatorShortFormSelectedPerson(
            IPrintWriterFormatted printWriter,
            IPrintCalculator printCalculator,
            dbIndstillingsOmgivelse environmentSetup,
            dbOIDDictionary persons,
            Dictionary<int, ComboBoxItemOid> selectedColumns,
            long personOid)
            : base(printWriter, printCalculator, environmentSetup, persons, selectedColumns)
        {
            m_PersonOid = personOid;
        }

        /// <summary>
        /// Order matters: header elements first, then the person's rows, then the page number.
        /// </summary>
        public override void DrawResult()
        {
            PrintStartElements();
            PrintResult();
            PrintPageNumber();
        }

        private void PrintResult()
        {
            // Only one person is printed, so the job is marked as ending on this page. This is set
            // before loading, so a failed load also ends the job.
            m_PrintWriter.HasMorePages = false;

            // Only the person, the master data and the keys are used. The other out values are
            // loaded but not used.
            var ldResult = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(
                m_PersonOid,
                out dbPerson person,
                out List<dbPersonDirectAccessRight> personAdgangsRettigheds,
                out Syvoto.UniLock.Common.Types.LiveDataTypes.LDPersonMasterData ldPersonMasterData,
                out List<dbNoegle> percentNoegles,
                out List<dbGyldighedsPeriode> gyldighedsPeriodes,
                out List<PersonGroupMembership> personGroupMemberships,
                PersonUniqueField.Personnavn);

            // If loading fails, only the start elements and the page number appear on the page. No
            // error is shown here.
            if (ldResult.IsOk)
            {
                PrintColumnsWithData(person, ldPersonMasterData, percentNoegles);
            }
        }
    }
}
