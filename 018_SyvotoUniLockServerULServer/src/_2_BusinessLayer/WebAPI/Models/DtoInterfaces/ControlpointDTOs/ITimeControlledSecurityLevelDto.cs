/*
 * Turns time-controlled security levels on or off and references the security level time table
 * used for them.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface ITimeControlledSecurityLevelDto
    {
        bool? Enabled { get; set; }
        ObjectReferenceDto SecurityLevelTimeTable { get; set; }
    }
}
