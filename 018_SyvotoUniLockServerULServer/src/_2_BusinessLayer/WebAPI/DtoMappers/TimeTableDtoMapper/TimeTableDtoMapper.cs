/*
 * Converts timetables between the web API's DTOs and the domain Timetable, in both directions.
 * Inbound, MapToDomain updates an existing Timetable in place: the name, the special-day calendar
 * setting, time periods matched by array position, and the eight exception slots matched by
 * priority. Each exception's Function and PeriodOid are set by SetFunctionReference. Outbound,
 * MapToDto builds a fresh TimeTableDto, and DecipherFunctionValue turns each exception's function
 * back into DTO fields. DTO priorities are zero-based and domain priorities are one-based, with
 * PriorityOffset bridging the two. Most scalar fields go through the inherited SetValue, with the
 * current domain value as its second argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper
{
    public class TimeTableDtoMapper : WebApiMapper, ITimeTableDtoMapper
    {
        /// <summary>
        /// Added to DTO priorities on the way in and subtracted on the way out, so DTO priority 0
        /// is domain priority 1 and DTO priority 7 is domain priority 8.
        /// </summary>
        private const int PriorityOffset = 1;

        public TimeTableDtoMapper(IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        {

        }

        /// <summary>
        /// Replaces the list with a new one rather than reusing it, so any earlier entries are
        /// dropped. The new list holds eight inactive, unnamed, ConstantOff exceptions with
        /// priorities 1 to 8 and PeriodOid 0.
        /// </summary>
        public void InitExceptionPeriods(Timetable timetable)
        {
            timetable.TimetableExceptions = new List<TimetableException>(8);

            for (int i = 1; i <= 8; i++)
            {
                timetable.TimetableExceptions.Add(new TimetableException
                {
                    Active = false,
                    Name = string.Empty,
                    Function = ExceptionFunctionTimetable.ConstantOff,
                    Priority = i,
                    PeriodOid = 0
                });
            }
        }

        /// <summary>
        /// A null array leaves the timetable's exceptions untouched. Otherwise the stored
        /// exceptions are snapshotted and the list is reset to eight defaults. Each of the eight
        /// slots is then rebuilt from the stored exception at that index, merged with the DTO whose
        /// priority matches.
        /// </summary>
        public void MapExceptionPeriods(TimeTableExceptionDto[] dtoExceptionPeriods, Timetable timetable, long oid)
        {
            if (dtoExceptionPeriods != null)
            {
                // ToList copies the entries before the clear, so the snapshot survives both the
                // Clear and the new list that InitExceptionPeriods assigns.
                List<TimetableException> tidstabelUndtagelser = timetable.TimetableExceptions.ToList();
                timetable.TimetableExceptions.Clear();
                InitExceptionPeriods(timetable);

                for (int i = 0; i < timetable.TimetableExceptions.Count; i++)
                {
                    // When fewer than eight exceptions were stored, the missing slots fall back to
                    // the fresh default at the same index, whose priority is index plus one.
                    TimetableException exist = tidstabelUndtagelser.ElementAtOrDefault(i) ?? timetable.TimetableExceptions[i];
                    // Array.Find returns the first match, so with duplicate DTO priorities only
                    // the first one is used. A DTO with a null priority gives null plus one, which
                    // is null, so it never matches. For example, a stored priority of 3 is matched
                    // by a DTO with Priority 2.
                    TimeTableExceptionDto dtoexp = Array.Find(dtoExceptionPeriods, x => x.Priority + PriorityOffset == exist.Priority);
                    TimetableException preparedTidstabelUndtagelse = dtoexp != null ? MapTodbTidstabelUndtagelse(dtoexp, exist, oid) : exist;

                    // FindIndex returns -1 when the stored exception's priority is not one of 1 to
                    // 8.
                    int persisted = timetable.TimetableExceptions.FindIndex(x => x.Priority == exist.Priority);
                    timetable.TimetableExceptions.AddOrUpdateExisting(persisted, preparedTidstabelUndtagelse);
                }
            }
        }

        /// <summary>
        /// Only the hours and minutes of each TimeSpan are kept, placed on a fixed date. For
        /// example, 07:30:45 becomes 07:30 on 1 January 2050, and the day part of a TimeSpan such
        /// as 1.02:00 is lost, leaving 02:00. The days are taken from the DTO only when it supplies
        /// them.
        /// </summary>
        public TimetablePeriod MapTodbTidsperiode(ITimePeriodDto dtoTimePeriod, TimetablePeriod domainobject)
        {
            TimeSpan endTimeDtoDateTime = dtoTimePeriod.Enddata;
            var endTime = new DateTime(2050, 1, 1, endTimeDtoDateTime.Hours, endTimeDtoDateTime.Minutes, 0);

            TimeSpan startTimeTimeSpan = dtoTimePeriod.Startdata;
            var startTime = new DateTime(2050, 1, 1, startTimeTimeSpan.Hours, startTimeTimeSpan.Minutes, 0);

            TimetablePeriod timeTablePeriod = new TimetablePeriod
            {
                EndTime = SetValue(endTime, domainobject.EndTime),
                BeginTime = SetValue(startTime, domainobject.BeginTime),
                BeginDay = dtoTimePeriod.StartDay != null ? SetValue(dtoTimePeriod.StartDay.MapToDomain(), domainobject.BeginDay) : domainobject.BeginDay,
                EndDay = dtoTimePeriod.EndDay != null ? SetValue(dtoTimePeriod.EndDay.MapToDomain(), domainobject.EndDay) : domainobject.EndDay
            };
            return timeTablePeriod;
        }

        /// <summary>
        /// Builds a new exception object instead of editing domainobj. The binary + binds tighter
        /// than ??, so a DTO priority of 3 gives 4, while a null DTO priority keeps the stored
        /// priority. TimeTableOid is always taken from the argument.
        /// </summary>
        public TimetableException MapTodbTidstabelUndtagelse(ITimeTableExceptionDto dto, TimetableException domainobj, long timetableOID)
        {
            TimetableException preparedDomainObject = new TimetableException
            {
                Active = dto.Enabled ?? domainobj.Active,
                Name = SetValue(dto.Name, domainobj.Name),
                Priority = dto.Priority + PriorityOffset ?? domainobj.Priority,
                TimeTableOid = timetableOID,
                ExceptionContainer = domainobj.ExceptionContainer,
                Function = domainobj.Function,
                PeriodOid = domainobj.PeriodOid
            };

            // A null or empty Periods array keeps the stored container. Otherwise the container is
            // rebuilt from the DTO periods.
            if (dto.Periods != null && dto.Periods.Length > 0)
            {
                List<dbException> exceptionlistTemp = new List<dbException>();
                // This clears the stored container object that preparedDomainObject also
                // references until it is replaced a few lines below.
                domainobj.ExceptionContainer.Clear();

                foreach (ExceptionPeriodDto period in dto.Periods)
                {
                    // Each period is passed its position in the new list, so three periods get 0,
                    // 1 and 2.
                    exceptionlistTemp.Add(MapTodbException(period, exceptionlistTemp.Count));
                }
                preparedDomainObject.ExceptionContainer = new ExceptionPeriodsContainer(exceptionlistTemp);
            }

            // Sets PeriodOid and Function on the new object, using the fields it copied from
            // domainobj as fallbacks.
            SetFunctionReference(dto, ref preparedDomainObject);

            // The container is never returned empty. A placeholder entry with DateTime.MinValue
            // bounds is added when no periods exist.
            if (preparedDomainObject.ExceptionContainer.Count == 0)
            {
                preparedDomainObject.ExceptionContainer.Add(new dbException { PeriodBegin = DateTime.MinValue, PeriodEnd = DateTime.MinValue, PeriodName = string.Empty });
            }
            return preparedDomainObject;
        }

        /// <summary>
        /// For a new object, the Guid is set and the eight default exceptions are created first.
        /// This gives MapExceptionPeriods a list to snapshot, and it leaves the defaults in place
        /// when the DTO sends no exceptions.
        /// </summary>
        public void MapToDomain(ITimeTableDto dtoTimeTable, Timetable timetable, bool newobject = false)
        {
            if (newobject)
            {
                timetable.Guid = SetValue(dtoTimeTable.Guid, Guid.NewGuid());
                InitExceptionPeriods(timetable);
            }

            timetable.ObjectName = SetValue(dtoTimeTable.Name, timetable.ObjectName);

            if (dtoTimeTable.UseSpecialDayCalender != null)
            {
                // Once the calendar block is present, a null Enabled turns the calendar off
                // instead of keeping the stored setting.
                timetable.UseSpecialDayCalendar = dtoTimeTable.UseSpecialDayCalender.Enabled ?? false;

                if (dtoTimeTable.UseSpecialDayCalender.SpecialDayCalender != null)
                {
                    timetable.SpecialDayCalendarOid = MapObjectReferenceToOid(dtoTimeTable.UseSpecialDayCalender.SpecialDayCalender,
                        WebAPIUniLockObjectType.SpecialDayCalender);
                }
            }
            
            // Time periods are paired by index. The DTO period at index i is merged with the
            // stored period at the same index, or with an empty TimetablePeriod when there is
            // none.
            if (dtoTimeTable.TimePeriods != null)
            {
                List<TimetablePeriod> timetablePeriods = timetable.TimePeriods.ToList();
                timetable.TimePeriods.Clear();

                for (int i = 0; i < dtoTimeTable.TimePeriods.Length; i++)
                {
                    TimePeriodDto timeperioddto = dtoTimeTable.TimePeriods[i];
                    TimetablePeriod existingPeriod = timetablePeriods.ElementAtOrDefault(i) ?? new TimetablePeriod();
                    timetable.TimePeriods.AddOrUpdateExisting(i, MapTodbTidsperiode(timeperioddto, existingPeriod));
                }
            }

            // Called even when the DTO has no exceptions, because MapExceptionPeriods returns
            // early on null.
            MapExceptionPeriods(dtoTimeTable.Exceptions, timetable, timetable.OID);
            timetable.Note = SetValue(dtoTimeTable.Note, timetable.Note);            
        }

        /// <summary>
        /// The special-day calendar block is always emitted, even when the calendar is disabled.
        /// </summary>
        public ITimeTableDto MapToDto(Timetable timetable)
        {
            return new TimeTableDto
            {
                Guid = timetable.Guid,
                Name = timetable.ObjectName,
                Created = timetable.CreatedTime,
                Changed = timetable.UpdatedTime,
                Note = timetable.Note,
                UseSpecialDayCalender = new TimeTableUseSpecialDayCalenderDto
                {
                    Enabled = timetable.UseSpecialDayCalendar,
                    SpecialDayCalender = MapToObjectReferenceDto(timetable.SpecialDayCalendarOid,
                        WebAPIUniLockObjectType.SpecialDayCalender)
                },
                TimePeriods = timetable.TimePeriods.Select(MapToTimePeriodDto).ToArray(),
                Exceptions = timetable.TimetableExceptions.Select(MapToTimeTableExceptionDto).ToArray()
            };
        }

        public TimePeriodDto MapToTimePeriodDto(TimetablePeriod timeperiod)
        {
            return new TimePeriodDto
            {
                Startdata = timeperiod.BeginTime.TimeOfDay,
                Enddata = timeperiod.EndTime.TimeOfDay,
                StartDay = WebAPISpecialDayTypeMapper.MapToDto(timeperiod.BeginDay),
                EndDay = WebAPISpecialDayTypeMapper.MapToDto(timeperiod.EndDay)
            };
        }

        /// <summary>
        /// Shared exceptions report a reference built from PeriodOid and an empty periods array.
        /// Unshared ones convert every container element. A domain priority of 1 is reported as 0.
        /// </summary>
        public TimeTableExceptionDto MapToTimeTableExceptionDto(TimetableException exception)
        {
            TimeTableExceptionDto dto = new TimeTableExceptionDto();
            {
                dto.Name = exception.Name;
                dto.Priority = exception.Priority - PriorityOffset;
                dto.Enabled = exception.Active;
                dto.UseSharedException = exception.IsShared;

                if (exception.IsShared)
                {
                    dto.SharedException = new ObjectReferenceDto(MapIdToObjectIdentifier(exception.PeriodOid),
                        MapIdToType(exception.PeriodOid));
                    dto.Periods = new ExceptionPeriodDto[0];
                }
                else
                {
                    dto.Periods = exception.ExceptionContainer.Elements.ConvertAll(MapToExceptionPeriodDto).ToArray();
                }

                dto = DecipherFunctionValue(dto, exception);
            }
            return dto;
        }

        /// <summary>
        /// Only ExceptionFunctionTimetable functions are accepted, and any other type throws.
        /// objectType is computed just for the exception message.
        /// </summary>
        private TimeTableExceptionDto DecipherFunctionValue(TimeTableExceptionDto dto, TimetableException exception)
        {
            WebAPIUniLockObjectType objectType = MapIdToType(exception.Function.GetFunctionType());
            ExceptionFunctionTimetable functionTimeTable = exception.Function as ExceptionFunctionTimetable;
            if (functionTimeTable == null)
            {
                throw new ArgumentOutOfRangeException(nameof(objectType), objectType, "The specified value is not valid for TimeTableExceptionDto");
            }

            TimetableFunction functionType = functionTimeTable.FunctionType;

            // FunctionType values not listed here leave dto.Function as it was, which the Unknown
            // check below then turns into Off.
            switch (functionType)
            {
                case TimetableFunction.ConstantOff:
                case TimetableFunction.ConstantOn:
                    dto.Function = WebAPITimeTableExceptionFunctionMapper.MapToDto(functionTimeTable.FunctionType);
                    break;
                case TimetableFunction.Other:
                    dto.Function = WebAPITimeTableExceptionFunction.TimeTable;
                    dto.TimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(functionTimeTable.OtherTimetableOid),
                        MapIdToType(functionTimeTable.OtherTimetableOid));
                    break;
                case TimetableFunction.SpecialCalendarDay:
                    dto.Function = WebAPITimeTableExceptionFunctionMapper.MapToDto(functionTimeTable.PeriodType.MapToDto());
                    break;
            }

            // Missing references are replaced by references with null identifiers but the correct
            // object type, so clients always receive both objects.
            if (dto.TimeTable == null)
            {
                dto.TimeTable = new ObjectReferenceDto((ObjectIdentifiers) null,
                    WebAPIUniLockObjectType.TimeTable);
            }

            if (dto.SharedException == null)
            {
                dto.SharedException = new ObjectReferenceDto((ObjectIdentifiers) null,
                    WebAPIUniLockObjectType.SharedException);
            }

            if (dto.Function == WebAPITimeTableExceptionFunction.Unknown)
            {
                dto.Function = WebAPITimeTableExceptionFunction.Off;
            }

            return dto;
        }

        /// <summary>
        /// The shared-exception Guid is resolved to an identifier only when one is supplied.
        /// PeriodOid takes that identifier's Oid when it resolved and sharing is requested, or when
        /// sharing is left null and the exception is already shared.
        /// </summary>
        private void SetFunctionReference(ITimeTableExceptionDto dto, ref TimetableException exception)
        {
            ObjectIdentifiers sharedExceptionOid = dto.SharedException?.Guid is null
                ? null
                : MapIdToObjectIdentifier(dto.SharedException.Guid.Value, UniLockObjectType.SharedException);

            if (sharedExceptionOid != null && (dto.UseSharedException ?? exception.IsShared))
            {
                exception.PeriodOid = SetValue(sharedExceptionOid.Oid, exception.PeriodOid);
            }
            else
            {
                exception.PeriodOid = SetValue(exception.PeriodOid, 0);
            }

            // Every enum value except Unknown has a case, so an Unknown function from the client
            // throws.
            switch (dto.Function)
            {
                case WebAPITimeTableExceptionFunction.On:
                    exception.Function = ExceptionFunctionTimetable.ConstantOn;
                    break;
                case WebAPITimeTableExceptionFunction.Off:
                    exception.Function = ExceptionFunctionTimetable.ConstantOff;
                    break;
                // When the Guid is null or does not resolve to a timetable, the existing Function
                // is kept.
                case WebAPITimeTableExceptionFunction.TimeTable:
                    if (dto.TimeTable.Guid != null)
                    {
                        ObjectIdentifiers dtoTimetableOid = MapIdToObjectIdentifier(dto.TimeTable.Guid.Value, UniLockObjectType.Timetable);
                        if (dtoTimetableOid != null)
                        {
                            exception.Function = SetValue(ExceptionFunctionTimetable.UseOtherTimetable(dtoTimetableOid.Oid), exception.Function);    
                        }
                    }
                    break;
                // Weekday and special-day values all map to a special-day-calendar function of the
                // matching day type.
                case WebAPITimeTableExceptionFunction.Monday:
                case WebAPITimeTableExceptionFunction.Tuesday:
                case WebAPITimeTableExceptionFunction.Wednesday:
                case WebAPITimeTableExceptionFunction.Thursday:
                case WebAPITimeTableExceptionFunction.Friday:
                case WebAPITimeTableExceptionFunction.Saturday:
                case WebAPITimeTableExceptionFunction.Sunday:
                case WebAPITimeTableExceptionFunction.SpecialDayA:
                case WebAPITimeTableExceptionFunction.SpecialDayB:
                case WebAPITimeTableExceptionFunction.SpecialDayC:
                case WebAPITimeTableExceptionFunction.SpecialDayD:
                case WebAPITimeTableExceptionFunction.SpecialDayE:
                case WebAPITimeTableExceptionFunction.SpecialDayF:
                    exception.Function = SetValue(
                        ExceptionFunctionTimetable.UseSpecialDayCalendar(new WebAPISpecialDayType?(dto.Function.MapToSpecialDay()).MapToDomain()),
                        exception.Function);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dto.Function));
            }
        }
    }
}
