/*
 * Access right through a person group: a reference to the group and an embedded section holding
 * the validity periods of that right.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IGroupAccessRightDto
    {
        ObjectReferenceDto PersonGroup { get; set; }
        GroupAccessRightValidityDto ValidityPeriods { get; set; }
    }
}
