/*
 * Access right that pairs a control point with a time table, both given as object references.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IControlPointAccessRightDto
    {
        ObjectReferenceDto ControlPoint { get; set; }
        ObjectReferenceDto TimeTable { get; set; }
    }
}
