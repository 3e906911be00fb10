/*
 * Checks a control point DTO by running the device validator on its Device property, so the
 * device's own rules become part of this validator's result.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using DeviceValidator = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DeviceDtoValidator;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class ControlPointDtoValidator : WebAPIValidator<IControlPointDto>
    {
        public ControlPointDtoValidator()
        {
            // DeviceValidator is an alias for ControlPointValidators.DeviceDtoValidator, and its
            // failures are reported under the Device property path.
            this.RuleFor(x => x.Device).SetValidator(new DeviceValidator());
        }
    }
}
