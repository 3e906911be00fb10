/*
 * Converts log search setup parameters between the domain contract and the entity row in both
 * directions, building a new object on each call and copying every field one to one. The two enum
 * fields travel as plain numbers: the parameter kind is stored as int and the system type as
 * short. The casts check nothing, so a stored number with no matching enum member still maps to
 * that number.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup
{
    internal class LogSearchParametersMapper :
        EfConverters.ICreateDomainObjectMapper<Common.Types.DataContracts.DAO.LogSearchSetupParameter,
            efLogSearchParameters>,
        EfConverters.ICreateEntityObjectMapper<Common.Types.DataContracts.DAO.LogSearchSetupParameter,
            efLogSearchParameters>
    {
        public Common.Types.DataContracts.DAO.LogSearchSetupParameter MapToDomainObject(efLogSearchParameters entityObject)
        {
            // A missing row maps to null rather than to an empty parameter.
            if (entityObject == null)
            {
                return null;
            }

            var setup = new Common.Types.DataContracts.DAO.LogSearchSetupParameter()
            {
                LogSearchSetupOID = entityObject.LogSearchSetup_OID,
                LogParameterID = (Common.Types.LogSearchFieldKind)entityObject.LogSearchParameterID,
                Active = entityObject.Active,

                TypeID = (Common.Types.DataContracts.Enums.LogSearchFieldSystemType)entityObject.TypeID,
                Datetime1 = entityObject.Datetime1,
                Long1 = entityObject.Long1,
                String1 = entityObject.String1

                
            };

            return setup;
        }

        public efLogSearchParameters MapToEntityObject(Common.Types.DataContracts.DAO.LogSearchSetupParameter domainObject)
        {
          
            // Null input gives null output, as in the reverse direction.
            if (domainObject == null)
            {
                return null;
            }

            // The result is a new entity not attached to any context; the caller decides whether
            // to add it.
            var efSetup = new efLogSearchParameters()
            {
                LogSearchSetup_OID = domainObject.LogSearchSetupOID,
                LogSearchParameterID = (int)domainObject.LogParameterID, 
                Active = domainObject.Active,
                TypeID = (short)domainObject.TypeID,

                Datetime1 = domainObject.Datetime1,
                Long1 = domainObject.Long1,
                String1 = domainObject.String1
                  
            };


            return efSetup;
        }
    }
}
