/*
 * Shared base for importing persons into the lock system, generic over the group-access-rights
 * calculator. LoadCreate loads a person and related records through the supplied delegate, or
 * starts a blank person when none is found. It hashes the loaded state before any edit and seeds
 * the import-side group rights and validity periods. Derived classes later turn these back into
 * records with UpdateGroupAccessRights and UpdateValidityPeriods. GetPersonsInfos expands one
 * source id into a normal entry with primary and mobile keys, plus a keyless entry under the "
 * (Mobil)"-suffixed id. Derived classes decide when a person is updated, created or deleted.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using TypeCommon=Syvoto.UniLock.Common.Types.DataContracts.Enums;
using CommonClass=Syvoto.UniLock.Common.CommonClassLib;
using DBTypes=Syvoto.UniLock.Common.Types.DataContracts.DAO;
using CommonTypes=Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common
{
   public abstract class ImportEditPersonBase<TGroupAccessRightsCalculator> : IImportEditPersonBase
      where TGroupAccessRightsCalculator : IGroupAccessRightsCalculator
   {
      protected class PersonsInfo
      {
         public TypeCommon.PersonUniqueField IdentificationField { get; set; }
         public bool PhoneNumberAsKey { get; set; }
         public string Id { get; set; }
         public Dictionary<NamePart, string> Name { get; set; }
         public System.Collections.Generic.List<KeyInfo> Keys { get; set; }
         public string PinCode { get; set; }
      }

      /// <summary>
      /// Number is the key slot, Data the key value (possibly an empty string) and Text the label
      /// stored with it.
      /// </summary>
      protected class KeyInfo
      {
         public KeyInfo(
            TypeCommon.KeyNumber number,
            string data,
            string text)
         {
            Number = number;
            Data = data;
            Text = text;
         }

         public TypeCommon.KeyNumber Number { get; set; }
         public string Data { get; set; }
         public string Text { get; set; }
      }

      protected enum NamePart
      {
         First,
         Last,
         Full
      }

      protected const string DEFAULT_DIAL_CODE = "45";
      protected const string KEY_CALCULATION_TYPE = "HEX";
      protected const string PHONE_EXTENSION_ID_FORMAT = "{0} (Mobil)";
      /// <summary>
      /// Matches ids that end in " (Mobil)", the suffix that CreatePersonId adds through
      /// PHONE_EXTENSION_ID_FORMAT: "1234" becomes "1234 (Mobil)", which IsMobilePerson then
      /// recognises, ignoring case.
      /// </summary>
      protected const string PHONE_EXTENSION_ID_REGEX = @"(.* \(Mobil\)$)";

      protected readonly CommonClass.DataExchange.Import.PersonKey m_PersonKey = new CommonClass.DataExchange.Import.PersonKey();
      /// <summary>
      /// A single calculator instance serves both the seeding in LoadCreate and the filtering in
      /// UpdateValidityPeriods.
      /// </summary>
      protected readonly IValidityPeriodsCalculator m_ValidityPeriodsCalculator = new ValidityPeriodsCalculator(8);
      protected readonly CommonClass.PersonSearchName.IPersonSearchNameGenerator m_PersonSearchNameGenerator;
      protected readonly TGroupAccessRightsCalculator m_GroupAccessRightsCalculator;

      protected readonly LoadPersonDelegate m_LoadPersonDelegate;
      /// <summary>
      /// Instance-wide switch: key data is built from phone numbers only when it is true, and it
      /// also gates group rights for persons flagged to use the phone as key.
      /// </summary>
      protected readonly bool m_UsePhoneNumberAsKey;

      protected ImportEditPersonBase(
         CommonClass.PersonSearchName.IPersonSearchNameGenerator personSearchNameGenerator,
         LoadPersonDelegate loadPersonDelegate,
         TGroupAccessRightsCalculator groupAccessRightsCalculator,
         bool usePhoneNumberAsKey)
      {
         m_PersonSearchNameGenerator = personSearchNameGenerator;
         m_LoadPersonDelegate = loadPersonDelegate;
         m_UsePhoneNumberAsKey = usePhoneNumberAsKey;
         m_GroupAccessRightsCalculator = groupAccessRightsCalculator;
      }

      public ImportEditPerson LoadCreate(
         long operatorCreator,
         TypeCommon.PersonUniqueField identificationField,
         object identificationValue,
         bool phoneNumberAsKey,
         bool keepExistingAccessData = true,
         bool keepExistingOperatorCreator = true)
      {
         var carrierSearchId = string.Empty;
         DBTypes.dbPerson person;
         CommonTypes.LiveDataTypes.LDPersonMasterData masterData;
         List<DBTypes.dbNoegle> keys;
         List<DBTypes.dbPersonDirectAccessRight> directAccessRights;
         List<DBTypes.dbPersonGruppe> personGroups;
         List<DBTypes.dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods;
         List<DBTypes.dbGyldighedsPeriode> validityPeriods;

         // The delegate fills the person and all related lists from the identification field and
         // value. Its result decides whether a blank person is used.
         var dbResult = m_LoadPersonDelegate(
            out person,
            out masterData,
            out keys,
            out directAccessRights,
            out personGroups,
            out groupAccessRightsValidityPeriods,
            out validityPeriods,
            identificationField, 
            identificationValue);

         // These stay empty unless an existing person keeps its access data below.
         var importGroupAccessRights = new SortedList<uint, ImportEditGroupAccessRight>();
         var importValidityPeriods = new List<Tuple<DateTime, DateTime, string>>();

         // When nothing is found, a blank dbPerson replaces the returned person, while the other
         // out values are used exactly as the delegate set them.
         if(dbResult == TypeCommon.UniLockDBResultEnums.DBNotFound)
            person = new DBTypes.dbPerson();

         // A new person always gets calendar-integration creator stamps; an existing one is
         // restamped only when keepExistingOperatorCreator is false.
         if (person.IsNewObject() || !keepExistingOperatorCreator)
         {
            person.ProgramCreator = TypeCommon.ProgramCreator.CalenderIntegration;
            person.OperatorCreator = operatorCreator;
         }

         // Expired exception periods are pruned in place first, so the hash below is taken over
         // the pruned lists.
         RemoveExpiredGroupAccessRightsValidityPeriods(groupAccessRightsValidityPeriods);

         // Fingerprints the state as loaded, before any edit; it is returned as HashCode. Groups
         // contribute only their names, not the full group records.
         var hashCode = new SharedLibrary.HashCodeCalculation.HashCode();

         try
         {
            hashCode.Add(person);
            hashCode.Add(directAccessRights);
            hashCode.Add(masterData);
            hashCode.Add(keys);
            hashCode.Add(validityPeriods);
            hashCode.Add(GetObjectNames(personGroups));
            hashCode.Add(groupAccessRightsValidityPeriods);
         }
         catch(Exception ex)
         {
             // A failure is only traced; the partly filled hash is still returned.
             SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError("ImportEditPersonBase::LoadCreate  Exception  {0}  Pre-edit hash-code", ex.ToString());
         }

         // For a new person both import collections stay empty, since neither branch runs.
         if(!person.IsNewObject())
         {
            if(keepExistingAccessData)
            {
               m_GroupAccessRightsCalculator.New(out importGroupAccessRights, personGroups,
                  groupAccessRightsValidityPeriods);
               m_ValidityPeriodsCalculator.New(out importValidityPeriods, validityPeriods);
            }
            else
            {
               // Instead of copying access data, keys is passed to PersonKey.CreateDefault with an
               // empty carrier search id, HEX calculation and active number One. The import rights
               // and periods stay empty.
               m_PersonKey.CreateDefault(
                  keys,
                  carrierSearchId,
                  KEY_CALCULATION_TYPE,
                  TypeCommon.KeyActiveNumber.One);
            }
         }


         // UsePhoneNumberAsKey comes from the phoneNumberAsKey argument, not from
         // m_UsePhoneNumberAsKey; UpdateGroupAccessRights checks both.
         return new ImportEditPerson
         {
            IdentificationValue = identificationValue,
            UsePhoneNumberAsKey = phoneNumberAsKey,
            Person = person,
            MasterData = masterData,
            Keys = keys,
            DirectAccessRights = directAccessRights,
            ImportGroupAccessRights = importGroupAccessRights,
            ImportValidityPeriods = importValidityPeriods,
            HashCode = hashCode
         };
      }

      public string GetPhoneNumberForKey(string dialCode, string phoneNumber)
      {
         // Plain concatenation with no separator or plus sign: dial code "12" and number "3456"
         // give "123456".
         return string.Format("{0}{1}", dialCode, phoneNumber);
      }

      public bool IsMobilePerson(object identificationValue)
      {
         // identificationValue must not be null, because ToString is called on it.
         return Regex.IsMatch(identificationValue.ToString(), PHONE_EXTENSION_ID_REGEX, RegexOptions.IgnoreCase);
      }
      
      public abstract void UpdatePersonAccessData(ImportEditPerson editPerson, DBTypes.dbOIDDictionary personGroups);

      public abstract bool ShouldDeletePerson(ImportEditPerson editPerson);

      public abstract bool ShouldUpdateCreatePerson(ImportEditPerson editPerson);

      protected List<PersonsInfo> GetPersonsInfos(
         TypeCommon.PersonUniqueField identificationField,
         string id,
         Dictionary<NamePart, string> name,
         string key,
         string pinCode,
         string dialCode,
         string phoneNumber)
      {
         var personsInfos = new List<PersonsInfo>();

         // A null or empty id yields an empty list; otherwise there are exactly two entries, with
         // the normal one first.
         if(!string.IsNullOrEmpty(id))
         {
            personsInfos.Add(GetNormalPersonInfo(identificationField, id, name, key, pinCode, dialCode, phoneNumber));
            personsInfos.Add(GetOldMobilePersonInfoForDeletion(identificationField, id, name, key, pinCode, dialCode, phoneNumber));
         }

         return personsInfos;
      }

      protected PersonsInfo GetNormalPersonInfo(
         TypeCommon.PersonUniqueField identificationField,
         string id,
         Dictionary<NamePart, string> name,
         string key,
         string pinCode,
         string dialCode,
         string phoneNumber)
      {
         // The primary key carries card or PIN data from GetNormalKeyData and the secondary key
         // carries dial code plus phone number; either may be an empty string. PhoneNumberAsKey is
         // left false.
         return new PersonsInfo
         {
            IdentificationField = identificationField,
            Id = CreatePersonId(id),
            Name = name,
            Keys = new System.Collections.Generic.List<KeyInfo>
            {
               new KeyInfo(
                  TypeCommon.KeyNumber.Primary,
                  GetNormalKeyData(key, pinCode, dialCode, phoneNumber),
                  "Nøgle"),

               new KeyInfo(
                  TypeCommon.KeyNumber.Secondary,
                  GetMobileKeyData(dialCode, phoneNumber),
                  "Mobil")
            },
            PinCode = pinCode
         };
      }

      /// <summary>
      /// key, pinCode, dialCode and phoneNumber play no part here. The entry carries the suffixed
      /// id, PhoneNumberAsKey set to true, no keys and no PIN code.
      /// </summary>
      protected PersonsInfo GetOldMobilePersonInfoForDeletion(
         TypeCommon.PersonUniqueField identificationField,
         string id,
         Dictionary<NamePart, string> name,
         string key,
         string pinCode,
         string dialCode,
         string phoneNumber)
      {
         return new PersonsInfo
         {
            IdentificationField = identificationField,
            PhoneNumberAsKey = true,
            Id = CreatePersonId(id, true),
            Name = name,
            Keys = new System.Collections.Generic.List<KeyInfo>()
         };
      }

      protected string CreatePersonId(string id, bool phoneNumber = false)
      {
         return phoneNumber ?
            string.Format(PHONE_EXTENSION_ID_FORMAT, id) :
            id;
      }

      protected System.Collections.Generic.List<string> GetObjectNames<T>(System.Collections.Generic.List<T> items)
         where T : DBTypes.dbBaseTypeName
      {
         // Names come back in list order, which is the order they are hashed in LoadCreate.
         return items.Select(i => i.Navn).ToList();
      }

      protected void UpdatePerson(
         DBTypes.dbPerson person,
         string searchName,
         string pinCode)
      {
         person.Navn = searchName;

         // A blank or whitespace-only PIN turns the PIN off with value 0. Any other value is
         // parsed by Convert.ToInt32, which throws FormatException for non-numeric text and
         // OverflowException beyond the int range.
         if(string.IsNullOrEmpty(pinCode?.Trim()))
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

      protected void UpdateGroupAccessRights(
         ImportEditPerson editPerson,
         DBTypes.dbOIDDictionary personGroups,
         bool ignoreKeys = false)
      {
         // Rights are computed when ignoreKeys is set, or when the person has an active key and
         // either does not use the phone as key or both switches allow it. For example, with
         // m_UsePhoneNumberAsKey false and editPerson.UsePhoneNumberAsKey true, the person gets
         // empty lists even if keys are active.
         if(ignoreKeys ||
            (editPerson.Keys.Any(k => k.Aktiv) &&
            ((m_UsePhoneNumberAsKey && editPerson.UsePhoneNumberAsKey) ||
            !editPerson.UsePhoneNumberAsKey)))
         {
            // The calculator converts the import-side rights into group and validity-period
            // records for this person's OID against the given groups.
            m_GroupAccessRightsCalculator.Get(
               out List<DBTypes.dbPersonGruppe> personGroupsTemp,
               out List<DBTypes.dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriodsTemp,
               editPerson.Person.OID,
               editPerson.ImportGroupAccessRights,
               personGroups);

            editPerson.GroupAccessRights = personGroupsTemp;
            editPerson.GroupAccessRightsValidityPeriods = groupAccessRightsValidityPeriodsTemp;
         }
         else
         {
            // Failing the check clears all group rights and their validity periods.
            editPerson.GroupAccessRights = new List<DBTypes.dbPersonGruppe>();
            editPerson.GroupAccessRightsValidityPeriods = new List<DBTypes.dbGroupAccessRightValidityPeriods>();
         }
      }

      protected void UpdateValidityPeriods(ImportEditPerson editPerson)
      {
         // Overwrites ValidityPeriods with the calculator's filtered result from the import-side
         // periods.
         editPerson.ValidityPeriods = m_ValidityPeriodsCalculator.GetFiltered(editPerson.ImportValidityPeriods);
      }

      private string GetNormalKeyData(string key, string pinCode, string dialCode, string phoneNumber)
      {
         // An explicit key always wins. Otherwise the result is empty when the phone will serve as
         // key (switch on and both phone parts present), and the PIN code in every other case.
         if(!string.IsNullOrEmpty(key))
            return key;

         return m_UsePhoneNumberAsKey && !string.IsNullOrEmpty(dialCode) && !string.IsNullOrEmpty(phoneNumber) ?
            string.Empty : pinCode;
      }

      private string GetMobileKeyData(string dialCode, string phoneNumber)
      {
         // Non-empty only in the same case where GetNormalKeyData returns empty, so the phone
         // number then takes the place of the PIN as key data.
         return m_UsePhoneNumberAsKey && !string.IsNullOrEmpty(dialCode) && !string.IsNullOrEmpty(phoneNumber) ?
            GetPhoneNumberForKey(dialCode, phoneNumber) : string.Empty;
      }

      private void RemoveExpiredGroupAccessRightsValidityPeriods(List<DBTypes.dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods)
      {
         // One local-time instant is taken once, so every period is judged against the same
         // moment.
         var now = DateTime.Now;

         foreach(var grav in groupAccessRightsValidityPeriods)
         {
            foreach (var p in grav.ExceptionContainer.Elements)
            {
               if(CommonTypes.DataContracts.ExceptionPeriods.PeriodStatusCalculator.Get(p, now) == TypeCommon.PeriodStatus.Expired)
                  grav.ExceptionContainer.Elements.Remove(p);
            }
         }
      }
   }
}
