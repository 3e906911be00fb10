/*
 * Checks only that the Enabled value of a time-controlled security level parses as a boolean,
 * through BoolParse; no time values are validated, and the class is internal to its assembly.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SecurityLevelValidators
{
    class TimeControlledSecurityLevelDtoValidator : WebAPIValidator<ITimeControlledSecurityLevelDto>
    {
        public TimeControlledSecurityLevelDtoValidator()
        {
            RuleFor(x => x.Enabled)
                .BoolParse();
        }
    }
}
