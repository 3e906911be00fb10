/*
 * Checks the disarming part of a request by running both disarm requirement flags, key-and-PIN and
 * master key, through the shared BoolParse rule; no rule relates the two flags.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators
{
    public class DisarmingDtoValidator : AbstractValidator<IDisarmingDto>
    {
        public DisarmingDtoValidator()
        {
            this.RuleFor(x => x.DisarmRequiresKeyAndPinEnabled).BoolParse();
            this.RuleFor(x => x.DisarmRequiresMasterKeyEnabled).BoolParse();
        }
    }
}
