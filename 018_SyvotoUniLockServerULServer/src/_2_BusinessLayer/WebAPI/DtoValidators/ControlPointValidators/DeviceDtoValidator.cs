/*
 * Checks a device DTO by requiring its type to be a defined enum value and passing each sub-object
 * to its own validator. The DAS settings go to DASConfigurationDtoValidator.
 */
#region Using Directives

using FluentValidation;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

#endregion


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class DeviceDtoValidator : WebAPIValidator<IDeviceDto>
    {
        public DeviceDtoValidator()
        {
            RuleFor(x => x.DeviceType).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);
            RuleFor(x => x.Identification).SetValidator(new IdentificationDtoValidator());
            RuleFor(x => x.Securitylevel).SetValidator(new SecurityLevelDtoValidator());
            RuleFor(x => x.Monitoring).SetValidator(new MonitoringDtoValidator());
            RuleFor(x => x.DASConfiguration).SetValidator(new DASConfigurationDtoValidator());
            // RuleForEach runs the element validator on each entry separately, so each failure
            // names the entry by its index in the property path, for example LogSettings[0].
            RuleForEach(x => x.LogSettings).SetValidator(new LogSettingDtoValidator());
            RuleForEach(x => x.Inputs).SetValidator(new InputDtoValidator());
            RuleForEach(x => x.Outputs).SetValidator(new OutputDtoValidator());
        }
    }
}
