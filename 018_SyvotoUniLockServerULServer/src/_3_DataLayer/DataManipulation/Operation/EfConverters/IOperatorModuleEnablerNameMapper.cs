using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorModuleEnablerNameMapper carries out.
    /// </summary>
    internal interface IOperatorModuleEnablerNameMapper
    {
        DomOperatorModuleEnablerName MapToDomainObject(efOperatorModuleEnablerName entityObject);
        efOperatorModuleEnablerName MapToEntityObject(DomOperatorModuleEnablerName domainObject);
    }
}
