/*
 * Shape of a numbered control point input: a text and a logging switch for each of its high and
 * low states, and one shared logging time table.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IInputDto
    {
        int? Number { get; set; }
        string DescriptionHigh { get; set; }
        string DescriptionLow { get; set; }
        bool? LoggingHighEnabled { get; set; }
        bool? LoggingLowEnabled { get; set; }
        ObjectReferenceDto LoggingTimeTable { get; set; }
    }
}
