/*
 * Checks the validity settings of a group access right, in two parts. The shared exception's Guid
 * is checked only when the exception is in use and present. Each entry of Periods goes through the
 * period validator, and any failure is reported against that entry. The period validator is the
 * lowest level of the group access right check chain.
 */
using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class GroupAccessRightValidityDtoValidator : WebAPIValidator<IGroupAccessRightValidityDto>
    {
        public GroupAccessRightValidityDtoValidator()
        {
            // SharedException must be supplied when UseSharedException is true; a null
            // SharedException is reported by its [RequiredWrap], and skipped here so the Guid
            // rule does not dereference null.
            this.When(x=>x.UseSharedException == true && x.SharedException != null, ()=>
            {
                this.RuleFor(x => x.SharedException.Guid)
                    .NotEmpty()
                    .WithErrorCode(ErrorCodes.RequiredValueNull);
            });
            // RuleForEach runs the period rule once per element, so a list of three bad periods
            // yields three separate Start/End errors.
            this.RuleForEach(x=>x.Periods)
                .SetValidator(new GroupAccessRightValidityPeriodDtoValidator());
        }
    }
}
