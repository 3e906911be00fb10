/*
 * Checks a security-level timetable DTO so that its shift list never holds two shifts on the same
 * day at the same time of day. It then runs a separate validator over each exception and each
 * shift. The custom rule collects each clashing pair once and reports one failure per pair, tagged
 * with the PeriodOverlap error code.
 */
using FluentValidation;
using FluentValidation.Results;
using FluentValidation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.SecurityLevelTimeTableValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class SecurityLevelTimetableDtoValidator : WebAPIValidator<ISecurityLevelTimeTableDto>
    {
        public SecurityLevelTimetableDtoValidator()
        {
            RuleFor(x => x.SecurityLevelShifts).Custom((dtoList, context) =>
            {
                //Return if there is no list
                if (dtoList == null) return;

                // Each unordered pair is stored once, so two Monday 08:00 shifts at indexes 0 and
                // 2 give one entry, not two. Three shifts in the same slot give three pairs and
                // three failures.
                List<KeyValuePair<SecurityLevelShiftDto, SecurityLevelShiftDto>> conflicts = new List<KeyValuePair<SecurityLevelShiftDto, SecurityLevelShiftDto>>();

                // Compares every shift with all the others, so the work grows with the square of
                // the list length. A clash needs equal Day and an exactly equal TimeOfDaydata, so
                // 08:00 and 08:01 do not clash.
                foreach (SecurityLevelShiftDto dto in dtoList)
                    foreach (var conflict in dtoList.Except(new[] { dto }).Where(x => TimeSpan.Compare(dto.TimeOfDaydata, x.TimeOfDaydata) == 0 && dto.Day == x.Day))
                        if (!conflicts.Exists(x => (x.Key == conflict && x.Value == dto) || (x.Key == dto && x.Value == conflict)))
                            conflicts.Add(new KeyValuePair<SecurityLevelShiftDto, SecurityLevelShiftDto>(dto, conflict));

                // The indexes in the message come from IndexOf on the received list, so the caller
                // can find the clashing entries.
                foreach (var conflict in conflicts)
                    context.AddFailure(new ValidationFailure($"{context.PropertyName}", $"Can not have multiple securitylevel shifts at the same time on the same day. Recieved: {print($"{context.PropertyName}[{dtoList.IndexOf(conflict.Key)}]", conflict.Key.TimeOfDaydata)} - {print($"{context.PropertyName}[{dtoList.IndexOf(conflict.Value)}]", conflict.Value.TimeOfDaydata)}")
                    {
                        CustomState = ErrorCodes.PeriodOverlap
                    });
            });

            // These element checks run apart from the overlap rule, so one request can report
            // overlap and per-item failures together.
            RuleForEach(x => x.Exceptions).SetValidator(new SecurityLevelTimeTableExceptionDtoValidator());
            RuleForEach(x => x.SecurityLevelShifts).SetValidator(new SecurityLevelShiftsDtoValidator());
        }
    }
}
