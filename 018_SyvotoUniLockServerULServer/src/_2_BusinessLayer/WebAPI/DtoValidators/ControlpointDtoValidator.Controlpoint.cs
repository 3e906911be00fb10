/*
 * Validates a control point DTO by handing its Device property to DeviceDtoValidator. The rule is
 * registered on the WebAPIValidator base, which is where any checks beyond the device come from.
 * No other property of the control point is checked here.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators;
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class ControlpointDtoValidator : WebAPIValidator<IControlpointDto>
    {
        public ControlpointDtoValidator()
        {
            // A null Device is not passed to the child validator, so this rule alone does not make
            // the device required.
            base.RuleFor(x => x.Device).SetValidator(new DeviceDtoValidator());
        }
    }
}
