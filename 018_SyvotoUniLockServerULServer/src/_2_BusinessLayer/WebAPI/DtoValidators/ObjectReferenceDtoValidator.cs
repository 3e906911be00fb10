/*
 * Checks an object reference DTO and rejects any ObjectType value that is not a defined member of
 * its enum.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class ObjectReferenceDtoValidator : WebAPIValidator<IObjectReferenceDto>
    {
        public ObjectReferenceDtoValidator()
        {
            // IsInEnum fails for numbers cast into the enum type that match no named member, and
            // the failure carries ErrorCodes.InvalidArgument as its error code.
            this.RuleFor(x => x.ObjectType)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument);
        }
    }
}
