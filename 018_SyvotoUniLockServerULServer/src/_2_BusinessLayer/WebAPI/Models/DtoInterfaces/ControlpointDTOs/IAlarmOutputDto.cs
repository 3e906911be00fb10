/*
 * Describes an alarm output by a byte number and a flag. Unlike most contracts here, neither
 * member is nullable.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs
{
    public interface IAlarmOutputDto
    {
        bool Enabled { get; set; }
        byte Number { get; set; }
    }
}
