/*
 * Validates a security level timetable exception DTO with FluentValidation rules. Priority,
 * Function and UseSharedException are always checked. Two conditional blocks add reference checks:
 * one applies when a shared exception is used, the other when Function selects
 * SecurityLevelTimeTable. Both can apply to the same DTO. Each entry in Periods is then checked by
 * the period validator.
 */
using FluentValidation;
using System;
using System.Linq;
using System.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.SecurityLevelTimeTableValidators
{
  public class SecurityLevelTimeTableExceptionDtoValidator: WebAPIValidator<ISecurityLevelTimeTableExceptionDto>
  {
    public SecurityLevelTimeTableExceptionDtoValidator()
    {
      RuleFor(x => x.Priority).NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);
      // Function must be a defined enum member and must also not be Unknown; either failure
      // reports InvalidArgument.
      RuleFor(x => x.Function).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument).NotEqual(WebAPISecurityLevelTimeTableExceptionFunction.Unknown).WithErrorCode(ErrorCodes.InvalidArgument);
      RuleFor(x => x.UseSharedException).BoolParse().WithErrorCode(ErrorCodes.InvalidArgument);

      // The block runs only when UseSharedException is exactly true, so null or false skip it.
      When(x => x.UseSharedException == true, () => {
        RuleFor(x => x.SharedException)
        .Must((ObjectReferenceDto dto) =>
        {
          // A missing reference and a reference whose Guid is null both fail with
          // RequiredValueNull.
          if (dto == null)
            return false;

          return dto.Guid != null;
        })
        .WithErrorCode(ErrorCodes.RequiredValueNull)
        .WithMessage((ISecurityLevelTimeTableExceptionDto dto) => "[Guid] can not be null when [UseSharedException]=true.");

        RuleFor(x => x.Periods)
        .Must((ExceptionPeriodDto[] x) => x == null || x.Any() == false)
        .WithErrorCode(ErrorCodes.InvalidArgument)
        .WithMessage((ISecurityLevelTimeTableExceptionDto dto) => "[Periods] has to be null or empty when [UseSharedException]=true.");
      });

      // This condition is independent of the shared-exception block.
      When(x => x.Function == WebAPISecurityLevelTimeTableExceptionFunction.SecurityLevelTimeTable, () => {
        RuleFor(x => x.SecurityLevelTimeTable)
        .Must((ObjectReferenceDto dto) =>
        {
          if (dto == null)
            return false;

          return dto.Guid != null;
        })
        .WithErrorCode(ErrorCodes.RequiredValueNull)
        .WithMessage((ISecurityLevelTimeTableExceptionDto dto,ObjectReferenceDto referenceDto) => $"[{nameof(ObjectReferenceDto.Guid)}] can not be null when [{nameof(ISecurityLevelTimeTableExceptionDto.Function)}]={WebAPISecurityLevelTimeTableExceptionFunction.SecurityLevelTimeTable}.");
      });

      // Each element is validated one by one; with a shared exception, the rule above already
      // requires an empty array.
      RuleForEach(x => x.Periods).SetValidator(new ExceptionPeriodDtoValidator());
    }
  }
}
