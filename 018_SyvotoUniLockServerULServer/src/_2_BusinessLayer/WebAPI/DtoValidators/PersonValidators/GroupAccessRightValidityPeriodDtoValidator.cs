/*
 * Checks that a single validity period starts strictly before it ends. A failure reports
 * InvalidDate with a message built from both property names and both values.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class GroupAccessRightValidityPeriodDtoValidator : WebAPIValidator<IGroupAccessRightValidityPeriodDto>
    {
        public GroupAccessRightValidityPeriodDtoValidator()
        {
            // LessThan is strict, so Start 08:00 with End 08:00 fails, as does any Start after
            // End. The message lambda receives the whole DTO and can therefore show both dates.
            this.RuleFor(x => x.Start).LessThan(x => x.End)
                .WithErrorCode(ErrorCodes.InvalidDate)
                .WithMessage((dto) => FormatBeforeDateMessage(nameof(dto.Start), nameof(dto.End), dto.Start, dto.End));
        }
    }
}
