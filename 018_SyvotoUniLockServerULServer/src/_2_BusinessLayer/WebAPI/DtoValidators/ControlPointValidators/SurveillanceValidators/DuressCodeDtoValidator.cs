/*
 * Validates a duress code DTO: its Enabled flag goes through BoolParse, and its AlarmOutput port
 * is checked by AlarmOutputDtoValidator, which MonitoringDtoValidator reaches through its
 * DuressCode rule.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SurveillanceValidators
{
    class DuressCodeDtoValidator : WebAPIValidator<IDuressCodeDto>
    {
        public DuressCodeDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
            RuleFor(x => x.AlarmOutput).SetValidator(new AlarmOutputDtoValidator());
        }
    }
}
