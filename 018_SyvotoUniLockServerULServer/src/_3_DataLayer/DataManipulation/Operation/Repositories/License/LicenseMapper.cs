/*
 * Converts license rows in both directions between the nullable entity form and the non-nullable
 * domain form, and null input gives null output. On load, missing dates become
 * DatetimeExtensions.MinValueDB, missing numbers become zero and missing flags become false, so
 * nulls do not survive a round trip.
 */
using System.Diagnostics.Contracts;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License
{
    internal class LicenseMapper : ILicenseMapper
    {
        public dbLicense MapToDomainObject(efLicense entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // LicenseNumber and LicenseKey are cast with no ?? fallback, unlike the other fields.
            // In the default unchecked context a stored -1 reads as 4294967295, and the int cast
            // in MapToEntityObject turns it back into -1.
            var license = new dbLicense
            {
                InstallDateTime = entityObject.InstallDateTime ?? DatetimeExtensions.MinValueDB,
                LicenseChangedDate = entityObject.LicenseChangedDate ?? DatetimeExtensions.MinValueDB,
                DatabaseChangedNumber = entityObject.DatabaseChangedNumber ?? 0,
                IsDemo = entityObject.IsDemo ?? false,
                LicenseNumber = (uint)entityObject.LicenseNumber,
                LicenseKey = (uint)entityObject.LicenseKey,
                LicenseChecksum = entityObject.LicenseChecksum ?? 0,
                DemoStartDate = entityObject.DemoStartDate ?? DatetimeExtensions.MinValueDB,
                DemoLastDateUsed = entityObject.DemoLastDateUsed ?? DatetimeExtensions.MinValueDB,
                NumberOfDaysLeft = (ushort)(entityObject.NumberOfDaysLeft ?? 0),
                Active = entityObject.Active ?? false,
            };

            return license;
        }

        public efLicense MapToEntityObject(dbLicense domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // NumberOfDaysLeft narrows from ushort to short. For example, 40000 is stored as
            // -25536, and the ushort cast on load restores 40000.
            var license = new efLicense
            {
                InstallDateTime = domainObject.InstallDateTime,
                LicenseChangedDate = domainObject.LicenseChangedDate,
                DatabaseChangedNumber = domainObject.DatabaseChangedNumber,
                IsDemo = domainObject.IsDemo,
                LicenseNumber = (int) domainObject.LicenseNumber,
                LicenseKey = (int) domainObject.LicenseKey,
                LicenseChecksum = domainObject.LicenseChecksum,
                DemoStartDate = domainObject.DemoStartDate,
                DemoLastDateUsed = domainObject.DemoLastDateUsed,
                NumberOfDaysLeft = (short) domainObject.NumberOfDaysLeft,
                Active = domainObject.Active
            };

            return license;
        }
    }
}
