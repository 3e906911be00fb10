/*
 * Checks a disarming body with two independent BoolParse rules, one for each requirement flag. The
 * rules are registered in the constructor.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators
{
    /// <summary>
    /// A validator for posting the <see cref="DisarmDto"/> object.
    /// </summary>
    public class DisarmingDtoValidator : WebAPIValidator<IDisarmingDto>
    {
        public DisarmingDtoValidator()
        {
            // Each flag is its own rule, so a failure on the first still lets the second be
            // checked and reported.
            RuleFor(x => x.DisarmRequiresKeyAndPinEnabled).BoolParse();
            RuleFor(x => x.DisarmRequiresMasterKeyEnabled).BoolParse();
        }
    }
}
