/*
 * Prints every person in the long form. DrawResult lets the base draw first, then adds the page
 * header, the persons and the page number. Person printing walks the dictionary by the position
 * held in the base-class counter.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.UniLock.AdgangsEditor.Print.Common;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

    public class PrintPersonsOutputCreatorLongFormAllPersons : PrintPersonsOutputCreatorLongFormBase
        {
        public PrintPersonsOutputCreatorLongFormAllPersons( IPrintWriterFormatted printWriter, 
            IPrintCalculator printCalculator, dbIndstillingsOmgivelse environmentSetup, 
            dbOIDDictionary persons, dbOIDDictionary controlpoints, dbOIDDictionary timetables,
            Dictionary< int, ComboBoxItemOid> selectedColumns, bool onePersonPrPage) 
            : base( printWriter, printCalculator, environmentSetup, persons, controlpoints, timetables, 
                    selectedColumns, onePersonPrPage)
        { }

        public override void DrawResult()
        {
            base.DrawResult();

            PrintPageHeader();
            PrintResult();
            PrintPageNumber();
        }

        /// <summary>
        /// Prints nothing when there is no dictionary or no elements.
        /// </summary>
        void PrintResult()
        {
            if ( this.m_Persons == null || this.m_Persons.Elements == null) 
                return;

            // The counter is never changed here, so the loop advances only if
            // PrintPersonLongFormController does so. A true result ends the loop early. Because
            // the counter is a field, a later DrawResult call starts from its current value
            // instead of from zero.
            while ( this.m_PrintPersonLongFormControllerCounter < this.m_Persons.Elements.Count())
            {
                // People are taken by position, so the same dictionary order must hold across
                // calls for the counter to stay meaningful.
                long personId = this.m_Persons.Elements.ElementAt(this.m_PrintPersonLongFormControllerCounter).Key;

                if( this.PrintPersonLongFormController( personId, this.m_Persons.Elements.Count()))
                    break;
            }
        }
        }
}
