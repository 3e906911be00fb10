/*
 * Open monitoring settings: an on/off switch, delays in seconds for the attention signal and the
 * alarm signal, and the time table referenced by MoniteringTimeTable.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IOpenMonitoringDto
    {
        int? AlarmSignalDelaySeconds { get; set; }
        int? AttentionSignalDelaySeconds { get; set; }
        bool? Enabled { get; set; }
        ObjectReferenceDto MoniteringTimeTable { get; set; }
    }
}
