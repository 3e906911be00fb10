/*
 * Validates an alarm configuration sent to the Web API: the feedback flag and the enabled flags of
 * the input, output and delayed-unlock parts go through the shared BoolParse rule, and the input
 * and output numbers are range-checked.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators
{
    internal class AlarmConfigurationDtoValidator : AbstractValidator<IAlarmConfigurationDto>
    {
        public AlarmConfigurationDtoValidator()
        {
            this.RuleFor(x => x.AlarmFeedbackEnabled).BoolParse();
            this.RuleFor(x => x.Input.Enabled).BoolParse();
            // Both ends are inclusive, so 2 and 8 pass while 1 or 9 fails with the ValueOutOfRange
            // code; the output number below uses the same bounds.
            this.RuleFor(x => x.Input.Number).InclusiveBetween(2, 8).WithErrorCode(ResponseContent.ErrorCodes.ValueOutOfRange);
            this.RuleFor(x => x.Output.Enabled).BoolParse();
            this.RuleFor(x => x.Output.Number).InclusiveBetween(2, 8).WithErrorCode(ResponseContent.ErrorCodes.ValueOutOfRange);
            this.RuleFor(x => x.DelayedUnlock.Enabled).BoolParse();
        }
    }
}
