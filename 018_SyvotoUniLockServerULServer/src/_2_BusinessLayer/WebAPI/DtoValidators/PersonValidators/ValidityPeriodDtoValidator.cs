/*
 * Checks one validity period: Start must be strictly earlier than End, otherwise it fails with the
 * InvalidDate error code and a message naming both properties and their values.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    internal class ValidityPeriodDtoValidator : WebAPIValidator<IValidityPeriodDto>
    {
        public ValidityPeriodDtoValidator()
        {
            // LessThan is strict, so a Start equal to End fails too.
            RuleFor(x => x.Start).LessThan(x => x.End)
                .WithErrorCode(ErrorCodes.InvalidDate)
                .WithMessage(dto => FormatBeforeDateMessage(nameof(IValidityPeriodDto.Start), nameof(IValidityPeriodDto.End), dto.Start, dto.End));
        }
    }
}
