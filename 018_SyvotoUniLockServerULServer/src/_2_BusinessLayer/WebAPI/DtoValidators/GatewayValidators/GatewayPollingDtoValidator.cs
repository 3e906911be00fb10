/*
 * Checks a gateway polling request. The method must be a defined enum member. The start, interval
 * and end times each need hours from 0 to 23 and minutes from 0 to 59, and those time checks are
 * tagged InvalidDate.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.GatewayValidators
{
    public class GatewayPollingDtoValidator : WebAPIValidator<GatewayPollingDto>
    {
        public GatewayPollingDtoValidator()
        {

            // isinenum ignores null!
            RuleFor(x => x.Method).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);

            // Example: a start hour of 24 fails this rule, while 23 passes it.
            RuleFor(x => x.Startdata.Hours).LessThanOrEqualTo(23).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
            RuleFor(x => x.Startdata.Minutes).LessThanOrEqualTo(59).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);


            // Interval hours and minutes are held to the same bounds as a time of day.
            RuleFor(x => x.Intervaldata.Hours).LessThanOrEqualTo(23).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
            RuleFor(x => x.Intervaldata.Minutes).LessThanOrEqualTo(59).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);

            RuleFor(x => x.Enddata.Hours).LessThanOrEqualTo(23).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
            RuleFor(x => x.Enddata.Minutes).LessThanOrEqualTo(59).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
        }
    }
}
