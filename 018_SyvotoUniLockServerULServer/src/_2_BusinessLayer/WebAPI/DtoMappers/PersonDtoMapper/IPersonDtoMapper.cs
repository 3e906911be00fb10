/*
 * Converts people between LDPerson and the person DTOs, and maps each sub-collection (validity
 * periods, master data, keys, group memberships and direct control-point rights) separately in
 * both directions. MapToDomain takes LDPerson by ref, so an implementation may replace the
 * caller's reference as well as change its fields; newObject defaults to false. Photos are carried
 * as a path: MapToDbPhotoPath reduces an IPhotoDto to a string, and MapToPhotoDto rebuilds a
 * PhotoDto from that relative path. The PIN code is mapped only outward, to PINCodeDto.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonDtoMapper
{
    public interface IPersonDtoMapper : IWebApiMapper
    {
        PersonDto MapToDto(LDPerson ldPerson);

        void MapToDomain(IPersonDto dto, ref LDPerson ldPerson, bool newObject = false);

        PINCodeDto MapToPinCodeDto(LDPerson ldPerson);

        string MapToDbPhotoPath(IPhotoDto dto);

        PhotoDto MapToPhotoDto(string photoFullRelativePath);

        /// <summary>
        /// Unlike MapToValidityPeriodDtos, which maps the period rows alone, this combines the
        /// ValidityValues setting with the list of dbGyldighedsPeriode rows.
        /// </summary>
        ValidityPeriodsDto MapToValidityPeriodsDto(ValidityValues validitycontrol, List<dbGyldighedsPeriode> validityperiods);

        IEnumerable<dbGyldighedsPeriode> MapToDbGyldighedsPerioder(IEnumerable<IValidityPeriodDto> dtos);

        IEnumerable<ValidityPeriodDto> MapToValidityPeriodDtos(IEnumerable<dbGyldighedsPeriode> dbValidityPeriodes);


        /// <summary>
        /// Takes the stored LDPersonMasterData together with the incoming DTOs and returns an
        /// LDPersonMasterData.
        /// </summary>
        LDPersonMasterData MapToLDMasterData(IEnumerable<IMasterDataDto> dtos, LDPersonMasterData dbMasterData);

        IEnumerable<MasterDataDto> MapToMasterDataDtos(LDPersonMasterData dbMasterData);


        IEnumerable<dbNoegle> MapToDbKeys(IEnumerable<IKeyDto> keyDtos);

        IEnumerable<KeyDto> MapToKeyDtos(IEnumerable<dbNoegle> dbkeys);

        IEnumerable<PersonGroupMembership> MapToDbPersonGroups(IEnumerable<IGroupAccessRightDto> groupAccessRightDtos);

        IEnumerable<GroupAccessRightDto> MapToGroupAccessRightDtos(IEnumerable<PersonGroupMembership> personGroups);

        IEnumerable<dbPersonDirectAccessRight> MapToDbDirectAccessRights(IEnumerable<IControlPointAccessRightDto> AccessRightDtos);

        IEnumerable<ControlPointAccessRightDto> MapToControlPointAccessRightDtos(IEnumerable<dbPersonDirectAccessRight> AccessRights);
    }
}
