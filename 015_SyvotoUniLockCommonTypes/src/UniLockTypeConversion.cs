/*
 * Translates in both directions between a person's unique-field choice and the master-data field
 * that holds it. The two switches mirror each other: first name and last name take fields 01 and
 * 02, each stamdata field N takes field N+2, and the directory object GUID maps to its namesake. A
 * value that is not listed gives null rather than throwing, so callers must check HasValue.
 */
#region Using statements

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

#endregion

namespace Syvoto.UniLock.Common.Types
{
    public static class UniLockTypeConversion
    {
        /// <summary>
        /// For example, StamdataField05 gives Field07, while any unique field outside the cases
        /// below, such as a cast integer, gives null.
        /// </summary>
        public static MasterDataFieldNumber? UniqueFieldToMasterDataField(PersonUniqueField uniqueField)
        {
            switch (uniqueField)
            {
                // The two name fields take the first two master-data fields, which shifts the
                // stamdata numbering by two from here on.
                case PersonUniqueField.FirstName:
                    return MasterDataFieldNumber.Field01;

                case PersonUniqueField.LastName:
                    return MasterDataFieldNumber.Field02;

                // The offset of two holds from here through StamdataField13, which lands on
                // Field15.
                case PersonUniqueField.StamdataField01:
                    return MasterDataFieldNumber.Field03;

                case PersonUniqueField.StamdataField02:
                    return MasterDataFieldNumber.Field04;

                case PersonUniqueField.StamdataField03:
                    return MasterDataFieldNumber.Field05;

                case PersonUniqueField.StamdataField04:
                    return MasterDataFieldNumber.Field06;

                case PersonUniqueField.StamdataField05:
                    return MasterDataFieldNumber.Field07;

                case PersonUniqueField.StamdataField06:
                    return MasterDataFieldNumber.Field08;

                case PersonUniqueField.StamdataField07:
                    return MasterDataFieldNumber.Field09;

                case PersonUniqueField.StamdataField08:
                    return MasterDataFieldNumber.Field10;

                case PersonUniqueField.StamdataField09:
                    return MasterDataFieldNumber.Field11;

                case PersonUniqueField.StamdataField10:
                    return MasterDataFieldNumber.Field12;

                case PersonUniqueField.StamdataField11:
                    return MasterDataFieldNumber.Field13;

                case PersonUniqueField.StamdataField12:
                    return MasterDataFieldNumber.Field14;

                case PersonUniqueField.StamdataField13:
                    return MasterDataFieldNumber.Field15;

                // The GUID does not take a numbered field; it has a master-data member of its own.
                case PersonUniqueField.ActiveDirectoryObjectGuid:
                    return MasterDataFieldNumber.ActiveDirectoryObjectGuid;

                // A null result means that no master-data field corresponds to the value given.
                default: return null;
            }
        }

        /// <summary>
        /// This is the inverse of UniqueFieldToMasterDataField. A pair changed in one switch must
        /// be changed the same way here, or a round trip would return a different field. For
        /// example, Field12 gives StamdataField10.
        /// </summary>
        public static PersonUniqueField? MasterDataFieldToUniqueField(MasterDataFieldNumber masterDataField)
        {
            switch (masterDataField)
            {
                case MasterDataFieldNumber.Field01:
                    return PersonUniqueField.FirstName;

                case MasterDataFieldNumber.Field02:
                    return PersonUniqueField.LastName;

                // Field03 is the first stamdata field, so field N gives stamdata field N-2.
                case MasterDataFieldNumber.Field03:
                    return PersonUniqueField.StamdataField01;

                case MasterDataFieldNumber.Field04:
                    return PersonUniqueField.StamdataField02;

                case MasterDataFieldNumber.Field05:
                    return PersonUniqueField.StamdataField03;

                case MasterDataFieldNumber.Field06:
                    return PersonUniqueField.StamdataField04;

                case MasterDataFieldNumber.Field07:
                    return PersonUniqueField.StamdataField05;

                case MasterDataFieldNumber.Field08:
                    return PersonUniqueField.StamdataField06;

                case MasterDataFieldNumber.Field09:
                    return PersonUniqueField.StamdataField07;

                case MasterDataFieldNumber.Field10:
                    return PersonUniqueField.StamdataField08;

                case MasterDataFieldNumber.Field11:
                    return PersonUniqueField.StamdataField09;

                case MasterDataFieldNumber.Field12:
                    return PersonUniqueField.StamdataField10;

                case MasterDataFieldNumber.Field13:
                    return PersonUniqueField.StamdataField11;

                case MasterDataFieldNumber.Field14:
                    return PersonUniqueField.StamdataField12;

                case MasterDataFieldNumber.Field15:
                    return PersonUniqueField.StamdataField13;

                // The GUID field maps straight back to its namesake, with no offset.
                case MasterDataFieldNumber.ActiveDirectoryObjectGuid:
                    return PersonUniqueField.ActiveDirectoryObjectGuid;

                // Any master-data field without a case above, including a cast integer, gives
                // null.
                default: return null;
            }
        }
    }
}
