using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that GeneralElementMapper carries out.
    /// </summary>
    internal interface IGeneralElementMapper
    {
        DomGeneralElement MapToDomainObject(efGeneralElement entityObject);
        void MapToEntityObject(DomGeneralElement domainObject, efGeneralElement entityObject);
    }
}
