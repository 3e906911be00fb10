/*
 * Validates an I/O port DTO used as a duress code's alarm output, applying the shared BoolParse
 * rule to its Enabled flag.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SurveillanceValidators
{
    class AlarmOutputDtoValidator : WebAPIValidator<IIOPortDto>
    {
        public AlarmOutputDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
        }
    }
}
