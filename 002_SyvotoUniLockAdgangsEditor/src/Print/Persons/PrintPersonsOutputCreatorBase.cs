/*
 * An abstract base for creators that print person lists. It keeps the environment settings, the
 * person dictionary and the selected columns, all fixed at construction. It also offers helpers
 * for the shared page header, key codes and PIN codes.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using System.Collections.Generic;

    using Syvoto.UniLock.AdgangsEditor.Print.Common;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

    public abstract class PrintPersonsOutputCreatorBase : PrintOutputCreatorBase
    {
        protected readonly dbIndstillingsOmgivelse m_EnvironmentSetup;
        protected readonly dbOIDDictionary m_Persons;
        protected readonly Dictionary< int, ComboBoxItemOid> m_SelectedColumns;

        protected PrintPersonsOutputCreatorBase( IPrintWriterFormatted printWriter, IPrintCalculator printCalculator, 
            dbIndstillingsOmgivelse environmentSetup, dbOIDDictionary persons,  
            Dictionary< int, ComboBoxItemOid> selectedColumns) 
            : base( printWriter, printCalculator)
        {
            this.m_EnvironmentSetup = environmentSetup;
            this.m_Persons = persons;
            this.m_SelectedColumns = selectedColumns;
        }

        /// <summary>
        /// Needs no setup; subclasses do their work in DrawResult.
        /// </summary>
        public override void Init()
        { }

        protected static string GetKeyCode( dbNoegle key)
        {
            // A null key gives an empty string. Otherwise the code prints as eight upper-case
            // hexadecimal digits, zero-padded, so 255 becomes "000000FF".
            return key != null ? string.Format( "{0:X8}", key.NoegleKode) : string.Empty;
        }
        protected void PrintPageHeader()
        {
            this.m_PrintWriter.ShowHeaderInformation( "Personer", true);
        }
        /// <summary>
        /// When the environment hides PIN codes, a fixed mask is returned whatever the person's
        /// PIN. Otherwise the PIN is shown only if it is active, and an inactive one gives an empty
        /// string.
        /// </summary>
        protected string GetPinCode( dbPerson person)
        {
            if( this.m_EnvironmentSetup.HidePinCodeFromOperator)
                return "****";

            return person.PINKodeAktiv ? person.PINKode.ToString() : string.Empty;
        }
    }
}
