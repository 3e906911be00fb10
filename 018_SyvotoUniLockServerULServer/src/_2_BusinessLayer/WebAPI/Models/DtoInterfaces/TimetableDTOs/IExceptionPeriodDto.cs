/*
 * A named period whose start and end may each be null; both exception interfaces hold arrays of
 * it.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs
{
    public interface IExceptionPeriodDto
    {
        DateTime? Start { get; set; }
        DateTime? End { get; set; }
        string Name { get; set; }
    }
}
