/*
 * Time settings with working-hours and backstop time-table references, a switch for disarming when
 * working hours start, and a postpone time in minutes.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface ITimeConfigurationDto
    {
        ObjectReferenceDto BackstopTimeTable { get; set; }
        bool? DisarmAtWorkingHoursStartEnabled { get; set; }
        int? PostponeMinutes { get; set; }
        ObjectReferenceDto WorkingHoursTimeTable { get; set; }

        /// <summary>
        /// Declared beside PostponeMinutes; nothing here ties the two, so check the implementing
        /// class before using one in place of the other.
        /// </summary>
        int? getPostPoneMinutes();
    }
}
