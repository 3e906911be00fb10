/*
 * One master data entry, given as a number and a string value.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IMasterDataDto
    {
        int? Number { get; set; }
        string Value { get; set; }
    }
}
