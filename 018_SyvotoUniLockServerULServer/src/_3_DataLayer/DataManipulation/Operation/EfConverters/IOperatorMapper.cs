using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorMapper carries out.
    /// </summary>
    internal interface IOperatorMapper
    {
        DomOperator MapToDomainObject(efOperators entityObject);
        void MapToEntityObject(DomOperator domainObject, efOperators entityObject);
    }
}
