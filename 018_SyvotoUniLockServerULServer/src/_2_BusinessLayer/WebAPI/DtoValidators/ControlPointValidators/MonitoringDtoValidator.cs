/*
 * Validates a monitoring DTO by passing its duress code and open-monitoring parts to their child
 * validators; the duress code validator in turn checks its alarm output.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SurveillanceValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class MonitoringDtoValidator : WebAPIValidator<IMonitoringDto>
    {
        public MonitoringDtoValidator()
        {
            // A null DuressCode or OpenMonitoring skips its child validator.
            RuleFor(x => x.DuressCode).SetValidator(new DuressCodeDtoValidator());
            RuleFor(x => x.OpenMonitoring).SetValidator(new OpenMoniteringDtoValidator());
        }
    }
}
