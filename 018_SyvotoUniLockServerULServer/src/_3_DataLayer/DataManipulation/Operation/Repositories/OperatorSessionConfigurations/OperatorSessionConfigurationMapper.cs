/*
 * Converts operator session configuration rows between the Entity Framework entity and the domain
 * object, in both directions. Reading builds a new domain object from a row. Writing copies the
 * domain fields onto an existing entity, which the repository then saves.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations
{
    internal class OperatorSessionConfigurationMapper :
            IOperatorSessionConfigurationMapper,
            ICreateDomainObjectMapper<OperatorSessionConfiguration, efOperatorSessionConfigurations>,
            IUpdateEntityObjectMapper<OperatorSessionConfiguration, efOperatorSessionConfigurations>
    {
        #region Implementation of ICreateDomainObjectMapper<OperatorSessionConfiguration,efOperatorSessionConfigurations>

        public OperatorSessionConfiguration MapToDomainObject(efOperatorSessionConfigurations entityObject)
        {
            // A missing row maps to null, so callers can pass a FirstOrDefault result straight in.
            if (entityObject == null)
            {
                return null;
            }
            var res = new OperatorSessionConfiguration()
            {
                OID = entityObject.OID,
                OperatorGroupMembershipGuid = entityObject.OperatorGroupMembership_Guid,
                ProgramNumber = entityObject.ProgramNumber,
                PCName = entityObject.PCName,
                ScreenResolutionX = entityObject.ScreenResolutionX,
                ScreenResolutionY = entityObject.ScreenResolutionY
            };

            return res;
        }
        #endregion

        #region Implementation of IUpdateEntityObjectMapper<OperatorSessionConfiguration,in efOperatorSessionConfigurations>

        public void MapToEntityObject(OperatorSessionConfiguration domainObject, efOperatorSessionConfigurations entityObject)
        {
            // If either side is null, the call does nothing and no field is copied.
            if (entityObject == null || domainObject == null)
            {
                return;
            }
            // A nonzero domain OID wins and is written to the entity. A zero OID means the caller
            // has no id yet, so the entity's OID is copied back into the domain object and the
            // caller sees the id the row received.
            if (domainObject.OID != 0)
            {
                entityObject.OID = domainObject.OID;
            }
            else
            {
                domainObject.OID = entityObject.OID;
            }
            entityObject.OperatorGroupMembership_Guid = domainObject.OperatorGroupMembershipGuid;
            entityObject.ProgramNumber = domainObject.ProgramNumber;
            // Trailing spaces are trimmed and null becomes an empty string, e.g. "WS01  " is
            // stored as "WS01". The repository normalizes the name the same way before its lookup,
            // so the two stay comparable.
            entityObject.PCName = domainObject.PCName?.TrimEnd(' ') ?? string.Empty;
            entityObject.ScreenResolutionX = domainObject.ScreenResolutionX;
            entityObject.ScreenResolutionY = domainObject.ScreenResolutionY;
        }

        #endregion
    }
}
