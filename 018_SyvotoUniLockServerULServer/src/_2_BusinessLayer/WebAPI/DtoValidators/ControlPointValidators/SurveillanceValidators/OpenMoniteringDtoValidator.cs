/*
 * Checks only that the open-monitoring Enabled value parses as a boolean, through the BoolParse
 * rule. The validator checks no other monitoring settings, and the class is internal to its
 * assembly.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SurveillanceValidators
{
    class OpenMoniteringDtoValidator : WebAPIValidator<IOpenMonitoringDto>
    {
        public OpenMoniteringDtoValidator()
        {
            RuleFor(x => x.Enabled)
                .BoolParse();
        }
    }
}
