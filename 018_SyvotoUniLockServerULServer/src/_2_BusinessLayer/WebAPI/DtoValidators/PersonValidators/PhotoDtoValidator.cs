/*
 * Requires a photo DTO to carry a Name whenever it has a RelativePath, reporting RequiredValueNull
 * otherwise.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class PhotoDtoValidator : WebAPIValidator<IPhotoDto>
    {
        public PhotoDtoValidator() : base()
        {
            // A null or empty RelativePath skips the Name rule entirely, so a photo with neither
            // value passes.
            When(x => !string.IsNullOrEmpty(x.RelativePath), () =>
            {
                RuleFor(x => x.Name)
                    .NotEmpty()
                    .WithMessage((photoDto, nameStr) =>
                    {
                        // The message ignores the DTO and the Name value it is given and always
                        // returns the same fixed text.
                        return $"[{nameof(IPhotoDto.Name)}] should not be empty when [{nameof(IPhotoDto.RelativePath)}] has a value.";
                    })
                    .WithErrorCode(ErrorCodes.RequiredValueNull);
            });

        }
    }
}
