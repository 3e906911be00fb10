using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// Which LS10 software carries the DAS disarm and the forced security level: an LS10 whose
    /// software revision is from the given date on. The one LS10 revision date the code base
    /// names for new DAS functions is 2005-09-29 (the control point's NewFunction status, "Ny
    /// funktion i LS10 efter 2005-09-28"); both functions are dated from it.
    /// </summary>
    public static class LS10SoftwareFunctions
    {
        public static readonly DateTime SoftwareRevisionImplementingDasDisarm = new DateTime(2005, 9, 29);

        public static readonly DateTime SoftwareRevisionImplementingForcedSecurityLevel = new DateTime(2005, 9, 29);

        public static readonly ULDeviceType[] SoftwareVersionsImplementingDasDisarm = { ULDeviceType.LS10 };

        public static readonly ULDeviceType[] SoftwareVersionsImplementingForcedSecurityLevel = { ULDeviceType.LS10 };

        /// <summary>The device kinds as the annotation lists them, e.g. "LS10".</summary>
        public static string GetDescriptions(IEnumerable<ULDeviceType> deviceTypes)
        {
            return string.Join(", ", deviceTypes.Select(d => d.ToString()));
        }

        public static bool IsDasDisarmImplemented(ULSoftwareVersion software)
        {
            return IsImplemented(software, SoftwareVersionsImplementingDasDisarm, SoftwareRevisionImplementingDasDisarm);
        }

        public static bool IsForcedSecurityLevelImplemented(ULSoftwareVersion software)
        {
            return IsImplemented(software, SoftwareVersionsImplementingForcedSecurityLevel, SoftwareRevisionImplementingForcedSecurityLevel);
        }

        private static bool IsImplemented(ULSoftwareVersion software, ULDeviceType[] deviceTypes, DateTime revision)
        {
            return software != null && deviceTypes.Contains(software.DeviceType) && software.RevisionDate.Date >= revision;
        }
    }
}
