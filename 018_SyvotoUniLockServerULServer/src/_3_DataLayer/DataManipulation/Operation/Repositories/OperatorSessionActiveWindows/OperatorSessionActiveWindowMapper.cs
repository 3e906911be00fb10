/*
 * Converts an operator session's active windows between the domain contract and the entity row,
 * building a new object in each direction. It copies the session configuration OID, instance id,
 * priority and window number, and null input gives null output. The mapper does not set priority
 * itself; the repository assigns it from list position before mapping.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionActiveWindows
{
    internal class OperatorSessionActiveWindowMapper : EfConverters.ICreateDomainObjectMapper<Common.Types.DataContracts.DAO.ActiveWindow, efOperatorSessionActiveWindows>,
        EfConverters.ICreateEntityObjectMapper<Common.Types.DataContracts.DAO.ActiveWindow, efOperatorSessionActiveWindows>
    {
        public Common.Types.DataContracts.DAO.ActiveWindow MapToDomainObject(efOperatorSessionActiveWindows entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            Common.Types.DataContracts.DAO.ActiveWindow window = new Common.Types.DataContracts.DAO.ActiveWindow
            {
                OperatorSessionConfigurationsOID = entityObject.OperatorSessionConfiguration_OID,
                InstanceId = entityObject.InstanceId,
                Priority = entityObject.Priority,
                WindowNumber = entityObject.WindowNumber
            };

            return window;
        }

        public efOperatorSessionActiveWindows MapToEntityObject(Common.Types.DataContracts.DAO.ActiveWindow domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // The result is a new entity not attached to any context.
            efOperatorSessionActiveWindows window = new efOperatorSessionActiveWindows
            {
                OperatorSessionConfiguration_OID = domainObject.OperatorSessionConfigurationsOID,
                InstanceId = domainObject.InstanceId,
                Priority = domainObject.Priority,
                WindowNumber = domainObject.WindowNumber
            };

            return window;
        }
    }
}
