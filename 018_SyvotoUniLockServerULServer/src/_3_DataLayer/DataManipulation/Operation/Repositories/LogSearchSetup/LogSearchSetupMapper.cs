/*
 * Converts log search setups between the domain contract and the entity row, building a new object
 * in each direction. It copies the OID, the owning operator session configuration OID, the name
 * and the kind. The kind is cast between the enum and an int column without any range check, and
 * null input returns null in both directions.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup
{
    internal class LogSearchSetupMapper :
        EfConverters.ICreateDomainObjectMapper<Common.Types.DataContracts.DAO.LogSearchSetup, efLogSearchSetups>,
        EfConverters.ICreateEntityObjectMapper<Common.Types.DataContracts.DAO.LogSearchSetup, efLogSearchSetups>
    {
        public Common.Types.DataContracts.DAO.LogSearchSetup MapToDomainObject(efLogSearchSetups entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            var setup = new Common.Types.DataContracts.DAO.LogSearchSetup()
            {
                OID = entityObject.OID,
                OperatorSessionConfigurationOID = entityObject.OperatorSessionConfiguration_OID,
                Name = entityObject.Name,
                Type = (Common.Types.LogSearchKind)entityObject.Type
            };

            return setup;
        }

        public efLogSearchSetups MapToEntityObject(Common.Types.DataContracts.DAO.LogSearchSetup domainObject)
        {
            if (domainObject == null)
            {
                return null;
            }

            // The OID is copied as given, so the entity keeps whatever identity the domain object
            // already carries; nothing here allocates one.
            var efSetup = new efLogSearchSetups()
            {
                OID = domainObject.OID,
                OperatorSessionConfiguration_OID = domainObject.OperatorSessionConfigurationOID,
                Name = domainObject.Name,
                Type = (int)domainObject.Type
            };


            return efSetup;
        }
    }
}
