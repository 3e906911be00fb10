/*
 * Converts a task condition that watches a control point input between the domain object and its
 * database row. It copies the control point id and input number and stores the activation level as
 * an integer.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters;

#region Using

#endregion

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks.Mappers
{
    class TaskConditionControlPointInputMapper : ITaskConditionControlPointInputMapper
    {
        #region *** Implementation of IMapper<DomTaskConditionControlPointInput,efTaskConditionControlPointInput> ***
        //---------------------------------------------------------------------
        public DomTaskConditionControlPointInput MapToDomainObject(efTaskConditionControlPointInput entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // A stored Condition integer that is not a defined InputActivationLevel member is read
            // as High, so unknown values never throw. The task id and index are not set here.
            return new DomTaskConditionControlPointInput()
            {
                ControlPointId = entityObject.ControlPoint_OID,
                Input = entityObject.InputNumber,
                Condition = Enum.IsDefined(typeof(InputActivationLevel), entityObject.Condition) ? (InputActivationLevel)entityObject.Condition : InputActivationLevel.High,
            };
        }
        //---------------------------------------------------------------------
        public efTaskConditionControlPointInput MapToEntityObject(DomTaskConditionControlPointInput domainObjectInfo)
        {
            if (domainObjectInfo == null)
            {
                return null;
            }

            // Condition is written as the enum's integer value, which MapToDomainObject maps back
            // through the same Enum.IsDefined check.
            return new efTaskConditionControlPointInput
            {
                ControlPoint_OID = domainObjectInfo.ControlPointId,
                InputNumber = domainObjectInfo.Input,
                Condition = (int)domainObjectInfo.Condition,
            };
        }
        #endregion
    }
}
