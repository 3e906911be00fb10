/*
 * Maps plain timetables, their periods and exception periods between Timetable types and DTOs.
 * Unlike the security-level mapper, InitExceptionPeriods and MapExceptionPeriods return nothing
 * and take the Timetable itself. They therefore work on the timetable passed in rather than on a
 * separate list.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.TimeTableDtoMapper
{
    public interface ITimeTableDtoMapper : IWebApiMapper
    {

        TimePeriodDto MapToTimePeriodDto(TimetablePeriod timeperiod);

        TimetablePeriod MapTodbTidsperiode(ITimePeriodDto dtoTimePeriod, TimetablePeriod domainobject);

        void MapToDomain(ITimeTableDto dtoTimeTable, Timetable timetable, bool newobject = false);

        ITimeTableDto MapToDto(Timetable timetable);

        TimetableException MapTodbTidstabelUndtagelse(ITimeTableExceptionDto dto, TimetableException domainobj, long oid);

        TimeTableExceptionDto MapToTimeTableExceptionDto(TimetableException exception);

        void InitExceptionPeriods(Timetable timetable);

        void MapExceptionPeriods(TimeTableExceptionDto[] dtoExceptionPeriods, Timetable exceptionperiods, long oid);
    }
}
