/*
 * Validates monitoring settings by passing the duress code and open monitoring parts to their own
 * validators; FluentValidation skips a child validator when its property is null, so either part
 * may be left out.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SurveillanceValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    public class MonitoringDtoValidator : AbstractValidator<IMonitoringDto>
    {
        public MonitoringDtoValidator()
        {
            RuleFor(x => x.DuressCode)
                .SetValidator(new DuressCodeDtoValidator());

            RuleFor(x => x.OpenMonitoring)
                .SetValidator(new OpenMoniteringDtoValidator());
        }
    }
}
