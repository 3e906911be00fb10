/*
 * Maps person direct door access rights between the database row and the domain object, where a
 * missing time table in the row stands for time table OID 1 in the domain object.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class PersonDirectAccessRightsMapper : IEfMapper<dbPersonDirectAccessRight, efPersonDoorAccessRights>
    {
        #region IEfMapper<dbPersonDirectAccessRight,efPersonDoorAccessRights> Members

        public dbPersonDirectAccessRight MapToDomainModel(efPersonDoorAccessRights efObject)
        {


            // A null TimeTableOID becomes 1 here, and UpdateEntityObject turns 1 back into null,
            // so the pair round-trips.
            return new dbPersonDirectAccessRight
                       {
                           PersonOid = efObject.PersonOID,
                           ControlPointOid = efObject.ControlPointOID,
                           TimeTableOid = efObject.TimeTableOID ?? 1
                       };
        }

        public void UpdateEntityObject(efPersonDoorAccessRights efObject, dbPersonDirectAccessRight domainObject)
        {
            efObject.PersonOID = (int)domainObject.PersonOid;
            efObject.ControlPointOID = (int)domainObject.ControlPointOid;

            if (domainObject.TimeTableOid != 1)
                efObject.TimeTableOID = (int)domainObject.TimeTableOid;
            else
                efObject.TimeTableOID = null;
        }

        /// <summary>
        /// Builds a fresh row and fills it through UpdateEntityObject, so both paths share one
        /// mapping.
        /// </summary>
        public efPersonDoorAccessRights MapToEntityObject(dbPersonDirectAccessRight domainObject)
        {
            var accessLink = new efPersonDoorAccessRights();
            UpdateEntityObject(accessLink, domainObject);
            return accessLink;
        }

        #endregion
    }
}
