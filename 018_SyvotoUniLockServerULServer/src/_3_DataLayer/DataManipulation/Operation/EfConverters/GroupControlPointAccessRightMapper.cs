/*
 * Maps group-to-control-point access rights between the domain record and the entity. Timetable
 * OID 1 is stored as null, and null is read back as 1, so 1 is the implicit default timetable.
 * MapToEntityObject goes through UpdateEntityObject so that new and existing entities get the same
 * conversion.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class GroupControlPointAccessRightMapper : IEfMapper<dbGroupControlPointAccessRight, efGroupDoorAccessRights>
    {
        public dbGroupControlPointAccessRight MapToDomainModel(efGroupDoorAccessRights efObject)
        {
            return new dbGroupControlPointAccessRight
            {
                GroupOid = efObject.GroupOID,
                ControlPointOid = efObject.ControlPointOID,
                TimeTableOid = efObject.TimeTableOID ?? 1
            };
        }

        public void UpdateEntityObject(efGroupDoorAccessRights efObject, dbGroupControlPointAccessRight domainObject)
        {
            efObject.GroupOID = (int)domainObject.GroupOid;
            efObject.ControlPointOID = (int)domainObject.ControlPointOid;
            // Example: TimeTableOid 1 is stored as null and 5 is stored as 5; reading null gives 1
            // again. The OIDs are cast to int for the entity columns.
            efObject.TimeTableOID = domainObject.TimeTableOid != 1L ? (int)domainObject.TimeTableOid : null;
        }

        /// <summary>
        /// Builds a fresh entity and fills it through UpdateEntityObject.
        /// </summary>
        public efGroupDoorAccessRights MapToEntityObject(dbGroupControlPointAccessRight domainObject)
        {
            var efObject = new efGroupDoorAccessRights();
            UpdateEntityObject(efObject, domainObject);
            return efObject;
        }
    }
}
