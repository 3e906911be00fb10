/*
 * Maps security-level timetables between SecurityTimetable types and DTOs, and gives the
 * timetable, its level shifts and its exception periods each a to-DTO and a to-domain method. The
 * single-item to-domain methods take an existing domain object and an oid and return the result.
 * MapToDomain returns void and works on the SecurityTimetable passed in. InitExceptionPeriods
 * returns a starting List<TimetableException> from no input; MapExceptionPeriods takes such a list
 * with an array of exception DTOs and returns a list.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.SecurityLevelTimeTableDtoMapper
{
    public interface ISecurityLevelTimeTableDtoMapper : IWebApiMapper
    {
        SecurityLevelShiftDto MapToSecurityLevelShiftDto(SecurityTimetableLevel dbShift);

        SecurityTimetableLevel MapTodbSikkerhedsniveauSkift(ISecurityLevelShiftDto securityLevelShiftDto, SecurityTimetableLevel domainObj, long oid);

        ISecurityLevelTimeTableDto MapToDto(SecurityTimetable securityLevelTimeTable);

        void MapToDomain(ISecurityLevelTimeTableDto dto, SecurityTimetable dbSecurityLevelTimeTable, bool newobject = false);

        TimetableException MapTodbTidstabelUndtagelse(ISecurityLevelTimeTableExceptionDto dto, TimetableException domainobj, long timetableOID);

        SecurityLevelTimeTableExceptionDto MapToTimeTableExceptionDto(TimetableException exception);

        List<TimetableException> InitExceptionPeriods();

        List<TimetableException> MapExceptionPeriods(SecurityLevelTimeTableExceptionDto[] dtoExceptionPeriods, List<TimetableException> exceptionperiods, long oid);
    }
}
