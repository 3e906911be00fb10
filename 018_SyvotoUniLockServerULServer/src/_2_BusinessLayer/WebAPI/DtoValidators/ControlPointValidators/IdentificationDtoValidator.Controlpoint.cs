/*
 * Validates a control point identification DTO by passing its polling and key configuration parts
 * to their own validators, and serves as the child validator for a device's identification.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.IdentificationValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    public class IdentificationDtoValidator : AbstractValidator<IIdentificationDto>
    {
        public IdentificationDtoValidator()
        {
            RuleFor(x => x.Polling)
                .SetValidator(new PollingDtoValidator());

            RuleFor(x => x.KeyConfiguration)
                .SetValidator(new KeyConfigurationDtoValidator());
        }
    }
}
