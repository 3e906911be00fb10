/*
 * A numbered control point output with texts for its high and low states, plus an override: the
 * override kind comes from WebAPIOutputControlType and has its own time-table reference.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IOutputDto
    {
        int? Number { get; set; }
        string DescriptionHigh { get; set; }
        string DescriptionLow { get; set; }
        WebAPIOutputControlType? OverrideType { get; set; }
        ObjectReferenceDto OverrideTimeTable { get; set; }
    }
}
