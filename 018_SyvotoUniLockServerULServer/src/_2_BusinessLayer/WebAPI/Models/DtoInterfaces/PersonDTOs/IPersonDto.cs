/*
 * Full shape of a person on top of IRootDto and IFullRootDto: PIN code, validity periods, master
 * data, keys, group and control point access rights, and a photo. The lists are arrays of concrete
 * DTO classes, so a list can be empty or null.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs
{
    public interface IPersonDto : IRootDto, IFullRootDto
    {
        PINCodeDto PINCode { get; set; }
        ValidityPeriodsDto ValidityPeriods { get; set; }
        MasterDataDto[] MasterData { get; set; }
        KeyDto[] Keys { get; set; }
        GroupAccessRightDto[] GroupAccessRights { get; set; }
        ControlPointAccessRightDto[] ControlPointAccessRights { get; set; }
        PhotoDto Photo { get; set; }
    }
}
