/*
 * Validity of a group access right: an overall enable switch, its own array of validity periods,
 * and a shared exception reference together with a switch for using it.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs.GroupAccessRightDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs.GroupAccessRightDTOs
{
    public interface IGroupAccessRightValidityDto
    {
        bool? UseSharedException { get; set; }
        ObjectReferenceDto SharedException { get; set; }
        GroupAccessRightValidityPeriodDto[] Periods { get; set; }
        bool? Enabled { get; set; }
    }
}
