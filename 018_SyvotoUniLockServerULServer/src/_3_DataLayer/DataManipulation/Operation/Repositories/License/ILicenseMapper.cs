using System.Diagnostics.Contracts;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License
{
    /// <summary>
    /// Mapping between the entity and domain objects that LicenseMapper carries out.
    /// </summary>
    internal interface ILicenseMapper
    {
        dbLicense MapToDomainObject(efLicense entityObject);
        efLicense MapToEntityObject(dbLicense domainObject);
    }
}
