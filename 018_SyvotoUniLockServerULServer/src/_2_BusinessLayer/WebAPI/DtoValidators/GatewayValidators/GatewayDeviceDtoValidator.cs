/*
 * Checks a gateway device DTO for the setup sections its device type needs, and for the remote
 * modem section when the gateway type is Modem. The constructor adds four separate rules. Each
 * rule checks one property for null only when its condition holds, and reports RequiredValueNull.
 * The gateway type is set once when the validator is built, so each instance works for one gateway
 * type.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.GatewayDTOs;
using FluentValidation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.GatewayValidators
{
    public class GatewayDeviceDtoValidator : WebAPIValidator<GatewayDeviceDto>
    {
        public GatewayDeviceDtoValidator(WebAPIGatewayType? gatewayType)
        {

            // ApplyConditionTo.AllValidators makes the When condition apply to NotNull and every
            // other validator before it in the chain.
            RuleFor(x => x.COMSetup)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull)
                .When(
                x => x.DeviceType == WebAPIGatewayDeviceType.COM,
                ApplyConditionTo.AllValidators)
                .WithMessage(x =>
                $"[{nameof(x.COMSetup)}]" +
                $" can not be null when" +
                $" [{nameof(x.DeviceType)}]" +
                $"={nameof(WebAPIGatewayDeviceType.COM)}.");

            // IPToGSM is also in the IPSetup rule, so an IPToGSM device needs both USBSetup and
            // IPSetup. If both are null, it gets two failures.
            RuleFor(x => x.USBSetup)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull)
                .When(
                x =>
                x.DeviceType == WebAPIGatewayDeviceType.USB ||
                x.DeviceType == WebAPIGatewayDeviceType.IPToGSM,
                ApplyConditionTo.AllValidators)
                .WithMessage(x =>
                $"[{nameof(x.USBSetup)}]" +
                $" can not be null when" +
                $" [{nameof(x.DeviceType)}]" +
                $"={nameof(WebAPIGatewayDeviceType.USB)}" +
                $" or {nameof(WebAPIGatewayDeviceType.IPToGSM)}.");

            // The condition reads the gatewayType argument captured by the constructor, not a
            // field of the DTO. A null gatewayType never equals Modem, so RemoteModem can then be
            // null.
            RuleFor(x => x.RemoteModem)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull)
                .When(
                x => gatewayType == WebAPIGatewayType.Modem,
                ApplyConditionTo.AllValidators)
                .WithMessage(x =>
                $"[{nameof(x.RemoteModem)}]" +
                $" can not be null when" +
                $" [{nameof(gatewayType)}]" +
                $"={nameof(WebAPIGatewayType.Modem)}.");

            // A device type that none of these rules list, such as COM, skips this rule, so
            // IPSetup may then be null.
            RuleFor(x => x.IPSetup)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull)
                .When(
                x => x.DeviceType == WebAPIGatewayDeviceType.CV72V1 ||
                x.DeviceType == WebAPIGatewayDeviceType.CV72V2 ||
                x.DeviceType == WebAPIGatewayDeviceType.IPToGSM,
                ApplyConditionTo.AllValidators)
                .WithMessage(x =>
                $"[{nameof(x.IPSetup)}]" +
                $" can not be null when" +
                $" [{nameof(x.DeviceType)}]" +
                $"={nameof(WebAPIGatewayDeviceType.CV72V1)}" +
                $", {nameof(WebAPIGatewayDeviceType.CV72V2)}" +
                $" or {nameof(WebAPIGatewayDeviceType.IPToGSM)}.");

        }




    }
}
