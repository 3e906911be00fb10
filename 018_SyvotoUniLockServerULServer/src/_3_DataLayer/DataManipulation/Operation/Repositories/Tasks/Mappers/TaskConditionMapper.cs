/*
 * Maps task conditions between the EF entity hierarchy and domain objects wrapped in
 * DomainObjectInfo, which carries the owning task OID and the condition's index.
 * TaskConditionControlPointInputMapper maps the subtype-specific part, and this class then fills
 * the shared fields. Only the control point input subtype is dispatched, so any other subtype
 * gives a null object.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

    internal class TaskConditionMapper : ITaskConditionMapper
    {
        /// <summary>
        /// The constructor creates one control point input mapper, and every call in both
        /// directions reuses it.
        /// </summary>
        private readonly ITaskConditionControlPointInputMapper m_ControlPointInputMapper;

        public TaskConditionMapper()
        {
            m_ControlPointInputMapper = new TaskConditionControlPointInputMapper();
        }

        #region Methods

        public DomainObjectInfo<DomTaskCondition> MapToDomainObject(efTaskConditions entityObject)
        {
            if (entityObject == null) return null;

            /*************************************************************************************
             * mapping neuniverzalnej casti na danych (Base data)
             ************************************************************************************/
            DomTaskCondition domainObject = null;

            if (entityObject is efTaskConditionControlPointInput)
            {
                domainObject = m_ControlPointInputMapper.MapToDomainObject(entityObject as efTaskConditionControlPointInput);
            }

            // The shared fields are set only when the subtype mapper produced an object; otherwise
            // the returned info still carries the task OID and index but has a null DomainObject.
            if (domainObject != null)
            {
                domainObject.TaskId = entityObject.Task_OID;
                domainObject.Name = entityObject.Name;

                // A null stored operator, or one that is not a defined TaskConditionLogicOperator
                // value, reads as null rather than as an unnamed enum value.
                domainObject.Operator = entityObject.Operator == null || !System.Enum.IsDefined(typeof(TaskConditionLogicOperator), entityObject.Operator)
                    ? null
                    : entityObject.Operator == null ? null : (TaskConditionLogicOperator)entityObject.Operator;
            }


            return DomainObjectInfo<DomTaskCondition>.Get(domainObject, entityObject.Task_OID, entityObject.Index);
        }

        public efTaskConditions MapToEntityObject(DomainObjectInfo<DomTaskCondition> domainObjectInfo)
        {
            if (domainObjectInfo == null) return null;

            efTaskConditions entityObject = null;

            if (domainObjectInfo.DomainObject is DomTaskConditionControlPointInput)
            {
                entityObject = m_ControlPointInputMapper.MapToEntityObject(domainObjectInfo.DomainObject as DomTaskConditionControlPointInput);
            }

            if (entityObject != null)
            {
                entityObject.Task_OID = domainObjectInfo.Oid;

                // A missing index is stored as 0.
                entityObject.Index = domainObjectInfo.Index.GetValueOrDefault();

                entityObject.Type = (int)domainObjectInfo.DomainObject.Type;

                // The name is passed through RemoveIllegalCharacters before storage, while the
                // read side copies it unchanged.
                entityObject.Name = domainObjectInfo.DomainObject.Name.RemoveIllegalCharacters();

                entityObject.Operator = domainObjectInfo.DomainObject.Operator == null ? null : (byte)domainObjectInfo.DomainObject.Operator;
            }

            return entityObject;
        }

        #endregion
    }
}
