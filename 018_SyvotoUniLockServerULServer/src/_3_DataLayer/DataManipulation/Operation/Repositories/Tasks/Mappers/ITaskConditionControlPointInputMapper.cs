/*
 * Declares the two-way conversion between a task condition's control point input row and its
 * domain object.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    /// <summary>
    /// Mapping between the entity and domain objects that TaskConditionControlPointInputMapper carries out.
    /// </summary>
    internal interface ITaskConditionControlPointInputMapper
    {
        /// <summary>
        /// Returns a domain input read from the given row.
        /// </summary>
        DomTaskConditionControlPointInput MapToDomainObject(efTaskConditionControlPointInput entityObject);
        /// <summary>
        /// The parameter named domainObjectInfo takes the plain domain input, not a
        /// DomainObjectInfo wrapper as ITaskConditionMapper does.
        /// </summary>
        efTaskConditionControlPointInput MapToEntityObject(DomTaskConditionControlPointInput domainObjectInfo);
    }
}
