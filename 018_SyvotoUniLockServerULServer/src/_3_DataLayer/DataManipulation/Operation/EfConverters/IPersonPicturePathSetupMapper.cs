using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that PersonPicturePathSetupMapper carries out.
    /// </summary>
    internal interface IPersonPicturePathSetupMapper
    {
        DomPersonMasterFieldSetup MapToDomainObject(efPersonPicturePathSetup entityObject);
        void MapToEntityObject(DomPersonMasterFieldSetup domainObject, efPersonPicturePathSetup entityObject);
    }
}
