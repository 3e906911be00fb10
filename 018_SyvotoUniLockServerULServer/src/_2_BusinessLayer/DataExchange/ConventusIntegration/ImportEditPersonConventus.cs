/*
 * Turns Conventus webhook events into staged person edits. For every unit that the data cache
 * links to an event, it loads or creates the persons named by the event's member and booking key,
 * then adds or removes that unit's access right for the event's period. Edits collect in a
 * dictionary owned by the caller and keyed by person id, so several units or events that touch one
 * person merge into one ImportEditPerson. A cancelled booking with no member finds existing
 * persons through the period id instead. The overrides then decide whether each staged person is
 * updated, created or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class ImportEditPersonConventus : ImportEditPersonBase<IGroupAccessRightsCalculator<string>>, IImportEditPersonConventus
    {
        private readonly ImportDriverSetupConventus m_ImportDriverSetup;
        private readonly IDataCacheConventus m_DataCache;
        private readonly ImportConventusJsonUtils m_JsonUtils;
        /// <summary>
        /// Used only by LoadSpecific, to find persons by period id when a cancelled booking names
        /// no member.
        /// </summary>
        private readonly LoadPersonOidsDelegate m_LoadPersonOidsDelegate;

        /// <summary>
        /// The access-rights calculator is built from the setup's admittance units, and the setup's
        /// phone-number-as-key flag is passed to the base class.
        /// </summary>
        public ImportEditPersonConventus(ImportDriverSetupConventus importDriverSetup, IDataCacheConventus dataCache, IPersonSearchNameGenerator personSearchNameGenerator, LoadPersonDelegate loadPersonDelegate, LoadPersonOidsDelegate loadPersonOidsDelegate)
            : base(personSearchNameGenerator, loadPersonDelegate, new GroupAccessRightsCalculatorConventus(importDriverSetup.AdmittanceUnits), importDriverSetup.UsePhoneNumberAsKey)
        {
            m_ImportDriverSetup = importDriverSetup;
            m_DataCache = dataCache;
            m_LoadPersonOidsDelegate = loadPersonOidsDelegate;
            m_JsonUtils = new ImportConventusJsonUtils();
        }

        //------------------------------------------------------------------------
        public string BookingPersonName => "Conventus Booking";

        //------------------------------------------------------------------------
        public void LoadCreate(ConventusJsonEventBase jsonEvent, ref Dictionary<string, ImportEditPerson> editPersons)
        {
            // GetEventData fills these values; if it returns false the whole event is skipped and
            // editPersons is left unchanged.
            bool cancelled = false;
            DateTime? periodBegin = default(DateTime?);
            DateTime? periodEnd = default(DateTime?);
            string periodId = default(string);
            string periodName = default(string);
            if (m_JsonUtils.GetEventData(jsonEvent, ref cancelled, ref periodBegin, ref periodEnd, ref periodName, ref periodId))
            {
                var jsonMember = m_JsonUtils.GetMember(jsonEvent);
                // Each unit is handled on its own, so one event can grant or revoke rights on
                // several units, each identified by its unit id.
                foreach (var jsonUnit in m_DataCache.GetUnits(jsonEvent))
                {
                    var unitId = m_JsonUtils.GetUnitId(jsonUnit);
                    // SPECIAL CASE: Booking cancelation with no member present require loading single specific person for removal
                    if (m_JsonUtils.IsBooking(jsonEvent) && cancelled && jsonMember == null)
                    {
                        LoadSpecific(ref editPersons, periodId, unitId);
                    }
                    // MAIN: Load all impersonated persons for update / create
                    else
                    {
                        LoadCreateGeneral(ref editPersons, jsonEvent, jsonMember, periodBegin, periodEnd, periodId, periodName, cancelled, unitId);
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        public string CreateBookingPersonId(ConventusJsonEventBase jsonEvent)
        {
            // The event must be a booking with a key that has an empty Key and a non-empty Pin.
            // Otherwise the result is null, whereas CreateMemberPersonId returns string.Empty when
            // it fails.
            if (jsonEvent is ConventusJsonBookingBase bookingBase &&
                TryGetBookingKey(m_JsonUtils.GetKeys(bookingBase), out ConventusJsonKey jsonKeyBooking))
            {
                return CreatePersonId(m_JsonUtils.GetPinCode(jsonKeyBooking));
            }
            return null;
        }

        //------------------------------------------------------------------------
        public string CreateMemberPersonId(ConventusJsonEventBase jsonEvent, bool phoneNumber = false)
        {
            return CreateMemberPersonId(m_JsonUtils.GetMember(jsonEvent), phoneNumber);
        }

        //------------------------------------------------------------------------
        public string CreateMemberPersonId(ConventusJsonMember jsonMember, bool phoneNumber = false)
        {
            // The member's Id is read by property name; if it can't be read, the result is
            // string.Empty.
            if (ObjectUtils.GetProperty<ConventusJsonMember, int>(out int id, jsonMember, "Id"))
            {
                return CreatePersonId(id.ToString(), phoneNumber);
            }
            return string.Empty;
        }

        //------------------------------------------------------------------------
        public long GetOperatorCreator(ConventusJsonComputer jsonComputer)
        {
            // The operator is looked up from the data cache's computer id, the same lookup that
            // the LoadCreate calls below use.
            return m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId());
        }

        //------------------------------------------------------------------------
        public override void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups)
        {
            // Every person gets the same validity-control type before validity periods and group
            // rights are recalculated from the staged import rights.
            editPerson.Person.GyldighedsStyring = ValidityValues.LagType1;
            UpdateValidityPeriods(editPerson);
            UpdateGroupAccessRights(editPerson, personGroups, false);
            // A person left with neither group rights nor validity periods gets Key1 as the active
            // key.
            if (!editPerson.GroupAccessRights.Any() && !editPerson.GroupAccessRightsValidityPeriods.Any())
            {
                m_PersonKey.SetActiveKey(editPerson.Keys, KeyActiveNumber.Key1);
            }
        }

        //------------------------------------------------------------------------
        public override bool ShouldDeletePerson(ImportEditPerson editPerson)
        {
            // New persons are never deleted. An existing person is kept only when it isn't a
            // mobile person and has an active key, at least one group right and at least one
            // validity period. For example, an existing non-mobile person with an active key and
            // rights but no periods is deleted, and so is every existing mobile person.
            if (!editPerson.Person.IsNewObject())
            {
                if (!IsMobilePerson(editPerson.IdentificationValue))
                {
                    if (editPerson.Keys.Any(k => k.Aktiv) && editPerson.GroupAccessRights.Any())
                    {
                        return !editPerson.GroupAccessRightsValidityPeriods.Any();
                    }
                }
                return true;
            }
            return false;
        }

        //------------------------------------------------------------------------
        public override bool ShouldUpdateCreatePerson(ImportEditPerson editPerson) 
        {
            // Mobile persons are never updated or created here, and every other existing person is
            // updated. A new person is created only with an active key, group rights and validity
            // periods, so an event that only removes rights never creates anyone.
            if (!IsMobilePerson(editPerson.IdentificationValue))
            {
                if (editPerson.Person.IsNewObject())
                {
                    return editPerson.Keys.Any(k => k.Aktiv) && editPerson.GroupAccessRights.Any() && editPerson.GroupAccessRightsValidityPeriods.Any();
                }
                return true;
            }
            return false;
        }

        //------------------------------------------------------------------------
        private void LoadSpecific(ref Dictionary<string, ImportEditPerson> editPersons, string periodId, int primaryObjectId)
        {
            // Looks up the object ids of persons linked to the period id; if the lookup fails,
            // nothing is loaded or changed.
            var result = m_LoadPersonOidsDelegate(out List<long> objectIds, m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()), periodId);
            if (result.IsOk)
            {
                foreach (var objectId in objectIds)
                {
                    // Loads each person by object id; one that comes back as a new object was not
                    // found and is skipped.
                    var editPerson = LoadCreate(m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()), PersonUniqueField.Id, objectId, false, true, true);
                    if (!editPerson.Person.IsNewObject())
                    {
                        // Stamdata3 holds the person id written by UpdateMasterData, so persons
                        // found here share dictionary keys with the persons loaded by
                        // LoadCreateGeneral and merge with them.
                        var id = editPerson.MasterData[StamdataFieldNumber.Stamdata3];
                        if (!string.IsNullOrEmpty(id))
                        {
                            // If the id is already in the dictionary, that entry is kept, and the
                            // removal below applies to it and not to the copy just loaded.
                            if (!editPersons.ContainsKey(id))
                            {
                                editPersons[id] = editPerson;
                            }

                            // The removal uses a limited period built from periodId, with both
                            // dates set to DateTime.MinValue and an empty name.
                            var period = ImportEditPeriod.Limited(periodId, DateTime.MinValue, DateTime.MinValue, string.Empty);
                            m_GroupAccessRightsCalculator.Remove(editPersons[id].ImportGroupAccessRights, primaryObjectId.ToString(), period);
                        }
                    }
                }
            }
        }

        //------------------------------------------------------------------------
        private void LoadCreateGeneral(ref Dictionary<string, ImportEditPerson> editPersons, ConventusJsonEventBase jsonEvent, ConventusJsonMember jsonMember, DateTime? periodBegin, DateTime? periodEnd, string periodId, string periodName, bool cancelled, int primaryObjectId)
        {
            var jsonKeys = m_JsonUtils.GetKeys(jsonEvent);
            foreach (var personsInfo in GetPersonsInfos(jsonMember, jsonKeys, m_JsonUtils.IsBooking(jsonEvent)))
            {
                // Entries with a null or empty id are skipped.
                if (!string.IsNullOrEmpty(personsInfo?.Id))
                {
                    // Each person is loaded or created once per dictionary, and later units and
                    // events reuse the same edit, so rights add up on it.
                    if (!editPersons.ContainsKey(personsInfo.Id))
                    {
                        editPersons[personsInfo.Id] = LoadCreate(m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()), personsInfo.IdentificationField, personsInfo.Id, personsInfo.PhoneNumberAsKey, true, true);
                    }

                    // A limited period needs both dates; if either one is missing, the right is
                    // unlimited and keeps only the period name.
                    var period = periodBegin.HasValue && periodEnd.HasValue ? ImportEditPeriod.Limited(periodId, periodBegin.Value, periodEnd.Value, periodName) : ImportEditPeriod.Unlimited(periodName);
                    // A cancelled event revokes the unit's right for this period; any other event
                    // grants it.
                    if (cancelled)
                    {
                        m_GroupAccessRightsCalculator.Remove(editPersons[personsInfo.Id].ImportGroupAccessRights, primaryObjectId.ToString(), period);
                    }
                    else
                    {
                        m_GroupAccessRightsCalculator.Add(editPersons[personsInfo.Id].ImportGroupAccessRights, primaryObjectId.ToString(), period);
                    }
                    // Keys are only touched when the event carries keys. The text and the final
                    // flag passed for a key depend on its data: with empty data the text is blank
                    // and the flag is false.
                    if (jsonKeys.Any())
                    {
                        foreach (var keyInfo in personsInfo.Keys)
                        {
                            m_PersonKey.Create(editPersons[personsInfo.Id].Keys, keyInfo.Number, keyInfo.Data, KEY_CALCULATION_TYPE, !string.IsNullOrEmpty(keyInfo.Data) ? keyInfo.Text : string.Empty, !string.IsNullOrEmpty(keyInfo.Data));
                        }
                    }

                    // Master data is written before the search name is generated, because the name
                    // is built from it.
                    UpdateMasterData(editPersons[personsInfo.Id].MasterData, personsInfo);
                    UpdatePerson(editPersons[personsInfo.Id].Person, m_PersonSearchNameGenerator.GetSearchName(editPersons[personsInfo.Id].MasterData), personsInfo.PinCode);
                }
            }
        }

        //------------------------------------------------------------------------
        private List<PersonsInfo> GetPersonsInfos(ConventusJsonMember jsonMember, List<ConventusJsonKey> jsonKeys, bool isBooking)
        {
            var result = new List<PersonsInfo>();

            // This stays null when no booking key is found, so the member below then simply gets
            // the first non-null key.
            ConventusJsonKey jsonKeyBooking = null;
            if (isBooking && TryGetBookingKey(jsonKeys, out jsonKeyBooking))
            {
                // The booking person, identified by its PIN, is listed before any member persons.
                result.Add(GetBookingPersonInfo(jsonKeyBooking));
            }
            if (jsonMember != null)
            {
                // Members are identified by CprNumber and get the first key that is not the
                // booking key, so the booking PIN is not also given to the member.
                result.AddRange(GetMemberPersonsInfos(PersonUniqueField.CprNumber, jsonMember, jsonKeys?.FirstOrDefault(k => k != jsonKeyBooking)));
            }
            return result;
        }

        //------------------------------------------------------------------------
        private bool TryGetBookingKey(List<ConventusJsonKey> jsonKeys, out ConventusJsonKey jsonKeyBooking)
        {
            // A booking key is one with an empty Key and a non-empty Pin; a null list gives false.
            jsonKeyBooking = jsonKeys?.FirstOrDefault(k => string.IsNullOrEmpty(k.Key) && !string.IsNullOrEmpty(k.Pin));
            return jsonKeyBooking != null;
        }
        //------------------------------------------------------------------------
        private PersonsInfo GetBookingPersonInfo(ConventusJsonKey bookingJsonKey)
        {
            var pinCode = m_JsonUtils.GetPinCode(bookingJsonKey);
            // Booking persons are identified by Wiegand and keyed by an id made from the PIN. They
            // get the fixed booking name and have no key value or phone number.
            return GetNormalPersonInfo(
                PersonUniqueField.Wiegand, 
                CreatePersonId(pinCode), 
                new Dictionary<NamePart, string> { {NamePart.Full, BookingPersonName } },
                string.Empty,
                pinCode,
                string.Empty,
                string.Empty);
        }

        //------------------------------------------------------------------------
        private List<PersonsInfo> GetMemberPersonsInfos(PersonUniqueField personUniqueField, ConventusJsonMember jsonMember, ConventusJsonKey jsonKey)
        {
            // All values are read by property name through ObjectUtils.
            var memberId = ObjectUtils.GetProperty<ConventusJsonMember, int>(jsonMember, "Id").ToString();
            var memberName = ObjectUtils.GetProperty<ConventusJsonMember, string>(jsonMember, "Name");
            var key = ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Key");
            var pinCode = ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Pin");

            string dialCode = string.Empty, phoneNumberString = string.Empty;
            // Only the first phone number is used; if there is none, the dial code and number stay
            // empty.
            if (ObjectUtils.GetProperty(out List<ConventusJsonPhoneNumber> jsonPhoneNumbers, jsonMember, "PhoneNumbers") && jsonPhoneNumbers.Any()) 
            {
                var jsonPhoneNumber = jsonPhoneNumbers[0];
                dialCode = ObjectUtils.GetProperty<ConventusJsonPhoneNumber, string>(jsonPhoneNumber, "DialCode");
                phoneNumberString = ObjectUtils.GetProperty<ConventusJsonPhoneNumber, string>(jsonPhoneNumber, "Number");
            }
            
            // The base class builds the list of person infos from these values.
            return GetPersonsInfos(
                personUniqueField, 
                memberId, 
                new Dictionary<NamePart, string> { { NamePart.Full, memberName } },
                key,
                pinCode,
                dialCode,
                phoneNumberString);
        }

        //------------------------------------------------------------------------
        private void UpdateMasterData(LDPersonMasterData masterData, PersonsInfo personsInfo)
        {
            // Stamdata3 holds the person id that LoadSpecific reads back to match existing
            // persons.
            masterData[StamdataFieldNumber.Stamdata1] = personsInfo.Name[NamePart.Full];
            masterData[StamdataFieldNumber.Stamdata3] = personsInfo.Id;
        }
    }
}
