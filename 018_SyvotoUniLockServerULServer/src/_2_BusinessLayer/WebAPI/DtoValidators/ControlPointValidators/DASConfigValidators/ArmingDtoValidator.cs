/*
 * Checks an arming body with a single BoolParse rule on the arming-time override flag. The rule is
 * registered in the constructor, so every instance carries it. It targets IArmingBaseDto, so any
 * type implementing that interface can be validated.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators
{
    /// <summary>
    /// A validator for validating the posting of the <see cref="ArmingDto"/> 
    /// </summary>
    public class ArmingDtoValidator : WebAPIValidator<IArmingBaseDto>
    {
        public ArmingDtoValidator()
        {
            RuleFor(x => x.ArmingTimeOverrideEnabled).BoolParse();
        }
    }
}
