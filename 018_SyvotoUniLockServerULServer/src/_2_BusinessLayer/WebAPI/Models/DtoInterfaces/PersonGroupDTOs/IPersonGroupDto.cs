/*
 * Full shape of a person group: the root fields, its members as object references, and control
 * point access rights of the same ControlPointAccessRightDto type that IPersonDto uses.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs
{
    public interface IPersonGroupDto : IRootDto, IFullRootDto
    {
        ObjectReferenceDto[] Members { get; set; }
        ControlPointAccessRightDto[] ControlPointAccessRights { get; set; }
    }
}
