/*
 * Declares the two-way conversions between operator group rows, their right rows, and the domain
 * group and right objects, with MapToDomainObject and MapToEntityObject each overloaded by
 * argument type.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    /// <summary>
    /// Mapping between the entity and domain objects that OperatorGroupMapper carries out.
    /// </summary>
    internal interface IOperatorGroupMapper
    {
        DomOperatorGroup MapToDomainObject(efOperatorGroups entityObject);
        /// <summary>
        /// Returns nothing and writes the group into the entity the caller passes, so the caller
        /// picks which row gets updated.
        /// </summary>
        void MapToEntityObject(DomOperatorGroup domainObject, efOperatorGroups entityObject);
        DomOperatorRight MapToDomainObject(efOperatorGroupRights entityObject);
        /// <summary>
        /// Unlike the group overload, this one hands back a right entity instead of filling one.
        /// </summary>
        efOperatorGroupRights MapToEntityObject(DomOperatorRight domainObject);
    }
}
