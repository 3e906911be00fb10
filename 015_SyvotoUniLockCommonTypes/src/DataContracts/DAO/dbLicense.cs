/*
 * Serializable license record with a file name, dates, demo state, license number, key, checksum
 * and an active flag. The parameterless constructor builds a default active demo license whose
 * dates start at the current local time and whose number, key and checksum are zero. The copy
 * constructor duplicates these license properties from another instance.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class dbLicense : DomainBase
    {
        #region Constructors

        public dbLicense()
            : base()
        {
            LicenseFilename = string.Empty;
            // DateTime.Now is read separately for each date, so the four values may differ by a
            // few ticks.
            InstallDateTime = DateTime.Now;
            LicenseChangedDate = DateTime.Now;
            DatabaseChangedNumber = 0;
            IsDemo = true;
            LicenseNumber = 0;
            LicenseKey = 0;
            LicenseChecksum = 0;
            DemoStartDate = DateTime.Now;
            DemoLastDateUsed = DateTime.Now;
            // This is the initial demo-day counter that goes with IsDemo = true; as a ushort it
            // cannot hold a negative count.
            NumberOfDaysLeft = 29;
            ObjectType = UniLockObjectType.License;
            Active = true;
        }

        /// <summary>
        /// Copies values one property at a time, so other must not be null or the first read throws
        /// NullReferenceException. The base parameterless constructor still runs implicitly first.
        /// </summary>
        public dbLicense(dbLicense other)
        {
            LicenseFilename = other.LicenseFilename;
            InstallDateTime = other.InstallDateTime;
            LicenseChangedDate = other.LicenseChangedDate;
            DatabaseChangedNumber = other.DatabaseChangedNumber;
            IsDemo = other.IsDemo;
            LicenseNumber = other.LicenseNumber;
            LicenseKey = other.LicenseKey;
            LicenseChecksum = other.LicenseChecksum;
            DemoStartDate = other.DemoStartDate;
            DemoLastDateUsed = other.DemoLastDateUsed;
            NumberOfDaysLeft = other.NumberOfDaysLeft;
            // ObjectType is set to License here rather than copied from other.
            ObjectType = UniLockObjectType.License;
            Active = other.Active;
        }

        #endregion Constructors

        #region Properties

        [DataMember]
        public string LicenseFilename { get; set; }

        [DataMember]
        public DateTime InstallDateTime { get; set; }

        [DataMember]
        public DateTime LicenseChangedDate { get; set; }

        [DataMember]
        public int DatabaseChangedNumber { get; set; }

        [DataMember]
        public bool IsDemo { get; set; }

        [DataMember]
        public uint LicenseNumber { get; set; }

        [DataMember]
        public uint LicenseKey { get; set; }

        [DataMember]
        public byte LicenseChecksum { get; set; }

        [DataMember]
        public DateTime DemoStartDate { get; set; }

        [DataMember]
        public DateTime DemoLastDateUsed { get; set; }

        [DataMember]
        public ushort NumberOfDaysLeft { get; set; }

        [DataMember]
        public bool Active { get; set; }

        #endregion Properties
    }
}
