/*
 * Checks one log setting entry: its event must be a defined enum member, and the alarm and logging
 * flags go through BoolParse.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class LogSettingDtoValidator : WebAPIValidator<ILogsettingDto>
    {
        public LogSettingDtoValidator()
        {
            // NotEmpty rejects the enum's default (zero) value, so even a defined zero member
            // fails with InvalidArgument.
            RuleFor(x => x.Event)
                .IsInEnum().WithErrorCode(InvalidArgument)
                .NotEmpty().WithErrorCode(InvalidArgument);

            RuleFor(x => x.LogAsAlarmEnabled).BoolParse();
            RuleFor(x => x.LoggingEnabled).BoolParse();
        }
    }
}
