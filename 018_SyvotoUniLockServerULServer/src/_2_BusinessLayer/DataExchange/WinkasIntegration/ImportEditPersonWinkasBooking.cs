/*
 * Turns the owner of a Winkas calendar booking into a person import record, adds that booking's
 * time as access to the booked resource, and then decides the record's fate. LoadCreate takes the
 * owner's fields by property name and keeps one ImportEditPerson per person id in the caller's
 * dictionary, so several bookings by one owner add up in one record. For that record it adds an
 * access period for the resource and rewrites master data, keys and the person.
 * UpdatePersonAccessData later turns the gathered periods into validity and group rights.
 * ShouldDeletePerson and ShouldUpdateCreatePerson then decide, from keys, rights and periods,
 * whether to delete the person or store it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration.Api;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.SharedLibrary.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.WinkasIntegration
{
	public class ImportEditPersonWinkasBooking : ImportEditPersonBase<IGroupAccessRightsCalculator<string>>, IImportEditPersonWinkasBooking
	{
		private readonly ImportDriverSetupWinkas m_ImportDriverSetup;

		#region Constructors

		public ImportEditPersonWinkasBooking(ImportDriverSetupWinkas importDriverSetup, IPersonSearchNameGenerator personSearchNameGenerator, LoadPersonDelegate loadPersonDelegate)
			: base(personSearchNameGenerator, loadPersonDelegate, new GroupAccessRightsCalculatorWinkas(importDriverSetup.BookingResources), importDriverSetup.UsePhoneNumberAsKey)
		{
			m_ImportDriverSetup = importDriverSetup;
		}

		#endregion

		/// <summary>
		/// The dictionary is shared across calls, so each booking adds a period to a record that
		/// earlier bookings may already have made.
		/// </summary>
		public void LoadCreate(string resourceId, WinkasJsonCalendarbooking jsonCalendarbooking, WinkasJsonBookingOwner jsonBookingOwner, ref Dictionary<string, ImportEditPerson> editPersons)
		{
			string company = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "CompanyName");

			foreach (var personsInfo in GetPersonsInfos(jsonBookingOwner))
			{
				DateTime? beginDateTime = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, DateTime?>(jsonCalendarbooking, "BeginDateTime");
				DateTime? endDateTime = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, DateTime?>(jsonCalendarbooking, "EndDateTime");
				string description = ObjectUtils.GetProperty<WinkasJsonCalendarbooking, string>(jsonCalendarbooking, "Description");

				// Only the first booking seen for an id creates the record; later bookings for
				// that id only add periods and rewrite the data.
				if (!editPersons.ContainsKey(personsInfo.Id))
				{
					editPersons[personsInfo.Id] = LoadCreate(m_ImportDriverSetup.GetOperatorCreator(), PersonUniqueField.OIDExternal, personsInfo.Id, personsInfo.PhoneNumberAsKey, false, true);
				}

				// The period is limited only when both begin and end are present; a booking with a
				// begin but a null end gets an unlimited period.
				ImportEditPeriod period = beginDateTime.HasValue && endDateTime.HasValue
					? ImportEditPeriod.Limited(null, beginDateTime.Value, endDateTime.Value, description)
					: ImportEditPeriod.Unlimited(description);

				m_GroupAccessRightsCalculator.Add(editPersons[personsInfo.Id].ImportGroupAccessRights, resourceId, period);

				UpdateMasterData(editPersons[personsInfo.Id].MasterData, personsInfo, company);

				foreach (KeyInfo key in personsInfo.Keys)
				{
					// Key text is kept and the final flag is true only when the key has data; a
					// key with empty Data gets empty text and false.
					m_PersonKey.Create(editPersons[personsInfo.Id].Keys, key.Number, key.Data, KEY_CALCULATION_TYPE, !string.IsNullOrEmpty(key.Data) ? key.Text : string.Empty, !string.IsNullOrEmpty(key.Data));
				}

				UpdatePerson(
					editPersons[personsInfo.Id].Person,
					m_PersonSearchNameGenerator.GetSearchName(editPersons[personsInfo.Id].MasterData),
					personsInfo.PinCode);
			}
		}

		/// <summary>
		/// Yields an empty string when OwnerId cannot be read; otherwise, for example, OwnerId 42
		/// is handed on as "42" with the phone-number flag.
		/// </summary>
		public string CreatePersonId(WinkasJsonBookingOwner jsonBookingOwner, bool phoneNumber = false)
		{
			int ownerId = 0;

			if (ObjectUtils.GetProperty<WinkasJsonBookingOwner, int>(out ownerId, jsonBookingOwner, "OwnerId"))
			{
				return CreatePersonId(ownerId.ToString(), phoneNumber);
			}

			return string.Empty;
		}

		public override void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups)
		{
			// Validity is switched off here, before the periods are applied in the next two calls.
			editPerson.Person.GyldighedsStyring = ValidityValues.NoEvaluation;

			UpdateValidityPeriods(editPerson);
			UpdateGroupAccessRights(editPerson, personGroups, false);

			// With neither group rights nor validity periods left, no key is made active.
			if (!editPerson.GroupAccessRights.Any() && !editPerson.GroupAccessRightsValidityPeriods.Any())
			{
				m_PersonKey.SetActiveKey(editPerson.Keys, KeyActiveNumber.NoKey);
			}
		}

		/// <summary>
		/// A record that has not been stored yet is never deleted here; a stored one is deleted if
		/// it has no active key, no group rights or no validity periods.
		/// </summary>
		public override bool ShouldDeletePerson(ImportEditPerson editPerson)
		{
			if (!editPerson.Person.IsNewObject())
			{
				if (editPerson.Keys.All(k => !k.Aktiv) || !editPerson.GroupAccessRights.Any() || !editPerson.GroupAccessRightsValidityPeriods.Any())
				{
					return true;
				}
			}
			
			return false;
		}

		public override bool ShouldUpdateCreatePerson(ImportEditPerson editPerson)
		{
			// Exactly the inverse of the delete test: an active key, group rights and validity
			// periods must all be present.
			return editPerson.Keys.Any(k => k.Aktiv) && editPerson.GroupAccessRights.Any() && editPerson.GroupAccessRightsValidityPeriods.Any();
		}

		#region Private

		private List<PersonsInfo> GetPersonsInfos(WinkasJsonBookingOwner jsonBookingOwner)
		{
			string id = ObjectUtils.GetProperty<WinkasJsonBookingOwner, int>(jsonBookingOwner, "OwnerId").ToString();
			string firstName = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "FirstName");
			string lastName = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "LastName");
			string key = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "Key");
			string pinCode = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "PinCode");
			string phoneNumber = ObjectUtils.GetProperty<WinkasJsonBookingOwner, string>(jsonBookingOwner, "Mobile");

			// The first and last name go in as name parts, and the base builder returns the infos
			// for this owner, with the default dial code joined to the mobile number.
			return GetPersonsInfos(PersonUniqueField.OIDExternal, id, new Dictionary<NamePart, string> { { NamePart.First, firstName }, { NamePart.Last, lastName } }, key, pinCode, DEFAULT_DIAL_CODE, phoneNumber);
		}

		/// <summary>
		/// The fields are overwritten on every booking, so the company from the last booking
		/// handled for a person is the one that remains.
		/// </summary>
		private void UpdateMasterData(LDPersonMasterData masterData, PersonsInfo personsInfo, string company)
		{
			masterData[StamdataFieldNumber.FirstName] = personsInfo.Name[NamePart.First];
			masterData[StamdataFieldNumber.LastName] = personsInfo.Name[NamePart.Last];
			masterData[StamdataFieldNumber.OIDExternal] = personsInfo.Id;
			masterData[StamdataFieldNumber.Company] = company;
		}

		#endregion
	}
}
