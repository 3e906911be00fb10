/*
 * Photo of a person, given by a relative path and a name.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IPhotoDto
    {
        string RelativePath { get; set; }
        string Name { get; set; }
    }
}
