/*
 * Checks the Enabled field of a PIN code DTO with the shared BoolParse rule from ValidationUtils,
 * which is this validator's only rule.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class PINCodeDtoValidator : WebAPIValidator<IPINCodeDto>
    {
        public PINCodeDtoValidator() : base()
        {
            RuleFor(x => x.Enabled)
                .BoolParse();
        }
    }
}
