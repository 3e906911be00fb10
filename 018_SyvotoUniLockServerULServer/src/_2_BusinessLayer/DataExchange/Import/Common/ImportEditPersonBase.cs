/*
 * Base for importers that load a person, turn the stored access data into editable import state,
 * and later write the edited group rights and validity periods back. LoadCreate loads or creates
 * the person and prunes expired group periods before hashing. It then passes group rights and
 * validity periods to the two calculators. Subclasses edit that state and, through the abstract
 * members, decide whether the person is deleted, created or updated. UpdateGroupAccessRights and
 * UpdateValidityPeriods convert the edited state back. GetPersonsInfos builds per-row person
 * descriptions and derives key data from the key, PIN code and phone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.HashCodeCalculation;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public abstract class ImportEditPersonBase<TGroupAccessRightsCalculator> : IImportEditPersonBase where TGroupAccessRightsCalculator : IGroupAccessRightsCalculator
    {
        protected const string DefaultDialCode = "45";
        protected const string KeyCalculationType = "HEX";
        protected const string PhoneExtensionIDFormat = "{0} (Mobil)";

        protected ImportEditPersonBase(IPersonSearchNameGenerator personSearchNameGenerator, LoadPersonDelegate loadPersonDelegate, TGroupAccessRightsCalculator groupAccessRightsCalculator, bool usePhoneNumberAsKey)
        {
            this.PersonKey = new PersonKey();
            // GetFiltered keeps at most 8 merged validity periods, dropping the latest-starting
            // ones.
            this.ValidityPeriodsCalculator = new ValidityPeriodsCalculator(8);
            this.PersonSearchNameGenerator = personSearchNameGenerator;
            this.LoadPersonDelegate = loadPersonDelegate;
            this.UsePhoneNumberAsKey = usePhoneNumberAsKey;
            this.GroupAccessRightsCalculator = groupAccessRightsCalculator;
        }

        protected PersonKey PersonKey { get; private set; }
        protected IValidityPeriodsCalculator ValidityPeriodsCalculator { get; private set; }
        protected IPersonSearchNameGenerator PersonSearchNameGenerator { get; private set; }
        protected TGroupAccessRightsCalculator GroupAccessRightsCalculator { get; private set; }
        protected LoadPersonDelegate LoadPersonDelegate { get; private set; }
        protected bool UsePhoneNumberAsKey { get; private set; }

        /// <summary>
        /// phoneNumberAsKey is stored on the result and later checked against the importer-wide
        /// UsePhoneNumberAsKey in UpdateGroupAccessRights.
        /// </summary>
        public ImportEditPerson LoadCreate(long operatorCreator, PersonUniqueField identificationField, object identificationValue, bool phoneNumberAsKey, bool keepExistingAccessData = true, bool keepExistingOperatorCreator = true)
        {
            var result = LoadPersonDelegate(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys, out List<dbPersonDirectAccessRight> directAccessRights, out List<PersonGroupMembership> groupAccessRights, out List<dbGyldighedsPeriode> validityPeriods, identificationField, identificationValue);

            var newGroupAccessRights = new SortedList<uint, ImportEditGroupAccessRight>();
            var newValidityPeriods = new List<Tuple<DateTime, DateTime, string>>();

            // Only PersonNotFound swaps in a new person; any other result keeps what the delegate
            // returned.
            if (result == UniLockDBResultEnums.PersonNotFound)
            {
                person = new dbPerson();
            }

            // New persons are always stamped as import-created. Existing ones are stamped only
            // when keepExistingOperatorCreator is false.
            if (person.IsNewObject() || !keepExistingOperatorCreator)
            {
                person.ProgramCreator = ProgramCreator.ULServerImport;
                person.OperatorCreator = operatorCreator;
            }

            // Done before hashing, so expired group periods do not affect ImportHashCode.
            RemoveExpiredGroupAccessRightsValidityPeriods(groupAccessRights);

            var importHashCode = ImportHashCode.Get(person, masterData, keys, validityPeriods, directAccessRights, groupAccessRights);

            // New persons, and existing persons when keepExistingAccessData is false, start with
            // empty import group rights and validity periods, so the import alone defines them. In
            // the second case the existing keys also go through PersonKey.CreateDefault with the
            // second key active.
            if (!person.IsNewObject())
            {
                if (keepExistingAccessData)
                {
                    GroupAccessRightsCalculator.New(out newGroupAccessRights, groupAccessRights);
                    ValidityPeriodsCalculator.New(out newValidityPeriods, validityPeriods);
                }
                else
                {
                    PersonKey.CreateDefault(keys, string.Empty, KeyCalculationType, KeyActiveNumber.SecondKeyActive);
                }
            }

            return new ImportEditPerson()
            {
                IdentificationValue = identificationValue,
                UsePhoneNumberAsKey = phoneNumberAsKey,
                Person = person,
                MasterData = masterData,
                Keys = keys,
                DirectAccessRights = directAccessRights,
                ImportGroupAccessRights = newGroupAccessRights,
                ImportValidityPeriods = newValidityPeriods,
                ImportHashCode = importHashCode
            };
        }

        public string GetPhoneNumberForKey(string dialCode, string phoneNumber)
        {
            // Plain concatenation with no separator: "45" and "12345678" give "4512345678".
            return dialCode + phoneNumber;
        }

        public abstract void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups);

        public abstract bool ShouldDeletePerson(ImportEditPerson editPerson);

        public abstract bool ShouldUpdateCreatePerson(ImportEditPerson editPerson);

        /// <summary>
        /// An empty id gives an empty list. Otherwise there are two entries, the normal person
        /// followed by the mobile-suffixed one.
        /// </summary>
        protected List<PersonsInfo> GetPersonsInfos(PersonUniqueField identificationField, string id, Dictionary<NamePart, string> name, string key, string pinCode, string dialCode, string phoneNumber)
        {
            var personsInfo = new List<PersonsInfo>();

            if (!string.IsNullOrEmpty(id))
            {
                personsInfo.Add(GetNormalPersonInfo(identificationField, id, name, key, pinCode, dialCode, phoneNumber));
                personsInfo.Add(GetOldMobilePersonInfoForDeletion(identificationField, id, name, key, pinCode, dialCode, phoneNumber));
            }

            return personsInfo;
        }

        /// <summary>
        /// The primary key data comes from GetNormalKeyData and is labelled Nøgle. The secondary
        /// key data comes from GetMobileKeyData and is labelled Mobil.
        /// </summary>
        protected PersonsInfo GetNormalPersonInfo(PersonUniqueField identificationField, string id, Dictionary<NamePart, string> name, string key, string pinCode, string dialCode, string phoneNumber)
        {
            return new PersonsInfo()
            {
                IdentificationField = identificationField,
                Id = CreatePersonId(id),
                Name = name,
                Keys = new List<KeyInfo>() { new KeyInfo(KeyNumber.PrimaryKey, GetNormalKeyData(key, pinCode, dialCode, phoneNumber), "Nøgle"), new KeyInfo(KeyNumber.SecondaryKey, GetMobileKeyData(dialCode, phoneNumber), "Mobil") },
                PinCode = pinCode
            };
        }

        /// <summary>
        /// The id gets the mobile suffix, so "1234" becomes "1234 (Mobil)". The entry is flagged as
        /// phone-keyed, has no keys and carries no PIN code.
        /// </summary>
        protected PersonsInfo GetOldMobilePersonInfoForDeletion(PersonUniqueField identificationField, string id, Dictionary<NamePart, string> name, string key, string pinCode, string dialCode, string phoneNumber)
        {
            return new PersonsInfo()
            {
                IdentificationField = identificationField,
                PhoneNumberAsKey = true,
                Id = CreatePersonId(id, true),
                Name = name,
                Keys = new List<KeyInfo>()
            };
        }

        protected string CreatePersonId(string id, bool phoneNumber = false)
        {
            if (phoneNumber)
                return string.Format(PhoneExtensionIDFormat, id);

            return id;
        }

        protected List<string> GetObjectNames<T>(List<T> items) where T : dbBaseTypeName
        {
            return items.Select(i => i.ObjectName).ToList();
        }

        protected void UpdatePerson(dbPerson person, string searchName, string pinCode)
        {
            person.ObjectName = searchName;

            // A null, empty or whitespace PIN sets it to 0 and disables it. Any other text must
            // parse as an Int32, or Convert.ToInt32 throws FormatException or OverflowException.
            if (string.IsNullOrEmpty(pinCode?.Trim()))
            {
                person.PINKode = 0;
                person.PINKodeAktiv = false;
            }
            else
            {
                person.PINKode = Convert.ToInt32(pinCode);
                person.PINKodeAktiv = true;
            }
        }

        protected void UpdateGroupAccessRights(ImportEditPerson editPerson, dbOIDDictionary personGroups, bool ignoreKeys = false)
        {
            List<PersonGroupMembership> groupAccessRights;
            // Rights are computed when ignoreKeys is set, or when the person has an active key and
            // is not a phone-keyed row under an importer that has phone keys off. Otherwise the
            // list is empty, which removes all group rights.
            if (ignoreKeys || (editPerson.Keys.Any(k => k.Aktiv) && ((UsePhoneNumberAsKey && editPerson.UsePhoneNumberAsKey) || !editPerson.UsePhoneNumberAsKey)))
            {
                GroupAccessRightsCalculator.Get(out groupAccessRights, editPerson.Person.OID, editPerson.ImportGroupAccessRights, personGroups);
            }
            else
            {
                groupAccessRights = new List<PersonGroupMembership>();
            }

            editPerson.GroupAccessRights = groupAccessRights;
        }

        protected void UpdateValidityPeriods(ImportEditPerson editPerson)
        {
            // Expired periods are dropped, overlapping ones are merged, and at most 8 are kept.
            editPerson.ValidityPeriods = ValidityPeriodsCalculator.GetFiltered(editPerson.ImportValidityPeriods);
        }

        /// <summary>
        /// An explicit key wins. With phone keys on and both phone parts present, the primary key
        /// stays empty, under the same condition that makes GetMobileKeyData return the phone
        /// number. Otherwise the PIN code is used as key data.
        /// </summary>
        private string GetNormalKeyData(string key, string pinCode, string dialCode, string phoneNumber)
        {
            if (!string.IsNullOrEmpty(key))
                return key;

            if (UsePhoneNumberAsKey && !string.IsNullOrEmpty(dialCode) && !string.IsNullOrEmpty(phoneNumber))
                return string.Empty;

            return pinCode;
        }

        /// <summary>
        /// Empty unless phone keys are on and both dial code and phone number are given.
        /// </summary>
        private string GetMobileKeyData(string dialCode, string phoneNumber)
        {
            if (UsePhoneNumberAsKey && !string.IsNullOrEmpty(dialCode) && !string.IsNullOrEmpty(phoneNumber))
                return GetPhoneNumberForKey(dialCode, phoneNumber);

            return string.Empty;
        }

        private void RemoveExpiredGroupAccessRightsValidityPeriods(List<PersonGroupMembership> groupAccessRightsValidityPeriods)
        {
            var systemTime = DateTime.Now;

            foreach (var groupAccessRightsValidityPeriod in groupAccessRightsValidityPeriods)
            {
                // Iterates over a copy so that periods can be removed from the container inside
                // the loop.
                foreach (var exceptionPeriod in groupAccessRightsValidityPeriod.ExceptionContainer.Elements.ToList())
                {
                    // Only expired periods are removed. Pending and invalid ones stay.
                    if (PeriodStatusCalculator.Get(exceptionPeriod, systemTime) == PeriodStatus.NotActiveTakenByOtherPeriod)
                        groupAccessRightsValidityPeriod.ExceptionContainer.Elements.Remove(exceptionPeriod);
                }
            }
        }

        /// <summary>
        /// One person row: identification, key list, name parts and PIN code, plus whether it is
        /// the phone-keyed variant.
        /// </summary>
        protected class PersonsInfo
        {
            public PersonUniqueField IdentificationField { get; set; }
            public bool PhoneNumberAsKey { get; set; }
            public string Id { get; set; }
            public Dictionary<NamePart, string> Name { get; set; }
            public List<KeyInfo> Keys { get; set; }
            public string PinCode { get; set; }
        }

        protected class KeyInfo
        {
            public KeyInfo(KeyNumber number, string data, string text)
            {
                Number = number;
                Data = data;
                Text = text;
            }

            public KeyNumber Number { get; set; }
            public string Data { get; set; }
            public string Text { get; set; }
        }

        protected enum NamePart
        {
            First,
            Last,
            Full
        }
    }
}
