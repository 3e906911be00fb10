/*
 * Checks a group access right. A PersonGroup that is present must carry a non-empty Guid, and the
 * ValidityPeriods object is handed to the validity validator, which then checks each period.
 * Unlike the control point validator, a null PersonGroup is not reported here.
 */
using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class GroupAccessRightDtoValidator : WebAPIValidator<IGroupAccessRightDto>
    {
        public GroupAccessRightDtoValidator()
        {
            this.When(x=>x.PersonGroup != null,()=>
            {
                this.RuleFor(x => x.PersonGroup.Guid)
                    .NotEmpty()
                    .WithErrorCode(ErrorCodes.RequiredValueNull);
            });
            // ValidityPeriods is a single object holding the periods, so SetValidator is used here
            // rather than RuleForEach.
            this.RuleFor(x => x.ValidityPeriods)
                .SetValidator(new GroupAccessRightValidityDtoValidator());
        }
    }
}
