/*
 * Gathers the data of one person for export. The constructor first runs Init_Exe, which creates
 * empty master-data, group, validity and access-right collections and resets the scalar fields. It
 * then sets the OID and copies values from the LDPerson, the caller's original group list and the
 * direct access rights. Init reruns Init_Exe, so it discards anything filled earlier. Tasks sort
 * by OID alone but are equal, and hash, by OID and mode, the same scheme as the control-point
 * task.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects
{
    [DataContract(Namespace = GlobalConstants.SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03)]
    public class ExportTaskPerson : ExportTask, IComparable<ExportTaskPerson>
    {
        public ExportTaskPerson(ExportTaskModeEnum mode, long personOid, LDPerson person, IReadOnlyDictionary<long, string> origGroupList, List<Tuple<string, string>> directAccessRightList)
            : base(mode)
        {
            // Must run before FillPersonData, which adds into the collections created here and
            // would otherwise meet nulls. It must also run before OID is set, because Clear resets
            // OID to 0.
            Init_Exe();
            // Taken from personOid rather than from person, so it is set even when person is null.
            OID = personOid;

            FillPersonData(person, origGroupList, directAccessRightList);
        }

        [DataMember]
        public long OID { get; set; }

        [DataMember]
        public string ActiveKey { get; set; }     // NONE or Normal

        [DataMember]
        public string NormalKeyText { get; set; }

        [DataMember]
        public long NormalKeyCode { get; set; }

        [DataMember]
        public string NormalKeyData { get; set; }

        /// <summary>
        /// X8 gives at least eight uppercase hex digits, so code 255 becomes "000000FF".
        /// </summary>
        public string NormalKeyCodeHex => $"{NormalKeyCode:X8}";
        public string NormalKeyDataHex => NormalKeyData;

        /// <summary>
        /// Null when the master data has no first-name field; LastName works the same way.
        /// </summary>
        public string FirstName => UserData.TryGetValue(MasterDataFieldNumber.First_name, out string firstName) ? firstName : null;

        public string LastName => UserData.TryGetValue(MasterDataFieldNumber.Last_name, out string lastName) ? lastName : null;

        [DataMember]
        public NormalKeyTypeEnum NormalKeyType { get; set; }

        [DataMember]
        public string PINCode { get; set; }

        [DataMember]
        public LDPersonMasterData UserData { get; set; }

        [DataMember]
        public Dictionary<long, string> PersonGroups { get; set; }

        [DataMember]
        public Dictionary<long, string> OrigPersonGroups { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool ValidityPeriodsEnabled { get; set; }

        [DataMember]
        public List<Tuple<DateTime, DateTime>> ValidityPeriods { get; set; }  // Start/End

        [DataMember]
        public List<Tuple<string, string>> DirectAccessRights { get; set; }

        /// <summary>
        /// Not a DataMember, so data-contract serialization leaves the key list out.
        /// </summary>
        public IEnumerable<dbNoegle> KeyList { get; set; }

        public int CompareTo(ExportTaskPerson comparePerson)
        {
            if (OID > comparePerson.OID)
            {
                return 1;
            }
            else if (OID < comparePerson.OID)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Equal when OID and mode, the values GetHashCode reads, are equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var isEqual = false;
            var otherPerson = other as ExportTaskPerson;
            if (otherPerson != null)
            {
                isEqual = OID == otherPerson.OID && Mode == otherPerson.Mode;
            }

            return isEqual;
        }

        public override int GetHashCode()
        {
            // Same scheme as the control-point task: OID 5 with a mode value of 2 hashes to 15.
            return (int)OID * (((int)Mode) + 1);
        }

        protected override void Init()
        {
            base.Init();
            Init_Exe();
        }

        /// <summary>
        /// Does nothing when person is null, leaving the cleared values from Init_Exe. Otherwise
        /// person.StamData is enumerated without a null check and so must be non-null. Group
        /// memberships, the original group list and validity periods are each skipped when null.
        /// </summary>
        private void FillPersonData(LDPerson person, IReadOnlyDictionary<long, string> origGroupList, List<Tuple<string, string>> directAccessRightList)
        {
            if (person != null)
            {
                Name = person.Name;
                KeyList = person.KeyList;
                ActiveKey = GetActiveKey(person.KeyActive);
                NormalKeyCode = person.FirstActiveKeyCode;
                NormalKeyData = person.FirstActiveKeyData;
                NormalKeyText = person.FirstActiveKeyText;
                NormalKeyType = GetKeyType(person.FirstActiveKeyType);
                PINCode = person.PINkode.ToString();

                foreach (var masterDataField in person.StamData)
                {
                    UserData.Add(masterDataField.Key, masterDataField.Value);
                }

                if (person.PersonGroupMemberships != null)
                {
                    foreach (var personGroup in person.PersonGroupMemberships)
                    {
                        PersonGroups.Add(personGroup.Key, personGroup.Value.GroupName);
                    }
                }

                // Keys from a read-only dictionary are unique, so copying them into the freshly
                // created dictionary cannot hit a duplicate key.
                if (origGroupList != null)
                {
                    foreach (var origGroup in origGroupList)
                    {
                        OrigPersonGroups.Add(origGroup.Key, origGroup.Value);
                    }
                }

                // True only for MultipleValidityPeriods; the periods below are copied whatever
                // this flag says.
                ValidityPeriodsEnabled = person.GyldighedsStyring == ValidityValues.MultipleValidityPeriods;

                if (person.ValidityPeriods != null)
                {
                    foreach (var validityPeriod in person.ValidityPeriods)
                    {
                        // Each period becomes a (from, to) tuple, in the Start/End order noted on
                        // the property.
                        ValidityPeriods.Add(new Tuple<DateTime, DateTime>(validityPeriod.FromDateTime, validityPeriod.ToDateTime));
                    }
                }

                // Stores the caller's list itself, replacing the empty list from Init_Exe; a null
                // argument leaves DirectAccessRights null.
                DirectAccessRights = directAccessRightList;
            }
        }

        /// <summary>
        /// True maps to "Normal" and false to "None".
        /// </summary>
        private string GetActiveKey(bool keyActive)
        {
            var activeKey = "Normal";
            if (keyActive == false)
            {
                activeKey = "None";
            }

            return activeKey;
        }

        private void Init_Exe()
        {
            UserData = new LDPersonMasterData();
            PersonGroups = new Dictionary<long, string>();
            OrigPersonGroups = new Dictionary<long, string>();
            ValidityPeriods = new List<Tuple<DateTime, DateTime>>();
            DirectAccessRights = new List<Tuple<string, string>>();

            Clear();
        }

        /// <summary>
        /// Name, ValidityPeriodsEnabled and KeyList are not reset here.
        /// </summary>
        private void Clear()
        {
            OID = 0;
            ActiveKey = string.Empty;
            NormalKeyText = string.Empty;
            NormalKeyCode = 0;
            NormalKeyData = string.Empty;
            NormalKeyType = NormalKeyTypeEnum.HEX;
            PINCode = string.Empty;
        }

        /// <summary>
        /// Maps the stored byte values 0, 1 and 2 to HEX, ASCII and Crosspoint. Any other value,
        /// say 7, falls back to HEX, which is also Clear's default.
        /// </summary>
        private NormalKeyTypeEnum GetKeyType(byte logKeyType)
        {
            switch (logKeyType)
            {
                case 0:
                    return NormalKeyTypeEnum.HEX;

                case 1:
                    return NormalKeyTypeEnum.ASCII;

                case 2:
                    return NormalKeyTypeEnum.Crosspoint;

                default:
                    return NormalKeyTypeEnum.HEX;
            }
        }
    }
}
