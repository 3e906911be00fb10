/*
 * Validates a pre-alarm body by combining local rules for its optional Output with the rules of
 * PreAlarmBaseDtoValidator, merged through Include.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.DASGroupValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators
{
    public class PreAlarmDtoValidator : WebAPIValidator<IPreAlarmDto>
    {
        public PreAlarmDtoValidator()
        {
            // The rules that read Output run only when it is present.
            When(x => x.Output != null, () =>
            {
                RuleFor(x => x.Output.Enabled).BoolParse();

                // Number is cast to int before comparison, so InclusiveBetween checks against the
                // int bounds 2 and 8.
                RuleFor(x => (int)x.Output.Number)
                    .InclusiveBetween(2, 8)
                    .WithErrorCode(ErrorCodes.ValueOutOfRange);
            });
            
            // Include merges the base validator's rules into this one. They run on the same object
            // whether or not Output is present, and their failures join this validator's result.
            Include(new PreAlarmBaseDtoValidator());
        }
    }
}
