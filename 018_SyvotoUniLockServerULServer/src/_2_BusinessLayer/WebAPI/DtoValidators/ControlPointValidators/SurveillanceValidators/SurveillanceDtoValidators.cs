/*
 * Validates the surveillance sections of a control point. Open monitoring and the duress code each
 * have their Enabled flag checked with BoolParse, and the duress code's alarm output, an I/O port
 * DTO, is passed to its own validator so that its Enabled flag is checked too.
 */
using FluentValidation;
using FluentValidation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SurveillanceValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SurveillanceValidators
{
    class OpenMoniteringDtoValidator:AbstractValidator<IOpenMonitoringDto>
    {
        public OpenMoniteringDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
        }
    }
    class DuressCodeDtoValidator : AbstractValidator<IDuressCodeDto>
    {
        public DuressCodeDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
            // Errors from the alarm output are reported under the duress code's AlarmOutput
            // property, so the caller can tell them apart from the duress code's own Enabled
            // error.
            RuleFor(x => x.AlarmOutput).SetValidator(new AlarmOutputDtoValidator());
        }
    }
    class AlarmOutputDtoValidator : AbstractValidator<IIOPortDto>
    {
        public AlarmOutputDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
        }
    }
}
