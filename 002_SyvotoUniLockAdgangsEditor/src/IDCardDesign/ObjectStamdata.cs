/*
 * Keeps a static table that maps placeholder tokens of the form [SFn] to bracketed,
 * culture-specific field labels, and fills those tokens with one person's data for ID card text.
 * PopulateStamdata builds the table from the service's field naming, and HandleStamDataFormat and
 * InsertLiveTextFromPerson build it on first use while it is still null. LoadPersonStamdata stores
 * the person's records in static fields that GetLiveStamdata and GetStamdataValue read, so it must
 * run before live text is inserted. All state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public static class ObjectStamdata
    {
        /// <summary>
        /// Number of custom field labels read from the service. It is also the value cast to a
        /// field number for the SF15 token.
        /// </summary>
        public const int MAX_NUMBER_OF_FIELDNAMES = 13;
        /// <summary>
        /// Token-to-label table: keys are stored tokens such as [SF3], and values are the bracketed
        /// labels shown to the user. It is null until PopulateStamdata runs.
        /// </summary>
        private static Dictionary<string, string> m_StamDataItems;

        private const string STAMDATA_START_CHAR = "[";
        public static Dictionary<string, string> StamDataItems
        {
            get { return m_StamDataItems; }
        }
        private const string STAMDATA_END_CHAR = "]";
        public static string StamdataEndChar
        {
            get { return STAMDATA_END_CHAR; }
        }
        public static string StamdataStartChar
        {
            get { return STAMDATA_START_CHAR; }
        }
        //Person stamdata
        private static dbPerson m_EditPerson;
        private static List<dbPersonDirectAccessRight> m_EditPersonDirectAdgangsrettigheder;
        /// <summary>
        /// Master data read by GetStamdataValue. While it is null, every field-based token resolves
        /// to an empty string.
        /// </summary>
        private static LDPersonMasterData m_EditPersonStamdata;
        private static List<dbNoegle> m_EditPersonNoegleList;
        private static List<dbGyldighedsPeriode> m_EditPersonGyldighedsPerioder;
        private static List<PersonGroupMembership> m_GruppeAdgangsrettigheder;

        /// <summary>
        /// Loads one person for editing by OID and writes every out result into the shared static
        /// fields, replacing any previous person. The service result is returned unchanged for the
        /// caller to check.
        /// </summary>
        public static UniLockDBResult LoadPersonStamdata(long OID)
        {
            return ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(
                            OID,
                            out ObjectStamdata.m_EditPerson,
                            out ObjectStamdata.m_EditPersonDirectAdgangsrettigheder,
                            out ObjectStamdata.m_EditPersonStamdata,
                            out ObjectStamdata.m_EditPersonNoegleList,
                            out ObjectStamdata.m_EditPersonGyldighedsPerioder,
                            out ObjectStamdata.m_GruppeAdgangsrettigheder);
        }
        public static void PopulateStamdata()
        {
            // The new table replaces the old one before the load. A failed load below therefore
            // leaves an empty but non-null table, which the lazy null checks will not rebuild.
            m_StamDataItems = new Dictionary<string, string>();

            //Fetch fieldnames CUSTOM
            Common.Types.DataContracts.DAO.DomPersonMasterFieldNamingCollection masterfields;
            // On a failed load a warning is shown and the token table is left empty.
            if (ULServiceClient.UniqueInstance.Data.LoadPersonMasterFieldNaming(out masterfields, Common.CommonClassLib.CultureUtils.GetCurrentFieldNameCulture()) != UniLockDBResult.OK)
            {
                Syvoto.SharedLibrary.Winforms.UMessageBox.Show(AdgangsEditorResources.ObjectBase_FetchErrorCaption
                    , "UniLock"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning
                    );
                return;
            }
            //Fornavn
            string fornavn;
            // The looked-up first and last names are used only for the labels of the two combined
            // tokens SF1 and SF2.
            masterfields.LookupField(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Fornavn, out fornavn);
            //Efternavn
            string efternavn;
            masterfields.LookupField(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Efternavn, out efternavn);

            // Count of fixed tokens. After the three Adds below it is 3, so custom labels start at
            // SF3.
            byte SpecialFieldCount = 0;
            //Default "fields"
            m_StamDataItems.Add(STAMDATA_START_CHAR + "SF0" + STAMDATA_END_CHAR, "[" + Common.UnilockCommonResources.UnilockResources.SearchName + "]");
            SpecialFieldCount++;
            m_StamDataItems.Add(STAMDATA_START_CHAR + "SF1" + STAMDATA_END_CHAR, "[" + fornavn + " " + efternavn + "]");
            SpecialFieldCount++;
            m_StamDataItems.Add(STAMDATA_START_CHAR + "SF2" + STAMDATA_END_CHAR, "[" + efternavn + ", " + fornavn + "]");
            SpecialFieldCount++;
            //Custom Stamdata
            for (int RunNumber = 0; RunNumber < MAX_NUMBER_OF_FIELDNAMES; RunNumber++)
            {
                // Element i becomes token SF(i+3): Elements[0] gives [SF3] and Elements[12] gives
                // [SF15]. Elements is therefore expected to hold at least MAX_NUMBER_OF_FIELDNAMES
                // entries.
                m_StamDataItems.Add(STAMDATA_START_CHAR + "SF"
                    + (RunNumber + SpecialFieldCount).ToString() + STAMDATA_END_CHAR, STAMDATA_START_CHAR + masterfields.Elements[RunNumber].FieldName + STAMDATA_END_CHAR);
            }
        }
        /// <summary>
        /// Converts text between stored token form and display label form. With ConvertToDb true,
        /// each label is replaced by its token; otherwise each token is replaced by its label. For
        /// example, with field names Fornavn and Efternavn, "Name: [Fornavn Efternavn]" becomes
        /// "Name: [SF1]" and back again. The closing bracket keeps [SF1] from matching inside
        /// [SF10]. If two labels are equal, the one enumerated first takes the text, so converting
        /// back may give a different token.
        /// </summary>
        public static string HandleStamDataFormat(string Input, bool ConvertToDb)
        {
            if (m_StamDataItems == null)
            {
                PopulateStamdata();
            }

            if (ConvertToDb)
            {
                return m_StamDataItems.Aggregate(Input, (current, stamdataItem) => current.Replace(stamdataItem.Value, stamdataItem.Key));
            }

            return m_StamDataItems.Aggregate(Input, (current, stamdataItem) => current.Replace(stamdataItem.Key, stamdataItem.Value));
        }
        /// <summary>
        /// Replaces every token found in TextField with the loaded person's value from
        /// GetLiveStamdata. Display labels are left untouched, so the text should be in token form.
        /// </summary>
        public static string InsertLiveTextFromPerson(string TextField)
        {
            if (m_StamDataItems == null)
            {
                PopulateStamdata();
            }

            foreach (KeyValuePair<string, string> StamdataItem in m_StamDataItems)
            {
                // This runs for every table entry, not only for tokens present in the text. SF0's
                // read of m_EditPerson therefore happens on each call and needs LoadPersonStamdata
                // to have set it.
                string InsertedData = ObjectStamdata.GetLiveStamdata(StamdataItem.Key);
                TextField = TextField.Replace(StamdataItem.Key, InsertedData);
            }
            return TextField;
        }
        /// <summary>
        /// Resolves one token to a value using string.Compare's default culture-sensitive,
        /// case-sensitive comparison, and returns an empty string for anything unmatched. SF0 reads
        /// the person's object name. SF1 and SF2 join first and last names in the same order as
        /// their labels. SF3 to SF15 each read one master data field.
        /// </summary>
        public static string GetLiveStamdata(string StamdataValue)
        {
            string retval = string.Empty;
            //Default person values
            if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF0" + STAMDATA_END_CHAR) == 0)
            {
                retval = m_EditPerson.ObjectName;
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF1" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Fornavn) + " " + GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Efternavn);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF2" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Efternavn) + ", " + GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Fornavn);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF3" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Fornavn);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF4" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Efternavn);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF5" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Stilling);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF6" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.AltidAdgang);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF7" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Adresse_1);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF8" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Adresse_2);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF9" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Postnummer);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF10" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.By);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF11" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Email);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF12" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Telefon);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF13" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Mobil);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF14" + STAMDATA_END_CHAR) == 0)
            {
                retval = GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber.Ydernummer);
            }
            else if (string.Compare(StamdataValue, STAMDATA_START_CHAR + "SF15" + STAMDATA_END_CHAR) == 0)
            {
                // The field number here is MAX_NUMBER_OF_FIELDNAMES (13) cast to the enum, so
                // changing that constant changes which field SF15 reads.
                retval = GetStamdataValue((Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber)ObjectStamdata.MAX_NUMBER_OF_FIELDNAMES);
            }
            return retval;
        }
        /// <summary>
        /// Returns empty text when no master data has been loaded; otherwise it returns whatever
        /// TryGetText gives for the field.
        /// </summary>
        private static string GetStamdataValue(Syvoto.UniLock.Common.Types.DataContracts.Enums.MasterDataFieldNumber FieldNumber)
        {
            if (m_EditPersonStamdata == null)
            {
                return string.Empty;
            }
            return m_EditPersonStamdata.TryGetText(FieldNumber);
        }
    }
}
