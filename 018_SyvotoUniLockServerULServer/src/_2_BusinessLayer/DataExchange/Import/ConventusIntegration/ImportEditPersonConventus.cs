/*
 * Turns Conventus webhook events into person edits for the import. For each unit the data cache
 * returns for an event, LoadCreate reads the period and unit id. For a cancelled booking with no
 * member, it strips that unit's period from the persons the OID lookup finds for the period.
 * Otherwise it builds booking and member persons and adds or removes the unit's period in their
 * group access rights. Edits collect in the caller's dictionary, keyed by person id, so several
 * events can merge into one edit. UpdatePersonAccessData then derives validity, group rights and
 * key activity, and the delete and update-or-create decisions go to
 * ImportPersonPersistenceConventus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration.Webhook;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration {

  /// <summary>
  /// The generic argument types the group access rights calculator by string keys, so unit ids are
  /// always passed to it as strings.
  /// </summary>
  public class ImportEditPersonConventus : 
    ImportEditPersonBase<IGroupAccessRightsCalculator<string>>, 
    IImportEditPersonConventus {
    #region Constants
    
    /// <summary>
    /// Matches identification values that end in a space followed by "(Mobil)", e.g. "12345
    /// (Mobil)". IsMobilePerson applies it case-insensitively.
    /// </summary>
    private const string PhoneExtensionIDRegex = @"(.* \(Mobil\)$)";

    #endregion


    #region Private Attributes

    private readonly ImportDriverSetupConventus m_ImportDriverSetup;
    private readonly IDataCacheConventus m_DataCache;
    private readonly ImportConventusJsonUtils m_JsonUtils;

    /// <summary>
    /// Looks up person OIDs by operator creator and period id. It is called only from LoadSpecific,
    /// that is, for a cancelled booking without a member.
    /// </summary>
    private readonly LoadPersonOidsDelegate m_LoadPersonOidsDelegate;

    private readonly IImportPersonPersistence m_ImportPersonPersistence;

    #endregion


    #region Constructors

    /// <summary>
    /// The group access rights calculator is built from the driver setup's admittance units, and
    /// UsePhoneNumberAsKey goes to the base. The JSON utils and the persistence rules are created
    /// here rather than passed in.
    /// </summary>
    public ImportEditPersonConventus(
      ImportDriverSetupConventus   importDriverSetup, 
      IDataCacheConventus          dataCache,
      IPersonSearchNameGenerator   personSearchNameGenerator, 
      LoadPersonDelegate           loadPersonDelegate, 
      LoadPersonOidsDelegate       loadPersonOidsDelegate
    ) : base(
      personSearchNameGenerator, 
      loadPersonDelegate, 
      new GroupAccessRightsCalculatorConventus(importDriverSetup.AdmittanceUnits), 
      importDriverSetup.UsePhoneNumberAsKey
    ) {
      m_ImportDriverSetup = importDriverSetup;
      m_DataCache = dataCache;
      m_LoadPersonOidsDelegate = loadPersonOidsDelegate;

      m_JsonUtils = new ImportConventusJsonUtils();

      m_ImportPersonPersistence = new ImportPersonPersistenceConventus();
    }

    #endregion


    #region Interface Properties

    /// <summary>
    /// Fixed full name given to every person created from a booking PIN (see GetBookingPersonInfo).
    /// </summary>
    public string BookingPersonName => "Conventus Booking";

    #endregion


    #region Interface Methods

    /// <summary>
    /// editPersons is filled in place and keyed by person id. An entry already present is reused,
    /// so repeated events for the same person merge into one edit.
    /// </summary>
    public void LoadCreate(
      ConventusJsonEventBase                       jsonEvent, 
      ref Dictionary<string, ImportEditPerson>     editPersons
    ) {
      var isBooking = m_JsonUtils.IsBooking(jsonEvent);
      var jsonMember = m_JsonUtils.GetMember(jsonEvent);

      // One event can cover several units, and each is handled on its own. A unit whose event data
      // or unit id cannot be read is skipped.
      foreach (var jsonUnit in m_DataCache.GetUnits(jsonEvent)) {

        if (
          m_JsonUtils.GetEventData(out var cancelled, out var periodBegin, out var periodEnd, out var periodName, out var periodId, jsonEvent, jsonUnit) &&
          m_JsonUtils.GetUnitId(out var primaryObjectId, jsonUnit)
        ) {
          // A cancelled booking without a member names no persons, so they are found by period id
          // instead. Every other case, including a cancellation that has a member, takes the
          // general path.
          if (isBooking && cancelled && jsonMember == null) {
            LoadSpecific(ref editPersons, periodId, primaryObjectId);
          } else {
            LoadCreateGeneral(ref editPersons, jsonEvent, jsonMember, periodBegin, periodEnd, periodId, periodName, cancelled, primaryObjectId);
          }
        }
      }
    }

    /// <summary>
    /// Returns null unless the event is a booking that carries a booking PIN. The id is built from
    /// the PIN code with the phone-number flag off.
    /// </summary>
    public string CreateBookingPersonId(ConventusJsonEventBase jsonEvent) {
      if (jsonEvent is ConventusJsonBookingBase && m_JsonUtils.TryGetBookingPin(jsonEvent, out var bookingKey)) {
        return CreatePersonId(
          m_JsonUtils.GetPinCode(bookingKey),
          false
        );
      }
      return null;
    }

    public string CreateMemberPersonId(ConventusJsonEventBase jsonEvent, bool phoneNumber = false) {
      return CreateMemberPersonId(
        m_JsonUtils.GetMember(jsonEvent), 
        phoneNumber
      );
    }

    /// <summary>
    /// Returns an empty string, not null as CreateBookingPersonId does, when the member's Id cannot
    /// be read as an int.
    /// </summary>
    public string CreateMemberPersonId(ConventusJsonMember jsonMember, bool phoneNumber = false) {
      if (!ObjectUtils.GetProperty(out int memberId, jsonMember, "Id", null)) return string.Empty;

      return CreatePersonId(
        memberId.ToString(),
        phoneNumber
      );
    }

    /// <summary>
    /// jsonComputer is not used here. The creator comes from the computer id held in the data
    /// cache.
    /// </summary>
    public long GetOperatorCreator(ConventusJsonComputer jsonComputer) {
      return m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId());
    }

    #endregion


    #region Public Methods

    /// <summary>
    /// Validity control is reset to None and rebuilt from the validity periods, then the group
    /// rights are recalculated.
    /// </summary>
    public override void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups) {
      editPerson.Person.GyldighedsStyring = ValidityValues.None;

      UpdateValidityPeriods(editPerson);
      UpdateGroupAccessRights(editPerson, personGroups, false);

      // This must run after UpdateGroupAccessRights. A person left with no group right gets no
      // active key, which in turn feeds the active-key check in ShouldDeletePerson and
      // ShouldUpdateCreatePerson.
      if (!editPerson.GroupAccessRights.Any()) {
        PersonKey.SetActiveKey(editPerson.Keys, KeyActiveNumber.None);
      }
    }

    /// <summary>
    /// The deletion decision is delegated with four facts: whether the person is unsaved, is a
    /// mobile person, has an active key, and has any group right.
    /// </summary>
    public override bool ShouldDeletePerson(ImportEditPerson editPerson) {
      return m_ImportPersonPersistence.ShouldDeletePerson(
        editPerson.Person.IsNewObject(),
        IsMobilePerson(editPerson.IdentificationValue),
        editPerson.Keys.Any(k => k.Aktiv),
        editPerson.GroupAccessRights.Any()
      );
    }

    public override bool ShouldUpdateCreatePerson(ImportEditPerson editPerson) {
      return m_ImportPersonPersistence.ShouldUpdateCreatePerson(
        IsMobilePerson(editPerson.IdentificationValue),
        editPerson.Keys.Any(k => k.Aktiv),
        editPerson.GroupAccessRights.Any()
      );
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// identificationValue must not be null, since ToString is called on it.
    /// </summary>
    private static bool IsMobilePerson(object identificationValue) {
      return Regex.IsMatch(
        identificationValue.ToString(),
        PhoneExtensionIDRegex,
        RegexOptions.IgnoreCase
      );
    }

    /// <summary>
    /// For each OID the lookup returns, loads the person and removes the unit for this period.
    /// Unsaved persons and persons with an empty Field_3 are skipped. Nothing happens when the
    /// lookup result is not IsOk.
    /// </summary>
    private void LoadSpecific(
      ref Dictionary<string, ImportEditPerson>     editPersons, 
      string                                       periodId, 
      int                                          primaryObjectId 
    ) {
      if (m_LoadPersonOidsDelegate(
        out var personOids,
        m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()),
        periodId
      ).IsOk) {

        foreach (var personOid in personOids) {
          var editPerson = LoadCreate(
            m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()),
            PersonUniqueField.OID,
            personOid,
            false,
            true,
            true
          );

          if (!editPerson.Person.IsNewObject()) {
            // Field_3 holds the person id written by UpdateMasterData, so persons found here share
            // dictionary keys with the general path.
            var id = editPerson.MasterData[MasterDataFieldNumber.Field_3];

            if (!string.IsNullOrEmpty(id)) {

              // An edit already in the dictionary wins over the freshly loaded one, which keeps
              // the changes made by earlier events.
              if (!editPersons.ContainsKey(id)) {
                editPersons[id] = editPerson;
              }

              // For Remove, the period is built from its id alone, with DateTime.MinValue dates
              // and an empty name.
              var editPeriod = ImportEditPeriod.Limited(
                periodId, 
                DateTime.MinValue, 
                DateTime.MinValue, 
                string.Empty
              );

              GroupAccessRightsCalculator.Remove(
                editPersons[id].ImportGroupAccessRights,
                primaryObjectId.ToString(),
                editPeriod
              );
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds the booking and member persons for one unit of an event and loads each person only
    /// once per id. It then adds or removes the unit for the event's period, creates keys, and
    /// refreshes name, id and PIN.
    /// </summary>
    private void LoadCreateGeneral(
      ref Dictionary<string, ImportEditPerson>     editPersons, 
      ConventusJsonEventBase                       jsonEvent,
      ConventusJsonMember                          jsonMember,
      DateTime?                                    periodBegin,
      DateTime?                                    periodEnd,
      string                                       periodId,
      string                                       periodName,
      bool                                         cancelled,
      int                                          primaryObjectId
    ) {
      var jsonKeys = m_JsonUtils.GetKeys(jsonEvent);

      foreach (var personsInfo in GetPersonsInfos(jsonMember, jsonKeys, m_JsonUtils.IsBooking(jsonEvent))) {
        // Entries that are null or have an empty id are skipped.
        if (string.IsNullOrEmpty(personsInfo?.Id)) continue;

        if (!editPersons.ContainsKey(personsInfo.Id)) {
          editPersons[personsInfo.Id] = LoadCreate(
            m_ImportDriverSetup.GetOperatorCreator(m_DataCache.GetComputerId()),
            personsInfo.IdentificationField,
            personsInfo.Id,
            personsInfo.PhoneNumberAsKey,
            true,
            true
          );
        }

        // When both dates are present, the result is a limited period carrying the id and dates.
        // If either date is missing, access is unlimited and the period id is dropped.
        var editPeriod = periodBegin.HasValue && periodEnd.HasValue ?
          ImportEditPeriod.Limited(periodId, periodBegin.Value, periodEnd.Value, periodName) :
          ImportEditPeriod.Unlimited(periodName);

        // A cancellation removes this unit and period from the person's imported rights; otherwise
        // they are added.
        if (cancelled) {
          GroupAccessRightsCalculator.Remove(
            editPersons[personsInfo.Id].ImportGroupAccessRights,
            primaryObjectId.ToString(),
            editPeriod
          );
        } else {
          GroupAccessRightsCalculator.Add(
            editPersons[personsInfo.Id].ImportGroupAccessRights,
            primaryObjectId.ToString(),
            editPeriod
          );
        }

        // Keys are created only when the event carries keys. A key with data is active and keeps
        // its text, while a key without data is inactive with empty text.
        if (jsonKeys.Any()) {
          foreach (var keyInfo in personsInfo.Keys) {
            PersonKey.Create(
              editPersons[personsInfo.Id].Keys,
              keyInfo.Number,
              keyInfo.Data,
              KeyCalculationType,
              !string.IsNullOrEmpty(keyInfo.Data) ? keyInfo.Text : string.Empty,
              !string.IsNullOrEmpty(keyInfo.Data)
            );
          }
        }

        // Master data is updated first because the search name passed to UpdatePerson is generated
        // from it.
        UpdateMasterData(editPersons[personsInfo.Id].MasterData, personsInfo);
        UpdatePerson(
          editPersons[personsInfo.Id].Person,
          PersonSearchNameGenerator.GetSearchName(editPersons[personsInfo.Id].MasterData),           
          personsInfo.PinCode
        );
      }
    }

    /// <summary>
    /// Returns a booking person first, for a booking with a booking PIN key, followed by the
    /// member's persons. The member is given the first key that is not the booking key.
    /// </summary>
    private List<PersonsInfo> GetPersonsInfos(
      ConventusJsonMember      jsonMember,
      List<ConventusJsonKey>   jsonKeys,
      bool                     isBooking
    ) {
      List<PersonsInfo> personInfos = new List<PersonsInfo>();

      // Stays null when there is no booking key, so the member then simply gets the first key in
      // the list.
      ConventusJsonKey jsonKeyBooking = null;

      if (isBooking && m_JsonUtils.TryGetBookingPin(jsonKeys, out jsonKeyBooking)) {
        personInfos.Add(GetBookingPersonInfo(jsonKeyBooking));
      }

      // With no key list, jsonKeys?. yields a null key for the member.
      if (jsonMember != null) {
        personInfos.AddRange(
          GetMemberPersonsInfos(
            PersonUniqueField.PersonNumber,
            jsonMember,
            jsonKeys?.FirstOrDefault(k => k != jsonKeyBooking)
          )
        );
      }

      return personInfos;
    }

    /// <summary>
    /// A booking person is identified by UniqueID, with an id built from the PIN, so the same PIN
    /// maps to the same person across events.
    /// </summary>
    private PersonsInfo GetBookingPersonInfo(ConventusJsonKey bookingJsonKey) {
      var pin = m_JsonUtils.GetPinCode(bookingJsonKey);
      
      return GetNormalPersonInfo(
        PersonUniqueField.UniqueID,
        CreatePersonId(pin, false),
        new Dictionary<NamePart, string> { { NamePart.Full, BookingPersonName } },
        string.Empty,
        pin,
        string.Empty,
        string.Empty
      );
    }

    private List<PersonsInfo> GetMemberPersonsInfos(
      PersonUniqueField       personUniqueField,
      ConventusJsonMember     jsonMember,
      ConventusJsonKey        jsonKey
    ) {
      // The id is the member's int Id as text. Name, key code and PIN are read by property name.
      var id = ObjectUtils.GetProperty<ConventusJsonMember, int>(jsonMember, "Id", null).ToString();
      var name = ObjectUtils.GetProperty<ConventusJsonMember, string>(jsonMember, "Name", null);

      var keyCode = ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Key", null);
      var pin = ObjectUtils.GetProperty<ConventusJsonKey, string>(jsonKey, "Pin", null);

      var dialCode = string.Empty;
      var number = string.Empty;

      // Only the first phone number is used. Dial code and number stay empty when the member has
      // none.
      if (ObjectUtils.GetProperty(out List<ConventusJsonPhoneNumber> phoneNumbers, jsonMember, "PhoneNumbers", null) && phoneNumbers.Any()) {
        var jsonPhoneNumber = phoneNumbers[0];

        dialCode = ObjectUtils.GetProperty<ConventusJsonPhoneNumber, string>(jsonPhoneNumber, "DialCode", null);
        number = ObjectUtils.GetProperty<ConventusJsonPhoneNumber, string>(jsonPhoneNumber, "Number", null);
      }

      return GetPersonsInfos(
        personUniqueField,
        id,
        new Dictionary<NamePart, string> { { NamePart.Full, name } },
        keyCode,
        pin,
        dialCode,
        number
      );
    }

    /// <summary>
    /// Field_1 gets the full name and Field_3 the person id, and LoadSpecific reads Field_3 back as
    /// the dictionary key.
    /// </summary>
    private void UpdateMasterData(LDPersonMasterData masterData, PersonsInfo personsInfo) {
      masterData[MasterDataFieldNumber.Field_1] = personsInfo.Name[NamePart.Full];
      masterData[MasterDataFieldNumber.Field_3] = personsInfo.Id;
    }

    #endregion

  }
}
