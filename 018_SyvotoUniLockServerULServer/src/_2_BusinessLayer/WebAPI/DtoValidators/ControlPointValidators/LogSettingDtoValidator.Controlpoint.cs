using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    /// <summary>
    /// Validates one log setting entry. Each entry needs a known event and boolean flags.
    /// </summary>
    public class LogSettingDtoValidator : AbstractValidator<ILogsettingDto>
    {
        public LogSettingDtoValidator()
        {
            // IsInEnum rejects unknown numeric values. NotEmpty also rejects the enum's default
            // value, so the zero member fails even if defined.
            RuleFor(x => x.Event)
                .IsInEnum() // must be of correct type
                .WithErrorCode(ErrorCodes.InvalidArgument)

                .NotEmpty() // can not be null or empty
                .WithErrorCode(ErrorCodes.InvalidArgument);


            // Both flags are checked the same way through the shared BoolParse rule.
            RuleFor(x => x.LogAsAlarmEnabled) // must be of Boolean type
                .BoolParse();

            RuleFor(x => x.LoggingEnabled) // must be of Boolean type
                .BoolParse();

        }

    }
}
