/*
 * Validates an identification DTO by delegating its Polling and KeyConfiguration sub-objects to
 * their own child validators.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.IdentificationValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class IdentificationDtoValidator : WebAPIValidator<IIdentificationDto>
    {
        public IdentificationDtoValidator()
        {
            // FluentValidation does not invoke a child validator on a null property, so a missing
            // Polling or KeyConfiguration passes here.
            RuleFor(x => x.Polling).SetValidator(new PollingDtoValidator());
            RuleFor(x => x.KeyConfiguration).SetValidator(new KeyConfigurationDtoValidator());
        }
    }
}
