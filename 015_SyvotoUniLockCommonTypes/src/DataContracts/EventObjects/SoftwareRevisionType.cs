using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// The revision date of a firmware, as the device sends it: decade (e.g. 20), year in the
    /// decade (e.g. 24), month and day. An unset or invalid date reads as DateTime.MinValue.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class SoftwareRevisionType
    {
        [DataMember] public int Decade { get; set; }
        [DataMember] public int Year { get; set; }
        [DataMember] public int Month { get; set; }
        [DataMember] public int Day { get; set; }

        public DateTime AsDatetime
        {
            get
            {
                try
                {
                    return new DateTime(Decade * 100 + Year, Month, Day);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// The four fields packed most significant first: decade, year, month, day.
        /// </summary>
        public uint AsUint
        {
            get { return (uint)(((Decade & 0xFF) << 24) | ((Year & 0xFF) << 16) | ((Month & 0xFF) << 8) | (Day & 0xFF)); }
        }

        /// <summary>
        /// The four fields as BCD bytes, in the order the device sends them.
        /// </summary>
        public IEnumerable<byte> AsArray
        {
            get { return new[] { ToBCD(Decade), ToBCD(Year), ToBCD(Month), ToBCD(Day) }; }
        }

        public void SetFromUInt(uint value)
        {
            Decade = (int)((value >> 24) & 0xFF);
            Year = (int)((value >> 16) & 0xFF);
            Month = (int)((value >> 8) & 0xFF);
            Day = (int)(value & 0xFF);
        }

        public void CopyFrom(SoftwareRevisionType source)
        {
            Decade = source.Decade;
            Year = source.Year;
            Month = source.Month;
            Day = source.Day;
        }

        private static byte ToBCD(int value)
        {
            return (byte)(((value / 10 % 10) << 4) | (value % 10));
        }

        public static bool operator ==(SoftwareRevisionType revision1, SoftwareRevisionType revision2)
        {
            if (revision1 == (object)revision2)
                return true;
            if ((object)revision1 == null || (object)revision2 == null)
                return false;
            return revision1.AsUint == revision2.AsUint;
        }

        public static bool operator !=(SoftwareRevisionType revision1, SoftwareRevisionType revision2)
        {
            return !(revision1 == revision2);
        }

        public override bool Equals(object obj)
        {
            return this == obj as SoftwareRevisionType;
        }

        public override int GetHashCode()
        {
            return (int)AsUint;
        }

        public override string ToString()
        {
            return String.Format("{0:D4}-{1:D2}-{2:D2}", Decade * 100 + Year, Month, Day);
        }
    }
}
