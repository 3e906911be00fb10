/*
 * PIN code of a person, given as an enable switch and an int? value.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IPINCodeDto
    {
        bool? Enabled { get; set; }
        int? Value { get; set; }
    }
}
