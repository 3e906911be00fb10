/*
 * Exception to a security level time table: name, enable switch, priority, function, a reference
 * to its table, its own periods, and a shared exception reference with a switch for using it. The
 * fields match ITimeTableExceptionDto except for the function enum and the name of the table
 * reference.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs
{
    public interface ISecurityLevelTimeTableExceptionDto
    {
        WebAPISecurityLevelTimeTableExceptionFunction? Function { get; set; }
        ObjectReferenceDto SecurityLevelTimeTable { get; set; }
        ObjectReferenceDto SharedException { get; set; }
        bool? Enabled { get; set; }
        string Name { get; set; }
        ExceptionPeriodDto[] Periods { get; set; }
        int? Priority { get; set; }
        bool? UseSharedException { get; set; }
    }
}
