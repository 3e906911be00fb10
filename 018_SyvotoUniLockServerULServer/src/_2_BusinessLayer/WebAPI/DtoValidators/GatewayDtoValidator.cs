/*
 * Validates a gateway request body: the gateway type must be a defined enum value, polling goes to
 * its own validator, and the device section uses a validator built per body from its gateway type.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.GatewayValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class GatewayDtoValidator : WebAPIValidator<IGatewayDto>
    {
        public GatewayDtoValidator()
        {
            this.RuleFor(x => x.GatewayType).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);
            this.RuleFor(x => x.Polling).SetValidator(new GatewayPollingDtoValidator());
            // Skipped when the gateway type is null, because the device validator is constructed
            // from that type's value.
            this.RuleFor(x => x.Device).SetValidator(dto => new GatewayDeviceDtoValidator(dto.GatewayType))
                .When(x => x.GatewayType.HasValue);
        }
    }
}
