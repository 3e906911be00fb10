/*
 * Converts tasks between the EF entity and the domain object. Reading copies the scalar fields and
 * then rebuilds the condition and action collections through TaskConditionMapper and
 * TaskActionMapper. Writing updates only the scalar fields of an existing entity and takes Created
 * and Changed from HistoryMapper. Name and note pass through unchanged in both directions, nulls
 * included.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    using System.Linq;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

    internal class TaskMapper : ITaskMapper
    {
        public DomTask MapToDomainObject(efTasks entityObject)
        {
            if (entityObject == null) return null;

            var domainObject = new DomTask
            {
                OID = entityObject.OID,
                ObjectName = entityObject.Name,
                Enabled = entityObject.Enabled ?? default(bool),
                CreatedTime = entityObject.Created ?? DatetimeExtensions.MinValueDB,
                UpdatedTime = entityObject.Changed ?? DatetimeExtensions.MinValueDB,
                Note = entityObject.Note,
                LastStarted = entityObject.LastStarted,
                LastStopped = entityObject.LastStopped,
            };

            if (entityObject.TaskConditions.Any())
            {
                var conditionMapper = new TaskConditionMapper();
                foreach (var condition in entityObject.TaskConditions)
                {
                    var czCondition = conditionMapper.MapToDomainObject(condition);
                    // Each condition goes into the slot given by its stored Index instead of being
                    // appended, so the order follows the index column, and a condition with no
                    // index is skipped.
                    if (czCondition.Index != null) domainObject.Conditions[(int)czCondition.Index] = czCondition.DomainObject;
                }
            }

            if (entityObject.TaskActions.Any())
            {
                var actionMapper = new TaskActionMapper();
                foreach (var action in entityObject.TaskActions)
                {
                    var czAction = actionMapper.MapToDomainObject(action);
                    // Actions are appended in the order the entity enumerates them, and any that
                    // map to null are skipped.
                    if (czAction != null) domainObject.Actions.Add(czAction);
                }
            }


            return domainObject;
        }


        public void MapToEntityObject(DomTask domainObject, efTasks entityObject)
        {
            // ak existuje objekt na ktoryj chceme aktualizovat hodnoty, tak si nastavime prislusny odkaz


            if (entityObject == null || domainObject == null) return;

            var historyMapper = new HistoryMapper();

            // identifikacia
            if (domainObject.OID != 0)
            {
                entityObject.OID = domainObject.OID;
            }

            // Creation and change times come from HistoryMapper, worked out from the domain
            // object.
            entityObject.Created = historyMapper.GetEntityObjectCreated(domainObject);
            entityObject.Changed = historyMapper.GetEntityObjectChanged(domainObject); ;

            // vetva Base
            entityObject.Name = domainObject.ObjectName;
            entityObject.Enabled = domainObject.Enabled;
            entityObject.Note = domainObject.Note;
            entityObject.LastStarted = domainObject.LastStarted;
            entityObject.LastStopped = domainObject.LastStopped;
        }
    }
}
