/*
 * Converts security level timetables between their Web API DTO form and the stored domain form, in
 * both directions. MapToDomain writes a DTO onto an existing or new SecurityTimetable: it resolves
 * the OID first, then merges the level shifts by position and the exception slots by priority,
 * passing that OID into every child object. Exception slots are kept as a fixed set of eight,
 * stored with priorities 1 to 8 while the DTO uses 0 to 7. MapToDto runs the other way and turns
 * each stored exception function back into the DTO's function value and object references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper
{
    public class SecurityLevelTimeTableDtoMapper : WebApiMapper, ISecurityLevelTimeTableDtoMapper
    {
        /// <summary>
        /// Offset between the priority in the DTO and the stored priority (stored = DTO priority + 1)
        /// </summary>
        private const int PriorityOffset = 1;
        public SecurityLevelTimeTableDtoMapper(IDataAccessUtilityClass dataUtility)
            : base(dataUtility)
        {
        }
        /// <summary>
        /// Builds the default exception set: eight inactive, unnamed slots with stored priorities 1
        /// through 8, a constant Normal level and no shared period.
        /// </summary>
        public List<TimetableException> InitExceptionPeriods()
        {
            List<TimetableException> exceptionperiods = new List<TimetableException>(8);
            for (int i = 1; i <= 8; i++)
            {
                exceptionperiods.Add(new TimetableException { Active = false, Name = String.Empty, Function = ExceptionFunctionSecurityTimetable.ConstantLevel(SecurityLevelType.Normal), Priority = i, PeriodOid = 0 });
            }
            return exceptionperiods;
        }
        /// <summary>
        /// Leaves the list untouched when the DTO has no exceptions. Otherwise it rebuilds the
        /// eight slots, so stored entries past the eighth are not carried over. Note that the list
        /// passed in is cleared, and a new list is returned.
        /// </summary>
        public List<TimetableException> MapExceptionPeriods(SecurityLevelTimeTableExceptionDto[] dtoExceptionPeriods, List<TimetableException> exceptionperiods, long oid)
        {
            if (dtoExceptionPeriods != null)
            {
                // The copy is taken before the Clear below, because that Clear empties the
                // caller's list.
                List<TimetableException> exceptionPeriodscopy = exceptionperiods.ToList();
                exceptionperiods.Clear();
                exceptionperiods = InitExceptionPeriods();
                for (int i = 0; i < exceptionperiods.Count; i++)
                {
                    // An existing entry is picked by its position, and the fresh default slot
                    // stands in when the old list is shorter.
                    TimetableException exist = exceptionPeriodscopy.ElementAtOrDefault(i) ?? exceptionperiods[i];
                    // A DTO exception matches a slot by priority and not by position. For example,
                    // a DTO Priority of 2 plus the offset of 1 gives 3, which matches the slot
                    // stored with priority 3.
                    var targetDtoException = Array.Find(dtoExceptionPeriods, x => (x.Priority + PriorityOffset == exist.Priority));
                    TimetableException mappedException = targetDtoException != null ? MapTodbTidstabelUndtagelse(targetDtoException, exist, oid) : exist;

                    // The result is written back at the index of the fresh slot that has the same
                    // stored priority. This keeps the slots ordered by priority even if the old
                    // list was ordered differently.
                    int replaceIndex = exceptionperiods.FindIndex(x => x.Priority == exist.Priority);
                    exceptionperiods.AddOrUpdateExisting(replaceIndex, mappedException);
                }
            }
            return exceptionperiods;
        }
        /// <summary>
        /// Merges one shift DTO onto an existing shift when one is given, keeping each existing
        /// field whose DTO value is absent. With no existing shift, it takes every value straight
        /// from the DTO.
        /// </summary>
        public SecurityTimetableLevel MapTodbSikkerhedsniveauSkift(ISecurityLevelShiftDto securityLevelShiftDto, SecurityTimetableLevel domainObj, long oid)
        {
            SecurityTimetableLevel domainobject = new SecurityTimetableLevel();

            /* When HAS Shifts */
            if (domainObj != null)
            {
                // Day and SecurityLevel are nullable in the DTO, so an absent value keeps the
                // stored one and is not mapped.
                domainobject.Day = securityLevelShiftDto.Day.HasValue ? SetValue(WebAPISpecialDayTypeMapper.MapToDomain(securityLevelShiftDto.Day), domainObj.Day) : domainObj.Day;
                domainobject.SecurityLevel = securityLevelShiftDto.SecurityLevel.HasValue ? SetValue(WebAPISecurityLevelTypeMapper.MapToDomain(securityLevelShiftDto.SecurityLevel), domainObj.SecurityLevel) : domainObj.SecurityLevel;
                var time = SetValue(securityLevelShiftDto.TimeOfDaydata, domainObj.Time.TimeOfDay);
                // Only the hour and minute are kept, placed on the fixed date 2050-01-01. For
                // example, 07:30:45 is stored as 2050-01-01 07:30:00, and the seconds are lost.
                domainobject.Time = SetValue(new DateTime(2050, 1, 1, time.Hours, time.Minutes, 0), domainObj.Time);
                domainobject.SecurityTimetableOid = SetValue(oid, domainObj.SecurityTimetableOid);
            }
            else
            {
                // This branch reads every DTO field without a fallback.
                domainobject.Day = WebAPISpecialDayTypeMapper.MapToDomain(securityLevelShiftDto.Day);
                domainobject.SecurityLevel = WebAPISecurityLevelTypeMapper.MapToDomain(securityLevelShiftDto.SecurityLevel);
                var time = securityLevelShiftDto.TimeOfDaydata;
                domainobject.Time = new DateTime(2050, 1, 1, time.Hours, time.Minutes, 0);
                domainobject.SecurityTimetableOid = oid;
            }

            return domainobject;
        }
        /// <summary>
        /// Builds a new exception from the DTO, falling back to the stored exception field by
        /// field. TimeTableOid always comes from the argument.
        /// </summary>
        public TimetableException MapTodbTidstabelUndtagelse(ISecurityLevelTimeTableExceptionDto dto, TimetableException domainobj, long timetableOID)
        {
            TimetableException domainobject = new TimetableException
            {
                Active = dto.Enabled ?? domainobj.Active,
                Name = SetValue(dto.Name, domainobj.Name),
                Priority = dto.Priority + 1 ?? domainobj.Priority,
                Function = domainobj.Function,
                PeriodOid = domainobj.PeriodOid,
                ExceptionContainer = domainobj.ExceptionContainer,
                TimeTableOid = timetableOID
            };
            // When the DTO brings periods, they replace the stored periods completely. The old
            // container on the stored object is cleared, and the new periods get indexes 0, 1, 2
            // in their DTO order.
            if (dto.Periods != null && dto.Periods.Length > 0)
            {
                List<dbException> exceptionPeriods = new List<dbException>();

                if (domainobj != null)
                    domainobj.ExceptionContainer.Clear();

                foreach (ExceptionPeriodDto x in dto.Periods)
                    exceptionPeriods.Add(MapTodbException(x, exceptionPeriods.Count));

                domainobject.ExceptionContainer = new Common.Types.DataContracts.ExceptionPeriods.ExceptionPeriodsContainer(exceptionPeriods);
            }
            // The shared period and the function are resolved after the basic fields, because that
            // step reads IsShared and PeriodOid from the object built above.
            SetFunctionReference(dto, ref domainobject);
            // The container always holds at least one element. When it is empty, a placeholder
            // period with MinValue dates and an empty name is added.
            if (domainobject.ExceptionContainer.Count == 0)
            {
                domainobject.ExceptionContainer.Add(new dbException { PeriodBegin = global::System.DateTime.MinValue, PeriodEnd = global::System.DateTime.MinValue, PeriodName = String.Empty });
            }
            return domainobject;
        }
        /// <summary>
        /// With newobject set, a Guid is taken from the DTO or created, and the eight default
        /// exception slots are created. Otherwise the OID is looked up from the stored Guid. The
        /// OID has to be set before the shifts and exceptions below, because both receive it.
        /// </summary>
        public void MapToDomain(ISecurityLevelTimeTableDto dto, SecurityTimetable dbSecurityLevelTimeTable, bool newobject = false)
        {
            if (newobject)
            {
                dbSecurityLevelTimeTable.Guid = SetValue(dto.Guid, Guid.NewGuid());
                dbSecurityLevelTimeTable.SecurityTimetableExceptions = InitExceptionPeriods();
            }
            else
            {
                dbSecurityLevelTimeTable.OID = DataUtility.FromGuidToOid(dbSecurityLevelTimeTable.Guid, WebAPIUniLockObjectType.SecurityLevelTimeTable, true);
            }
            dbSecurityLevelTimeTable.ObjectName = SetValue(dto.Name, dbSecurityLevelTimeTable.ObjectName);

            if (dto.UseSpecialDayCalender != null)
            {
                // When the calendar block is present, an Enabled value that is absent counts as
                // false. The calendar reference changes only when one is given.
                dbSecurityLevelTimeTable.UseSpecialDayCalendar = dto.UseSpecialDayCalender.Enabled ?? false;
                if (dto.UseSpecialDayCalender.SpecialDayCalender != null)
                {
                    dbSecurityLevelTimeTable.SpecialDayCalendarOid = MapObjectReferenceToOid(dto.UseSpecialDayCalender.SpecialDayCalender, WebAPIUniLockObjectType.SpecialDayCalender);
                }
            }

            // Shifts are replaced only when the DTO lists them. A null array leaves the stored
            // shifts as they are.
            if (dto.SecurityLevelShifts != null)
            {
                dbSecurityLevelTimeTable.SecurityLevels = MapdbSecurityShifts(dto.SecurityLevelShifts, dbSecurityLevelTimeTable.SecurityLevels, dbSecurityLevelTimeTable.OID);
            }
            // This runs every time, but MapExceptionPeriods returns the stored list unchanged when
            // dto.Exceptions is null.
            dbSecurityLevelTimeTable.SecurityTimetableExceptions = MapExceptionPeriods(dto.Exceptions, dbSecurityLevelTimeTable.SecurityTimetableExceptions, dbSecurityLevelTimeTable.OID);
            dbSecurityLevelTimeTable.Note = SetValue(dto.Note, dbSecurityLevelTimeTable.Note);
        }
        /// <summary>
        /// Builds the full DTO. The special day calendar block is always filled in, and each shift
        /// and exception goes through the per-item mappers below.
        /// </summary>
        public ISecurityLevelTimeTableDto MapToDto(SecurityTimetable securityLevelTimeTable)
        {
            SecurityLevelTimeTableDto SecurityTimeTableDto = new SecurityLevelTimeTableDto
            {
                Guid = securityLevelTimeTable.Guid,
                Name = securityLevelTimeTable.ObjectName,
                Changed = securityLevelTimeTable.UpdatedTime,
                Created = securityLevelTimeTable.CreatedTime,
                UseSpecialDayCalender = new SecurityLevelTimeTableUseSpecialDayCalenderDto()
                {
                    Enabled = securityLevelTimeTable.UseSpecialDayCalendar,
                    SpecialDayCalender = MapToObjectReferenceDto(securityLevelTimeTable.SpecialDayCalendarOid, WebAPIUniLockObjectType.SpecialDayCalender)
                },
                SecurityLevelShifts = securityLevelTimeTable.SecurityLevels.Select(MapToSecurityLevelShiftDto).ToArray(),
                Exceptions = securityLevelTimeTable.SecurityTimetableExceptions.Select(MapToTimeTableExceptionDto).ToArray(),
                Note = securityLevelTimeTable.Note
            };
            return SecurityTimeTableDto;
        }

        /// <summary>
        /// The date part of the stored time is dropped, and only the time of day goes into the DTO.
        /// </summary>
        public SecurityLevelShiftDto MapToSecurityLevelShiftDto(SecurityTimetableLevel dbShift)
        {
            return new SecurityLevelShiftDto()
            {
                TimeOfDaydata = dbShift.Time.TimeOfDay,
                Day = WebAPISpecialDayTypeMapper.MapToDto(dbShift.Day),
                SecurityLevel = WebAPISecurityLevelTypeMapper.MapToDto(dbShift.SecurityLevel),
            };
        }
        /// <summary>
        /// Turns a stored exception into its DTO. The stored priority is lowered by the offset, so
        /// stored 1 becomes DTO 0.
        /// </summary>
        public SecurityLevelTimeTableExceptionDto MapToTimeTableExceptionDto(TimetableException exception)
        {
            SecurityLevelTimeTableExceptionDto dto = new SecurityLevelTimeTableExceptionDto
            {
                Name = exception.Name,
                Priority = exception.Priority - PriorityOffset,
                Enabled = exception.Active,
                UseSharedException = exception.IsShared,
            };
            // UseSharedException was just set from IsShared, so this test follows IsShared. A
            // shared exception points at its period object through PeriodOid and sends an empty
            // period array. A non-shared exception lists its own periods instead.
            if (dto.UseSharedException ?? exception.IsShared)
            {
                dto.SharedException = new ObjectReferenceDto(MapIdToObjectIdentifier(exception.PeriodOid), MapIdToType(exception.PeriodOid));
                dto.Periods = new ExceptionPeriodDto[0];
            }
            else
            {
                dto.Periods = exception.ExceptionContainer.Elements.ConvertAll(MapToExceptionPeriodDto).ToArray();
            }
            // The function value and the two object references are filled in last, by
            // DecipherFunctionValue.
            dto = DecipherFunctionValue(dto, exception);
            return dto;
        }

        /// <summary>
        /// Turns the stored exception function into the DTO's function value. Any function that is
        /// not a security timetable function throws.
        /// </summary>
        private SecurityLevelTimeTableExceptionDto DecipherFunctionValue(SecurityLevelTimeTableExceptionDto dto, TimetableException exception)
        {
            // objectType is used only in the text of the exception thrown below.
            WebAPIUniLockObjectType objectType = MapIdToType(exception.Function.GetFunctionType());
            if ((!(exception.Function is ExceptionFunctionSecurityTimetable functionType)))
            {
                throw new ArgumentOutOfRangeException(nameof(objectType), objectType, "The specified value is not valid for SecurityLevelTimeTableExceptionDto");
            }
            // If FunctionType matches none of these cases, dto.Function is not set.
            switch (functionType.FunctionType)
            {
                case SecurityTimetableFunction.ConstantLevel:
                    dto.Function = WebAPISecurityLevelTimeTableExceptionFunctionMapper.MapToDto(functionType.SecurityLevel);
                    break;
                case SecurityTimetableFunction.UseOtherSecurityTimetable:
                    dto.Function = WebAPISecurityLevelTimeTableExceptionFunction.SecurityLevelTimeTable;
                    dto.SecurityLevelTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(functionType.OtherTimetableOid), MapIdToType(functionType.OtherTimetableOid));
                    break;
                case SecurityTimetableFunction.UseSpecialDayCalendar:
                    dto.Function = WebAPISecurityLevelTimeTableExceptionFunctionMapper.MapToDto(WebAPISpecialDayTypeMapper.MapToDto(functionType.PeriodType));
                    break;
            }
            // Both references are always present in the result. Any reference still missing gets a
            // placeholder with a null Guid and the expected object type.
            if (dto.SharedException == null) dto.SharedException = new ObjectReferenceDto((Guid?)null, WebAPIUniLockObjectType.SharedException);
            if (dto.SecurityLevelTimeTable == null) dto.SecurityLevelTimeTable = new ObjectReferenceDto((Guid?)null, WebAPIUniLockObjectType.SecurityLevelTimeTable);
            return dto;
        }
        /// <summary>
        /// Merges shifts by position, so DTO shift i is laid over stored shift i. A shift with no
        /// stored counterpart starts from a new SecurityTimetableLevel, which means
        /// MapTodbSikkerhedsniveauSkift always takes its merge branch here.
        /// </summary>
        private List<SecurityTimetableLevel> MapdbSecurityShifts(SecurityLevelShiftDto[] dtoshifts, List<SecurityTimetableLevel> dbshiftlist, long oid)
        {
            if (dtoshifts != null)
            {
                List<SecurityTimetableLevel> securityLevelCopy = dbshiftlist.ToList();

                // The caller's list is emptied, and only shifts from the DTO are added back.
                // Stored shifts past the length of the DTO array are therefore dropped.
                dbshiftlist.Clear();

                for (int i = 0; i < dtoshifts.Length; i++)
                {
                    SecurityLevelShiftDto dtoShift = dtoshifts[i];
                    SecurityTimetableLevel exist = securityLevelCopy.ElementAtOrDefault(i) ?? new SecurityTimetableLevel();
                    dbshiftlist.AddOrUpdateExisting(i, MapTodbSikkerhedsniveauSkift(dtoShift, exist, oid));
                }
            }
            return dbshiftlist;
        }
        /// <summary>
        /// Applies the DTO's shared-period reference and function to the exception being built.
        /// Fields the DTO leaves out stay unchanged.
        /// </summary>
        private void SetFunctionReference(ISecurityLevelTimeTableExceptionDto dto, ref TimetableException exception)
        {
            // If Object GUID is given
            if (dto.SharedException?.Guid != null)
            {
                ObjectIdentifiers otherObject = MapIdToObjectIdentifier(dto.SharedException.Guid.Value, UniLockObjectType.SharedException);
                // The period OID is taken only if the Guid resolves to a SharedException and
                // sharing is on. Sharing is on when the DTO flag says so or, if the flag is
                // absent, when the exception is already shared.
                if (otherObject != null && (dto.UseSharedException ?? exception.IsShared))
                {
                    exception.PeriodOid = SetValue(otherObject.Oid, exception.PeriodOid);
                }
            }
            else
            {
                // With no shared-exception Guid in the DTO, the current PeriodOid and 0 are both
                // passed to SetValue.
                exception.PeriodOid = SetValue(exception.PeriodOid, 0);
            }

            // Weekday and special day values select the special day calendar function.
            // SecurityLevelTimeTable selects another timetable. The Level values select a constant
            // level.
            if (dto.Function != null) // When not given leave it unchanged
            {
                WebAPISecurityLevelTimeTableExceptionFunction dtoFunction = dto.Function.Value;
                switch (dtoFunction)
                {
                    case WebAPISecurityLevelTimeTableExceptionFunction.Monday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Tuesday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Wednesday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Thursday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Friday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Saturday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Sunday:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayA:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayB:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayC:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayD:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayE:
                    case WebAPISecurityLevelTimeTableExceptionFunction.SpecialDayF:
                        // Both the weekdays and the special days A to F are converted to a special
                        // day type before the calendar function is built.
                        exception.Function = SetValue(ExceptionFunctionSecurityTimetable.UseSpecialDayCalendar(WebAPISpecialDayTypeMapper.MapToDomain(WebAPISecurityLevelTimeTableExceptionFunctionMapper.MapToSpecialDay(dto.Function))), exception.Function);
                        break;
                    case WebAPISecurityLevelTimeTableExceptionFunction.SecurityLevelTimeTable:
                        // If the Guid is missing or does not resolve to a security timetable, the
                        // function stays unchanged and no error is raised.
                        if (dto.SecurityLevelTimeTable?.Guid != null)
                        {
                            ObjectIdentifiers timetable = MapIdToObjectIdentifier(dto.SecurityLevelTimeTable.Guid.Value, UniLockObjectType.SecurityTimetable);
                            if (timetable != null)
                            {
                                exception.Function = SetValue(ExceptionFunctionSecurityTimetable.UseOtherSecurityTimetable(timetable.Oid), exception.Function);
                            }
                        }
                        break;
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_20:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_21:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_22:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_00:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_01:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_10:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_11:
                    case WebAPISecurityLevelTimeTableExceptionFunction.Level_12:
                        exception.Function = SetValue(ExceptionFunctionSecurityTimetable.ConstantLevel(WebAPISecurityLevelTimeTableExceptionFunctionMapper.MapToSecurityLevelType(dto.Function.Value)), exception.Function);
                        break;
                    default:
                        // A function value that none of the cases above handles is rejected with
                        // ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException(nameof(dto.Function));
                }
            }
        }
    }
}
