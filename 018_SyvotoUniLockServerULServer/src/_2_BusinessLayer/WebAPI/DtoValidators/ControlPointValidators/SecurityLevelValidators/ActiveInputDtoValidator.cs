/*
 * Validates an active input: Enabled must parse as a boolean, ActiveLevel must be a defined enum
 * member, and Number must lie in a fixed small range. ForcedSecurityLevelDtoValidator applies it
 * to each level's ActiveInput.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SecurityLevelValidators
{
    public class ActiveInputDtoValidator : WebAPIValidator<IActiveInputDto>
    {
        public ActiveInputDtoValidator()
        {

            RuleFor(x => x.Enabled)
                .BoolParse();

            RuleFor(x => x.ActiveLevel)
            .IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);


            // Both bounds are inclusive, so 0 and 8 pass while 9 or -1 fails with ValueOutOfRange.
            RuleFor(x => x.Number).InclusiveBetween(0, 8).WithErrorCode(ErrorCodes.ValueOutOfRange);


        }
    }
}
