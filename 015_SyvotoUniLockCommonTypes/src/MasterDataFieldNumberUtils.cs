using System;
using System.Collections.Generic;
using System.Globalization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Turns stored or imported numbers into master data field numbers. A number that names no
    /// member gives the default (or false), never an undefined enum value.
    /// </summary>
    public static class MasterDataFieldNumberUtils
    {
        /// <summary>
        /// The person master data fields that are named and edited by default: Field01 (first
        /// name) and Field02 (last name) to Field13.
        /// </summary>
        public static IEnumerable<MasterDataFieldNumber> Defaults()
        {
            for (var field = MasterDataFieldNumber.Field01; field <= MasterDataFieldNumber.Field13; field++)
            {
                yield return field;
            }
        }

        public static bool TryGet(out MasterDataFieldNumber fieldNumber, long value)
        {
            fieldNumber = MasterDataFieldNumber.None;
            if (value < byte.MinValue || value > byte.MaxValue || !Enum.IsDefined(typeof(MasterDataFieldNumber), (byte)value))
            {
                return false;
            }

            fieldNumber = (MasterDataFieldNumber)(byte)value;
            return true;
        }

        public static MasterDataFieldNumber Get(long value, MasterDataFieldNumber defaultFieldNumber = MasterDataFieldNumber.None)
        {
            MasterDataFieldNumber fieldNumber;
            return TryGet(out fieldNumber, value) ? fieldNumber : defaultFieldNumber;
        }

        public static MasterDataFieldNumber Get(string value, MasterDataFieldNumber defaultFieldNumber = MasterDataFieldNumber.None)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? Get(number, defaultFieldNumber) : defaultFieldNumber;
        }
    }
}
