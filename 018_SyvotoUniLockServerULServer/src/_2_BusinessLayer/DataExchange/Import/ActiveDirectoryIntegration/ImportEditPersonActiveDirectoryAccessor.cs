using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Turns each directory person into an import person keyed by its objectGUID (kept in the
    /// ImportKeyNumber master data field): the configured source attributes fill master data fields,
    /// keys, PIN, picture path and expiry, and the memberships of the mapped directory groups give
    /// the person groups.
    /// </summary>
    public class ImportEditPersonActiveDirectoryAccessor : ImportEditPersonBase<ImportEditPersonActiveDirectoryAccessor.GroupAccessRightsCalculatorActiveDirectory>, IImportEditPersonActiveDirectoryAccessor
    {
        private const string ObjectGuidProperty = "objectGUID";
        private const string ValidityPeriodName = "Active Directory";

        private static readonly Dictionary<ActiveDirectorySourceFieldId, KeyNumber> KeyFields = new Dictionary<ActiveDirectorySourceFieldId, KeyNumber>
        {
            { ActiveDirectorySourceFieldId.FieldNormalKeyData, KeyNumber.NormalKey },
            { ActiveDirectorySourceFieldId.FieldSecondKeyData, KeyNumber.KeyNumberTwo },
            { ActiveDirectorySourceFieldId.FieldThirdKeyData, KeyNumber.KeyNumberThree },
            { ActiveDirectorySourceFieldId.FieldFourthKeyData, KeyNumber.KeyNumberFour },
        };

        private readonly ImportDriverSetupActiveDirectory m_ImportDriverSetup;
        private readonly IPersonIdentificationInfo m_PersonIdentificationInfo;

        public ImportEditPersonActiveDirectoryAccessor(ImportDriverSetupActiveDirectory importDriverSetup, IPersonSearchNameGenerator personSearchNameGenerator, LoadPersonDelegate loadPersonDelegate,
            long operatorCreator, Dictionary<string, string> groupGuidAndDistinguishedNames, IPersonIdentificationInfo personIdentificationInfo)
            : base(personSearchNameGenerator, loadPersonDelegate, new GroupAccessRightsCalculatorActiveDirectory(importDriverSetup.AccessRightsAdGroups), false)
        {
            m_ImportDriverSetup = importDriverSetup;
            m_PersonIdentificationInfo = personIdentificationInfo;
            OperatorCreator = operatorCreator;
        }

        public long OperatorCreator { get; private set; }

        /// <summary>
        /// memberOfList holds the GUIDs of the mapped directory groups the person is a member of.
        /// </summary>
        public void LoadCreate(DirectoryEntry adPerson, List<string> memberOfList, ref Dictionary<string, ImportEditPerson> editPersons)
        {
            string guid = adPerson.GetPropertyValue(ObjectGuidProperty);
            if (string.IsNullOrEmpty(guid))
                return;

            if (!editPersons.ContainsKey(guid))
            {
                // A person imported before is loaded by its OID, a new one by the synchronization's
                // own identification; one found by neither is created.
                var identification = m_PersonIdentificationInfo.GetPersonIdentificationInfo(adPerson);
                editPersons[guid] = (identification.PersonOid != 0 || string.IsNullOrEmpty(identification.Value))
                    ? LoadCreate(OperatorCreator, PersonUniqueField.Oid, identification.PersonOid, false)
                    : LoadCreate(OperatorCreator, identification.UniqueField, identification.Value, false);
            }

            var editPerson = editPersons[guid];
            editPerson.MasterData[MasterDataFieldNumber.ImportKeyNumber] = guid;

            string pinCode = null;
            foreach (var sourceField in m_ImportDriverSetup.ActiveDirectorySourceFields.Where(f => !string.IsNullOrWhiteSpace(f.Value)))
            {
                string value = adPerson.GetPropertyValue(sourceField.Value);
                if (KeyFields.TryGetValue(sourceField.Key, out KeyNumber keyNumber))
                {
                    // A key without data is kept inactive and without text.
                    PersonKey.Create(editPerson.Keys, keyNumber, value, KeyCalculationType, string.Empty, !string.IsNullOrEmpty(value));
                }
                else if (sourceField.Key == ActiveDirectorySourceFieldId.FieldPinCode)
                {
                    // Only a number is a PIN; anything else leaves the PIN off.
                    pinCode = int.TryParse(value, out _) ? value : null;
                }
                else if (sourceField.Key == ActiveDirectorySourceFieldId.FieldValidityExpires)
                {
                    SetValidity(editPerson, value);
                }
                else if (sourceField.Key == ActiveDirectorySourceFieldId.FieldPicturePath)
                {
                    editPerson.MasterData[MasterDataFieldNumber.Image] = value;
                }
                else
                {
                    // Field1 to Field13 are the master data fields of the same number.
                    editPerson.MasterData[(MasterDataFieldNumber)(byte)sourceField.Key] = value;
                }
            }

            UpdatePerson(editPerson.Person, PersonSearchNameGenerator.GetSearchName(editPerson.MasterData), pinCode);

            if (m_ImportDriverSetup.ImportGroupAccessRights)
            {
                GroupAccessRightsCalculator.Update(editPerson.ImportGroupAccessRights, memberOfList ?? new List<string>(), ImportEditPeriod.Unlimited());
            }
        }

        public override void UpdatePersonAccessData(ImportEditPerson editPerson, dbOIDDictionary personGroups)
        {
            UpdateValidityPeriods(editPerson);
            // The directory memberships give the groups whatever keys the person holds.
            UpdateGroupAccessRights(editPerson, personGroups, true);
        }

        /// <summary>
        /// Leavers are found by the import itself (its deletion list and deletion mode).
        /// </summary>
        public override bool ShouldDeletePerson(ImportEditPerson editPerson)
        {
            return false;
        }

        /// <summary>
        /// Every directory person is saved; the import skips the unchanged ones by their hash.
        /// </summary>
        public override bool ShouldUpdateCreatePerson(ImportEditPerson editPerson)
        {
            return true;
        }

        /// <summary>
        /// accountExpires-style values (a file time; 0 or the largest value for never) or a date:
        /// the person is valid until then, else always valid.
        /// </summary>
        private static void SetValidity(ImportEditPerson editPerson, string value)
        {
            DateTime? expires = null;
            if (long.TryParse(value, out long fileTime))
            {
                if (fileTime > 0 && fileTime < DateTime.MaxValue.ToFileTime())
                    expires = DateTime.FromFileTime(fileTime);
            }
            else if (DateTime.TryParse(value, out DateTime date))
            {
                expires = date;
            }

            editPerson.ImportValidityPeriods = new List<Tuple<DateTime, DateTime, string>>();
            if (expires.HasValue)
            {
                editPerson.ImportValidityPeriods.Add(Tuple.Create(DatetimeExtensions.MinValueDB, expires.Value, ValidityPeriodName));
                editPerson.Person.GyldighedsStyring = ValidityValues.UserControlled;
            }
            else
            {
                editPerson.Person.GyldighedsStyring = ValidityValues.AlwaysValid;
            }
        }

        /// <summary>
        /// Maps each mapped directory group's GUID to its person group OIDs, keyed by a priority
        /// that keeps the order of the groups and their person groups.
        /// </summary>
        public class GroupAccessRightsCalculatorActiveDirectory : GroupAccessRightsCalculatorBulk<string>, IGroupAccessRightsCalculatorBulk<string>
        {
            public GroupAccessRightsCalculatorActiveDirectory(SortedList<uint, ImportActiveDirectoryGroupAccessRights> adGroups)
                : base(GetGroupAccessRights(adGroups))
            {
            }

            private static SortedList<string, SortedList<uint, long>> GetGroupAccessRights(SortedList<uint, ImportActiveDirectoryGroupAccessRights> adGroups)
            {
                var groupIdAndPrioritizedPersonGroupOids = new SortedList<string, SortedList<uint, long>>(StringComparer.OrdinalIgnoreCase);
                uint priority = 0;
                foreach (var adGroup in adGroups ?? new SortedList<uint, ImportActiveDirectoryGroupAccessRights>())
                {
                    if (!groupIdAndPrioritizedPersonGroupOids.ContainsKey(adGroup.Value.ResourceId))
                    {
                        groupIdAndPrioritizedPersonGroupOids[adGroup.Value.ResourceId] = new SortedList<uint, long>();
                    }
                    foreach (var personGroup in adGroup.Value.PersonGroups)
                    {
                        groupIdAndPrioritizedPersonGroupOids[adGroup.Value.ResourceId][priority++] = personGroup.Value.OID;
                    }
                }
                return groupIdAndPrioritizedPersonGroupOids;
            }
        }
    }
}
