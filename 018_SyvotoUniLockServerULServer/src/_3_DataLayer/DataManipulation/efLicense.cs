/*
 * Entity Framework 6 entity for license data. It holds the license number, key and checksum,
 * install and change dates, demo state with its dates and remaining days, and an Active flag. It
 * has no navigation properties.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using EntityFramework.Utilities;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Validation;

    public partial class efLicense
    {
        /// <summary>
        /// Most columns here are nullable; only LicenseNumber and LicenseKey are plain ints, so
        /// those two read 0 rather than null when unset.
        /// </summary>
        public Nullable<System.DateTime> InstallDateTime { get; set; }
        public Nullable<System.DateTime> LicenseChangedDate { get; set; }
        public Nullable<int> DatabaseChangedNumber { get; set; }
        public Nullable<bool> IsDemo { get; set; }
        public int LicenseNumber { get; set; }
        public int LicenseKey { get; set; }
        /// <summary>
        /// A byte?, so a set checksum runs from 0 to 255.
        /// </summary>
        public Nullable<byte> LicenseChecksum { get; set; }
        public Nullable<System.DateTime> DemoStartDate { get; set; }
        public Nullable<System.DateTime> DemoLastDateUsed { get; set; }
        public Nullable<short> NumberOfDaysLeft { get; set; }
        public Nullable<bool> Active { get; set; }
    }
}
