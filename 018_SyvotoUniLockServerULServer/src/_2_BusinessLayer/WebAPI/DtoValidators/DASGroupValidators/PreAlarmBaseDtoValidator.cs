/*
 * Declares one rule for the pre-alarm-at-manual-arming flag against the DTO interface, so any DTO
 * implementing IPreAlarmBaseDto can reuse it.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.DASGroupValidators
{
    public class PreAlarmBaseDtoValidator : WebAPIValidator<IPreAlarmBaseDto>
    {
        public PreAlarmBaseDtoValidator()
        {
            // BoolParse attaches BoolValidator and tags its failures with the InvalidArgument
            // error code.
            RuleFor(x => x.PreAlarmAtManualArmingEnabled).BoolParse();
        }
    }
}
