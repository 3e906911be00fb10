/*
 * Polling schedule of a gateway: an on/off switch, a polling method, and start, interval and
 * optional end times.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.GatewayDTOs
{
    public interface IGatewayPollingDto
    {
        bool? Enabled { get; set; }
        WebAPIPollingMethod? Method { get; set; }
        bool? EndTimeEnabled { get; set; }
        /// <summary>
        /// End, interval and start each appear as a TimeSpan here and as a string below, and the
        /// interface does not keep each pair in step.
        /// </summary>
        System.TimeSpan Enddata { get; set; }
        System.TimeSpan Intervaldata { get; set; }
        System.TimeSpan Startdata { get; set; }
        string EndTime { get; set; }
        string Interval { get; set; }
        string StartTime { get; set; }
    }
}
