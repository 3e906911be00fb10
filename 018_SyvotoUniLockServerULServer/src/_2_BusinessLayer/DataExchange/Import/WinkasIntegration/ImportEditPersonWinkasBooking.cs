/*
 * Turns one calendar booking and its owner into an edit-person record keyed by person id, and adds
 * an access right for the booked resource that is either time-limited or unlimited. LoadCreate
 * creates the record the first time an owner appears in the shared dictionary. It then adds access
 * rights, master data, keys and the search name to that record, so bookings with the same owner
 * build up on one entry. UpdatePersonAccessData later clears validity control, recomputes periods
 * and group rights, and deactivates keys when no group rights remain. ShouldDeletePerson and
 * ShouldUpdateCreatePerson then decide from the active keys and group rights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
  public class ImportEditPersonWinkasBooking : ImportEditPersonBase<IGroupAccessRightsCalculator<string>>, IImportEditPersonWinkasBooking
  {
    /// <summary>
    /// Supplies the operator creator for new persons; the booking resources and the
    /// phone-number-as-key flag go to the base in the constructor.
    /// </summary>
    private readonly ImportDriverSetupWinkas m_ImportDriverSetup;

    /// <summary>
    /// Builds the group access rights calculator from the setup's booking resources and hands the
    /// setup's phone-number-as-key flag to the base.
    /// </summary>
    public ImportEditPersonWinkasBooking(ImportDriverSetupWinkas importDriverSetup, IPersonSearchNameGenerator personSearchNameGenerator, 
                                         LoadPersonDelegate loadPersonDelegate) :
      base(personSearchNameGenerator, loadPersonDelegate, new GroupAccessRightsCalculatorWinkas(importDriverSetup.BookingResources), importDriverSetup.UsePhoneNumberAsKey)
    {
      m_ImportDriverSetup = importDriverSetup;
    }

    /// <summary>
    /// Called once per booking with the same dictionary, so several bookings of one owner merge
    /// into a single entry.
    /// </summary>
    public void LoadCreate(string resourceId, WinkasJsonCalendarbooking jsonCalendarBooking, WinkasJsonBookingOwner jsonBookingOwner, ref Dictionary<string, ImportEditPerson> editPersons)
    {
      string company = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "CompanyName");

      foreach (PersonsInfo personInfo in GetPersonsInfos(jsonBookingOwner))
      {
        DateTime? beginDateTime = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, DateTime?>(jsonCalendarBooking, "BeginDateTime");
        DateTime? endDateTime = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, DateTime?>(jsonCalendarBooking, "EndDateTime");
        string description = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, string>(jsonCalendarBooking, "Description");

        // A person is created only on first sight; later bookings reuse the entry, while master
        // data, keys and search name are written again each time.
        if (!editPersons.ContainsKey(personInfo.Id))
        {
          editPersons[personInfo.Id] = LoadCreate(m_ImportDriverSetup.GetOperatorCreator(), PersonUniqueField.PersonId, personInfo.Id, personInfo.PhoneNumberAsKey, false, true);
        }

        // Both ends must be present for a limited period; a booking with a begin time but no end
        // time becomes an unlimited period that keeps its description.
        ImportEditPeriod period = (beginDateTime.HasValue && endDateTime.HasValue) ? ImportEditPeriod.Limited(null, beginDateTime.Value, endDateTime.Value, description) :
                                                                                     ImportEditPeriod.Unlimited(description);
        GroupAccessRightsCalculator.Add(editPersons[personInfo.Id].ImportGroupAccessRights, resourceId, period);

        UpdateMasterData(editPersons[personInfo.Id].MasterData, personInfo, company);
        foreach (KeyInfo key in personInfo.Keys)
        {
          // Key text and the last flag both depend on key data: with empty data the text is empty
          // and the flag false.
          PersonKey.Create(editPersons[personInfo.Id].Keys, key.Number, key.Data, KeyCalculationType, !string.IsNullOrEmpty(key.Data) ? key.Text : string.Empty, !string.IsNullOrEmpty(key.Data));
        }

        // Runs after UpdateMasterData so the search name reflects the names just written.
        UpdatePerson(editPersons[personInfo.Id].Person, PersonSearchNameGenerator.GetSearchName(editPersons[personInfo.Id].MasterData), personInfo.PinCode);
      }
    }

    /// <summary>
    /// Returns an empty string when OwnerId cannot be read; otherwise the number becomes a string
    /// and goes to the base overload with the phone flag.
    /// </summary>
    public string CreatePersonId(WinkasJsonBookingOwner jsonBookingOwner, bool phoneNumber = false)
    {
      int ownerId;
      if (!ObjectUtils.GetProperty<WinkasJsonBookingOwner, int>(out ownerId, jsonBookingOwner, "OwnerId"))
      {
        return string.Empty;
      }

      return CreatePersonId(ownerId.ToString(), phoneNumber);
    }

    public override void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups)
    {
      // Validity control is cleared before periods and group rights are recomputed from the
      // collected bookings.
      editPerson.Person.GyldighedsStyring = ValidityValues.None;

      UpdateValidityPeriods(editPerson);
      UpdateGroupAccessRights(editPerson, personGroups, false);

      // With no group rights no key stays active, which makes ShouldUpdateCreatePerson false and
      // ShouldDeletePerson true for an existing person.
      if (!editPerson.GroupAccessRights.Any())
      {
        PersonKey.SetActiveKey(editPerson.Keys, KeyActiveNumber.None);
      }
    }

    public override bool ShouldDeletePerson(ImportEditPerson editPerson)
    {
      // A new person is never deleted; an existing one is deleted when it lacks either an active
      // key or any group right.
      return !editPerson.Person.IsNewObject() && (!editPerson.Keys.Any(k => k.Aktiv) ||
                                                    !editPerson.GroupAccessRights.Any());
    }

    public override bool ShouldUpdateCreatePerson(ImportEditPerson editPerson)
    {
      // Both are required, so a person with a key but no bookings is neither created nor updated.
      return (editPerson.Keys.Any(k => k.Aktiv) && editPerson.GroupAccessRights.Any());
    }

    private List<PersonsInfo> GetPersonsInfos(WinkasJsonBookingOwner jsonBookingOwner)
    {
      string id = ObjectUtils.GetProperty<WinkasJsonBookingOwner, int>(jsonBookingOwner, "OwnerId").ToString();

      Dictionary<NamePart, string> name = new Dictionary<NamePart, string>
      {
        { NamePart.First, ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "FirstName")},
        { NamePart.Last, ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "LastName")},
      };

      string key = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "Key");
      string pinCode = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "PinCode");
      string phoneNumber = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "Mobile");

      // The mobile number is passed with DefaultDialCode.
      return GetPersonsInfos(PersonUniqueField.PersonId, id, name, key, pinCode, DefaultDialCode, phoneNumber);
    }

    private void UpdateMasterData(LDPersonMasterData masterData, PersonsInfo personsInfo, string company)
    {
      masterData[MasterDataFieldNumber.PersonName1] = personsInfo.Name[NamePart.First];
      masterData[MasterDataFieldNumber.PersonName2] = personsInfo.Name[NamePart.Last];
      masterData[MasterDataFieldNumber.PersonId] = personsInfo.Id;
      masterData[MasterDataFieldNumber.Company] = company;
    }
  }
}
