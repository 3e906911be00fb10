using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper
{
    /// <summary>
    ///  Mapper
    /// </summary>
    public interface IOperationAreaDtoMapper
    {

        /// <summary>
        ///  Map operation Area Person Changed Dto
        /// </summary>
        OperationAreaPersonChangedDto MapToOperationAreaPersonChangedDto(AreaMonitoringPersonChanged personChanged);

        /// <summary>
        ///  Map operation Area Changed Dto
        /// </summary>
        OperationAreaChangedDto MapToOperationAreaChangedDto(AreaViewChanged areaChanged);

        /// <summary>
        /// Map to Operation Area Dto
        /// </summary>
        OperationAreaDto MapToOperationAreaDto(LDAreaSummary areaSummary, IEnumerable<LDAreaMonitoringPerson> areaMonitoringPersons);

        /// <summary>
        /// Map to Operation Area Summary Dto
        /// </summary>
        OperationAreaSummaryDto MapToOperationAreaSummaryDto(LDAreaSummary areaSummary);

        /// <summary>
        /// Maps to Person Area Relation Dto
        /// </summary>
        PersonAreaRelationDto MapToPersonAreaRelationDto(LDAreaMonitoringPerson areaMonitoringPerson, LDAreaSummary areaSummary);

        /// <summary>
        /// Map to Person Area Relation Dto
        /// </summary>
        PersonAreaRelationDto MapToPersonAreaRelationDto(LDAreaMonitoringPerson areaMonitoringPerson, LDAreaRelationEvent activeRelation, Dictionary<long, LDAreaRelationEvent> areaRelations);

        /// <summary>
        /// Map Last Event Dto
        /// </summary>
        LastEventDto MapToLastEvent(LDAreaRelationEvent activeRelation);
    }
}
