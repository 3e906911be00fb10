/*
 * An exception to a time table: name, enable switch, priority, function, a reference back to its
 * time table, its own periods, and a shared exception reference with a switch for using it.
 * Priority is a nullable int, so an exception can be left without one.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface ITimeTableExceptionDto
    {
        ExceptionPeriodDto[] Periods { get; set; }
        string Name { get; set; }
        WebAPITimeTableExceptionFunction? Function { get; set; }
        ObjectReferenceDto TimeTable { get; set; }
        bool? Enabled { get; set; }
        int? Priority { get; set; }
        bool? UseSharedException { get; set; }
        ObjectReferenceDto SharedException { get; set; }
    }
}
