/*
 * Copies four fields field for field between the maintenance-table entity and the domain record of
 * an executed script: script date, execution date, program build number and program revision date.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class DatabaseMaintenanceMapper :IDatabaseMaintenanceMapper
    {
        /// <summary>
        /// No null check here; a null entity throws NullReferenceException.
        /// </summary>
        public DatabaseMaintenanceScriptInfo MapToDomainObject(efDatabaseMaintenance entityObject)
        {
            return new DatabaseMaintenanceScriptInfo
            {
                ScriptDate = entityObject.ScriptDate,
                ExecutionDate = entityObject.ExecutionDate,
                ProgramBuildNumber = entityObject.ProgramBuildNumber,
                ProgramRevisionDate = entityObject.ProgramRevisionDate
            };
        }

        /// <summary>
        /// A null domain object throws NullReferenceException.
        /// </summary>
        public efDatabaseMaintenance MapToEntityObject(DatabaseMaintenanceScriptInfo domainObject)
        {
            return new efDatabaseMaintenance
            {
                ScriptDate = domainObject.ScriptDate,
                ExecutionDate = domainObject.ExecutionDate,
                ProgramBuildNumber = domainObject.ProgramBuildNumber,
                ProgramRevisionDate = domainObject.ProgramRevisionDate
            };
        }
    }
}
