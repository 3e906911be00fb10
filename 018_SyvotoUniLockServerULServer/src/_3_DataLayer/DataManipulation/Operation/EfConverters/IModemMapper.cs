using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that ModemMapper carries out.
    /// </summary>
    public interface IModemMapper
    {
        ModemSetup MapToDomainObject(efModemSetups entityObject);
        void MapToEntityObject(ModemSetup domainObject, efModemSetups entityObject);
    }
}
