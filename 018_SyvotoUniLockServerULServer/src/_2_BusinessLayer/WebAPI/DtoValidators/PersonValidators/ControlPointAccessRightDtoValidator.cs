/*
 * Checks a control point access right. The ControlPoint reference must be present, and when it is,
 * its Guid must be non-empty. Both failures carry the RequiredValueNull error code.
 */
using FluentValidation;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils.PropertyValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.PersonValidators
{
    public class ControlPointAccessRightDtoValidator : WebAPIValidator<IControlPointAccessRightDto>
    {
        public ControlPointAccessRightDtoValidator()
        {
            this.RuleFor(x => x.ControlPoint)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull);

            // The When guard means a missing ControlPoint produces only the NotNull error above.
            // Without it, the Guid rule would read through a null reference.
            this.When(x => x.ControlPoint != null, ()=>
            {
                this.RuleFor(x => x.ControlPoint.Guid)
                .NotEmpty()
                .WithErrorCode(ErrorCodes.RequiredValueNull);
            });
        }   
    }
}
