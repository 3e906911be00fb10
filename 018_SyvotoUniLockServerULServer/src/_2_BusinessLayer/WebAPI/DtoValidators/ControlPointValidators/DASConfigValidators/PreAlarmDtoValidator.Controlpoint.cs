/*
 * Checks the pre-alarm part of a request: it validates the output flag and output number itself,
 * then adds every rule of PreAlarmBaseDtoValidator, so one validation call reports failures from
 * both sets.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.DASGroupValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators
{
    public class PreAlarmDtoValidator : AbstractValidator<IPreAlarmDto>
    {
        public PreAlarmDtoValidator()
        {
            this.RuleFor(x => x.Output.Enabled).BoolParse();
            // The number is cast to int before the inclusive 2 to 8 check.
            this.RuleFor(x => (int)x.Output.Number).InclusiveBetween(2, 8).WithErrorCode(ResponseContent.ErrorCodes.ValueOutOfRange);

            this.Include(new PreAlarmBaseDtoValidator());
        }
    }
}
