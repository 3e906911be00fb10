/*
 * Repository contract for license records. It can load all of them, the active one, or one
 * matching a license number and key given as unsigned ints, and it saves a whole list.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License
{
    public interface ILicenseRepository
    {
        UniLockDBResult LoadAll(out List<dbLicense> licenses);

        UniLockDBResult LoadActive(out dbLicense license);

        UniLockDBResult LoadSpecific(out dbLicense license,
            uint licenseNumber, uint licenseKey);

        UniLockDBResult SaveAll(List<dbLicense> licenses); 
    }
}
