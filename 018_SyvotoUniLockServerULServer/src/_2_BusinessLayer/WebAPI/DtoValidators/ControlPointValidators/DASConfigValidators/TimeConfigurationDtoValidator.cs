using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators
{
    /// <summary>
    /// Contains the validation rules of <see cref="TimeConfigurationDto"/>.
    /// </summary>
    internal class TimeConfigurationDtoValidator : WebAPIValidator<ITimeConfigurationDto>
    {
        /// <summary>
        /// Instantiates a new <see cref="TimeConfigurationDtoValidator"/> object.
        /// </summary>
        public TimeConfigurationDtoValidator()
        {
            // Only the working-hours disarm flag is validated; other time settings pass through
            // unchecked here.
            RuleFor(x => x.DisarmAtWorkingHoursStartEnabled).BoolParse();
        }
    }
}
