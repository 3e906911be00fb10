/*
 * Builds and formats the identity of a device's software (device type, optional project type,
 * program number, version, revision date and PAL byte) as a serializable data contract. Static
 * factories fill an instance per device family, and an internal constructor starts from the
 * cleared state. ToString, also used by the implicit string conversion, picks a format by
 * DeviceType: LS10 variants get the NIS layout, the four CV types get the shared locality layout,
 * and every other type yields an empty string. CopyFrom and Clear implement the ICopyable
 * contract.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Syvoto.SharedLibrary.Interfaces;
// ReSharper disable InconsistentNaming

namespace Syvoto.UniLock.Common.Types
{
    [KnownType(typeof(ULSoftwareVersion))]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ULSoftwareVersion : ICopyable<ULSoftwareVersion>
    {
        /// <summary>
        /// Shared empty instance built through Clear, so DeviceType is None and its string form is
        /// empty.
        /// </summary>
        public static readonly ULSoftwareVersion None = new ULSoftwareVersion();

        /// <summary>
        /// The only factory that sets Type, which GetSoftwareProjectType uses as the CV72 prefix in
        /// place of "TOT".
        /// </summary>
        public static ULSoftwareVersion CreateForCV72(string type, ushort number, ushort version, DateTime revision)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = ULDeviceType.CV72,
                           Type = type,
                           Number = number,
                           Version = version,
                           RevisionDate = revision
                   };
        }

        public static ULSoftwareVersion CreateForCV12(ushort number, ushort version, DateTime revisionDate)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = ULDeviceType.CV12,
                           Number = number,
                           Version = version,
                           RevisionDate = revisionDate
                   };
        }

        public static ULSoftwareVersion CreateForCV17(ushort number, ushort version, DateTime revisionDate)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = ULDeviceType.CV17,
                           Number = number,
                           Version = version,
                           RevisionDate = revisionDate
                   };
        }

        public static ULSoftwareVersion CreateForCV61GsmV2(ushort number, ushort version, DateTime revisionDate)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = ULDeviceType.CV61,
                           Number = number,
                           Version = version,
                           RevisionDate = revisionDate
                   };
        }

        /// <summary>
        /// The device type comes from the low nibble of palVersion: 35 (0x23) gives 35 % 16 = 3 and
        /// so LS10, while 36 gives None, whose ToString is empty. Convert.ToByte throws
        /// OverflowException for values above 255.
        /// </summary>
        public static ULSoftwareVersion CreateForLS10(ushort number, ushort version, DateTime revisionDate, ushort palVersion)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = palVersion%16 == 3
                                                ? ULDeviceType.LS10
                                                : ULDeviceType.None,
                           Number = number,
                           Version = version,
                           RevisionDate = revisionDate,
                           PALVersion = Convert.ToByte(palVersion)
                   };
        }

        /// <summary>
        /// Same nibble rule as the other overload, but revision is taken as DateTime ticks, so a
        /// value outside the DateTime range throws ArgumentOutOfRangeException.
        /// </summary>
        public static ULSoftwareVersion CreateForLS10(ushort number, byte version, long revision, byte palVersion)
        {
            return new ULSoftwareVersion
                   {
                           DeviceType = palVersion%16 == 3
                                                ? ULDeviceType.LS10
                                                : ULDeviceType.None,
                           Number = number,
                           Version = Convert.ToUInt16(version),
                           RevisionDate = new DateTime(revision),
                           PALVersion = palVersion
                   };
        }

        internal ULSoftwareVersion()
        {
            Clear();
        }

        /// <summary>
        /// The setter is internal, so code in the same assembly can retag a version after creation,
        /// which changes which ToString branch runs.
        /// </summary>
        [DataMember]
        public ULDeviceType DeviceType { get; internal set; }

        [DataMember]
        public string Type { get; private set; }

        [DataMember]
        public ushort Number { get; private set; }

        [DataMember]
        public ushort Version { get; private set; }

        [DataMember]
        public DateTime RevisionDate { get; private set; }

        [DataMember]
        public byte PALVersion { get; private set; }

        /// <summary>
        /// LS10 and LS10IP both use the overridable LS10String; CV72, CV12, CV17 and CV61 share
        /// GetLocalityString; None and any other type return an empty string.
        /// </summary>
        public override string ToString()
        {
            switch (DeviceType)
            {
                case ULDeviceType.LS10:
                case ULDeviceType.LS10IP:
                    return LS10String();
                case ULDeviceType.CV72:
                case ULDeviceType.CV12:
                case ULDeviceType.CV17:
                case ULDeviceType.CV61:
                    return GetLocalityString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A null reference converts to null rather than to an empty string.
        /// </summary>
        public static implicit operator string(ULSoftwareVersion version)
        {
            return version?.ToString();
        }

        #region ICopyable interface implementation

        /// <summary>
        /// A null source resets through Clear; otherwise all six members are copied.
        /// </summary>
        public void CopyFrom(ULSoftwareVersion source)
        {
            if (source == null)
            {
                Clear();
            }
            else
            {
                DeviceType = source.DeviceType;
                Type = source.Type;
                Number = source.Number;
                Version = source.Version;
                RevisionDate = source.RevisionDate;
                PALVersion = source.PALVersion;
            }
        }

        /// <summary>
        /// Resets every member except Type, which keeps whatever value it had.
        /// </summary>
        public void Clear()
        {
            DeviceType = ULDeviceType.None;
            Number = 0;
            Version = 0;
            RevisionDate = DateTime.MinValue;
            PALVersion = 0;
        }

        #endregion

        #region Privates

        private string CV72String()
        {
            StringBuilder version = new StringBuilder(string.IsNullOrEmpty(Type) ? "TOT" : Type);
            version.AppendFormat("{0}-", Number);
            var bytes = BitConverter.GetBytes(Version);
            version.AppendFormat("{0}.{1} ", bytes[1], bytes[0]);
            version.AppendFormat("Rev:{0}", RevisionDate.ToString("yyMMdd"));

            return version.ToString();
        }

        protected virtual string LS10String()
        {
            // Both fields are unsigned, so this holds only when Number and Version are both zero.
            if (Number <= 0 && Version <= 0)
            {
                return "-";
            }

            // With Number 12 and Version 34 this gives "NIS12-3.4" followed by three spaces and
            // the date as yyMMdd, because GetVersionWithDot ends in a space and two more are
            // appended.
            StringBuilder version = new StringBuilder("NIS");
            version.AppendFormat("{0}", Number);
            version.AppendFormat("-{0}", GetVersionWithDot(10));
            version.AppendFormat("  {0}", RevisionDate.ToString("yyMMdd"));
            // The PAL byte is written as two lowercase hex digits, so 35 shows as "PAL=23"; a zero
            // PAL adds nothing.
            if (PALVersion > 0)
            {
                version.AppendFormat("  PAL={0:x2}", PALVersion);
            }

            return version.ToString();
        }

        private string CV12String()
        {
            StringBuilder version = new StringBuilder("PIC");
            version.AppendFormat("{0}-", Number);
            version.AppendFormat(GetVersionWithDot());
            version.AppendFormat("Rev:{0}", RevisionDate.ToString("yyMMdd"));

            return version.ToString();
        }

        /// <summary>
        /// Splits Version into major and minor by integer division and remainder: base 100 turns
        /// 205 into "2.05 ", base 10 turns 34 into "3.4 ". The result always ends in a space that
        /// callers rely on as a separator.
        /// </summary>
        private string GetVersionWithDot(int baseNumber = 100)
        {
            return string.Format("{0}.{1} ", Version / baseNumber, GetSubVersion(baseNumber));
        }

        /// <summary>
        /// A zero remainder becomes "0" instead of "00", so 200 in base 100 prints as "2.0"; other
        /// base-100 remainders are padded to two digits, such as 5 to "05".
        /// </summary>
        private string GetSubVersion(int baseNumber)
        {
            var ret = Version % baseNumber;
            if (ret == 0)
            {
                return "0";
            }

            if (baseNumber == 10)
            {
                return string.Format("{0}", ret);
            }

            return string.Format("{0:d2}", ret);
        }

        private string CV17String()
        {
            StringBuilder version = new StringBuilder("PIC");
            version.AppendFormat("{0}-", Number);
            var bytes = BitConverter.GetBytes(Version);
            version.AppendFormat("{0}.{1} ", bytes[1], bytes[0]);
            version.AppendFormat("Rev:{0}", RevisionDate.ToString("yyMMdd"));

            return version.ToString();
        }

        private string CV61GsmV2String()
        {
            StringBuilder version = new StringBuilder("PIC");
            version.AppendFormat("{0:x}-", Number);
            var bytes = BitConverter.GetBytes(Version);
            version.AppendFormat("{0}.{1} ", bytes[1], bytes[0]);
            version.AppendFormat("Rev:{0}", RevisionDate.ToString("yyMMdd"));

            return version.ToString();
        }

        /// <summary>
        /// For CV12, Number 7 and Version 105 this yields "PIC7-1.05 Rev:" plus the date as yyMMdd.
        /// The version text is passed as a format string, which works because it holds only digits,
        /// a dot and a space.
        /// </summary>
        private string GetLocalityString()
        {
            StringBuilder version = new StringBuilder(GetSoftwareProjectType());
            version.AppendFormat("{0}-", Number);
            version.AppendFormat(GetVersionWithDot());
            version.AppendFormat("Rev:{0}", RevisionDate.ToString("yyMMdd"));

            return version.ToString();
        }

        /// <summary>
        /// CV72 falls back to "TOT" when Type is empty; the CV12, CV17 and CV61 types reach the
        /// final "PIC" default.
        /// </summary>
        private string GetSoftwareProjectType()
        {
            switch (DeviceType)
            {
                case ULDeviceType.LS10:
                case ULDeviceType.LS10IP:
                    return string.IsNullOrEmpty(Type) ? "NIS" : Type;
                case ULDeviceType.CV72:
                    return string.IsNullOrEmpty(Type) ? "TOT" : Type;
            }

            return "PIC";
        }

        #endregion
    }
}
