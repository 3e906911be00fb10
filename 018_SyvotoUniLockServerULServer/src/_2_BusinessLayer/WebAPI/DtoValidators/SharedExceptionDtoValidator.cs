/*
 * Validates a shared exception by running the exception period validator over each entry in its
 * Periods collection, one period at a time.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class SharedExceptionDtoValidator : WebAPIValidator<ISharedExceptionDto>
    {
        public SharedExceptionDtoValidator()
        {
            // A single validator instance is reused for every period.
            this.RuleForEach(x => x.Periods).SetValidator(new ExceptionPeriodDtoValidator());
        }
    }
}
