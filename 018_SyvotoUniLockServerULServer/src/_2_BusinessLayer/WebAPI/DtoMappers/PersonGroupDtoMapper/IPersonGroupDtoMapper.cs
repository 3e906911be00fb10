/*
 * Maps a person group as three separate parts: the dbPersonGruppe row, its list of
 * dbGroupControlPointAccessRight and a list of member person oids. MapToDomain takes all three by
 * ref, so it can replace each list as well as fill it. Members travel as IObjectReferenceDto
 * items, and MapToPersonOidList also takes an ownerOid. MapTodbAccessRights takes a nullable
 * personGroupOid, so it accepts a group with no oid.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;
using System.Collections.Generic;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper
{
    public interface IPersonGroupDtoMapper : IWebApiMapper
    {
        IEnumerable<ControlPointAccessRightDto> MapToAccessRightDtos(IEnumerable<dbGroupControlPointAccessRight> accessRights);

        List<dbGroupControlPointAccessRight> MapTodbAccessRights(IEnumerable<IControlPointAccessRightDto> accessRightDto, long? personGroupOid);

        PersonGroupDto MapToDto(dbPersonGruppe persongroup, List<dbGroupControlPointAccessRight> accessRights, List<long> personOidDictionary);

        void MapToDomain(IPersonGroupDto dto, ref dbPersonGruppe persongroup, ref List<dbGroupControlPointAccessRight> accessRights, ref List<long> personOidDictionary, bool newObject = false);

        IEnumerable<ObjectReferenceDto> MapToMembers(List<long> personOidDictionary);

        List<long> MapToPersonOidList(IEnumerable<IObjectReferenceDto> members, long ownerOid);
    }
}
