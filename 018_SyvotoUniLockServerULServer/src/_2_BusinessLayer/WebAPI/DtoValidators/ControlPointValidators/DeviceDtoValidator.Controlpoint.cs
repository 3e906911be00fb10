/*
 * Validates a device DTO by checking its device type against its enum and passing each nested
 * part, and every entry of its log settings, inputs and outputs, to the matching child validator,
 * so one Validate call on this class walks the whole device tree.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    public class DeviceDtoValidator : AbstractValidator<IDeviceDto>
    {
        public DeviceDtoValidator()
        {
            RuleFor(x => x.DeviceType)
                .IsInEnum()
                .WithErrorCode(CusomResponses.ResponseContent.ErrorCodes.InvalidArgument);

            RuleFor(x => x.Identification)
                .SetValidator(new IdentificationDtoValidator());

            RuleFor(x => x.Securitylevel)
                .SetValidator(new SecurityLevelDtoValidator());

            RuleFor(x => x.Monitoring)
                .SetValidator(new MonitoringDtoValidator());

            RuleFor(x => x.DASConfiguration)
                .SetValidator(new DASConfigurationDtoValidator());


            // RuleForEach checks each element separately, so an invalid item is reported with its
            // index while the other items are still validated.
            RuleForEach(x => x.LogSettings)
                .SetValidator(new LogSettingDtoValidator());

            RuleForEach(x => x.Inputs)
                .SetValidator(new InputDtoValidator());

            RuleForEach(x => x.Outputs)
                .SetValidator(new OutputDtoValidator());
        }
    }
}
