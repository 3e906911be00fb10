/*
 * Maps staff person groups between database rows and Web API DTOs in both directions. A group is
 * handled as three separate pieces: the dbPersonGruppe row, its list of control-point access
 * rights and its list of member person OIDs. MapToDto joins these into one PersonGroupDto, and
 * MapToDomain splits a DTO back into them through ref parameters. The API links objects by Guid
 * and the database by OID, and the base mapper's MapGuidToOid and MapIdToObjectIdentifier
 * translate between the two. A null collection on either side stays null rather than becoming
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.PersonGroupDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.PersonDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.PersonGroupDtoMapper
{
    public class PersonGroupDtoMapper : WebApiMapper, IPersonGroupDtoMapper
    {
        public PersonGroupDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility) { }

        /// <summary>
        /// Null in gives null out, so MapToDto can leave the DTO field unset. Otherwise the
        /// projection is lazy and runs when MapToDto calls ToArray.
        /// </summary>
        public IEnumerable<ControlPointAccessRightDto> MapToAccessRightDtos(IEnumerable<dbGroupControlPointAccessRight> accessRights)
        {
            if (accessRights == null)
            {
                return null;
            }
            return accessRights.Select(MapToControlPointAccessRightDto);
        }

        /// <summary>
        /// Builds one row per DTO entry, in input order. A missing control point reference gives
        /// ControlPointOid 0, a missing time table falls back to SetValue(0, 1), and a null group
        /// OID becomes 0.
        /// </summary>
        public List<dbGroupControlPointAccessRight> MapTodbAccessRights(IEnumerable<IControlPointAccessRightDto> accessRightDtos, long? personGroupOid)
        {
            if (accessRightDtos == null)
            {
                return null;
            }

            var list = new List<dbGroupControlPointAccessRight>();

            foreach (var accessRightDto in accessRightDtos)
            {
                var accessRight = new dbGroupControlPointAccessRight()
                {
                    ControlPointOid = (accessRightDto.ControlPoint?.Guid.HasValue == true) ? MapGuidToOid(accessRightDto.ControlPoint.Guid, WebAPIUniLockObjectType.ControlPoint, true) : 0,
                    TimeTableOid = (accessRightDto.TimeTable?.Guid.HasValue == true) ? MapGuidToOid(accessRightDto.TimeTable.Guid, WebAPIUniLockObjectType.TimeTable, true) : SetValue(0, 1),
                    GroupOid = personGroupOid.GetValueOrDefault(),
				};

                list.Add(accessRight);
            }
            return list;
        }

        /// <summary>
        /// Despite its name, personOidDictionary is a plain list of person OIDs.
        /// </summary>
        public PersonGroupDto MapToDto(dbPersonGruppe persongroup, List<dbGroupControlPointAccessRight> accessRights, List<long> personOidDictionary)
        {
            return new PersonGroupDto()
			{
				Guid = persongroup.Guid,
				Changed = persongroup.UpdatedTime,
				Created = persongroup.CreatedTime,
				Name = persongroup.ObjectName,
				Note = persongroup.Note,
				Members = MapToMembers(personOidDictionary)?.ToArray(),
				ControlPointAccessRights = MapToAccessRightDtos(accessRights)?.ToArray(),
			};
       }

        /// <summary>
        /// Writes the DTO into the three ref arguments. The group type is reset to staff group on
        /// every call, and name and note go through SetValue with the current values as the second
        /// argument.
        /// </summary>
        public void MapToDomain(IPersonGroupDto dto, ref dbPersonGruppe persongroup, ref List<dbGroupControlPointAccessRight> accessRights, ref List<long> personOidDictionary,  bool newObject = false)
        {
            if (newObject)
            {
                // Only new groups get a Guid here; existing groups keep the one they have.
                persongroup.Guid = SetValue(dto.Guid, Guid.NewGuid());
            }

            persongroup.GruppeType = (byte)PersonGroupTypeDB.STaffGroup;
            persongroup.ObjectName = SetValue(dto.Name, persongroup.ObjectName);
            persongroup.Note = SetValue(dto.Note, persongroup.Note);

            // For a new group, 0 is passed as the group OID. If the DTO omits the access rights,
            // ?? keeps the caller's list; if it sends a list, even an empty one, the caller's list
            // is replaced entirely.
            accessRights = MapTodbAccessRights(dto.ControlPointAccessRights, newObject ? 0 : persongroup.OID) ?? accessRights;
            // For existing groups the owner comes from persongroup.OID, as for the access rights
            // above.
            personOidDictionary = MapToPersonOidList(dto.Members, newObject ? 0 : persongroup.OID) ?? personOidDictionary;
        }

        /// <summary>
        /// The identifier uses the domain UniLockObjectType.Person, while the reference uses the
        /// Web API object type.
        /// </summary>
        public IEnumerable<ObjectReferenceDto> MapToMembers(List<long> personOidDictionary)
        {
            if (personOidDictionary == null)
                return null;

            return personOidDictionary.Select(x => new ObjectReferenceDto(MapIdToObjectIdentifier(x, UniLockObjectType.Person), WebAPIUniLockObjectType.Person));
        }

        /// <summary>
        /// ToList resolves every member Guid through MapGuidToOid at once instead of lazily.
        /// </summary>
        public List<long> MapToPersonOidList(IEnumerable<IObjectReferenceDto> members, long ownerOid)
        {
            if (members == null)
            {
                return null;
            }

            return members.Select((member) =>
            {
                return MapGuidToOid(member.Guid, WebAPIUniLockObjectType.Person, true);
            }).ToList();
        }


        /// <summary>
        /// Used as a method group by MapToAccessRightDtos. The time table identifier is resolved
        /// with SpecialTimetables.Unlimited as an extra argument.
        /// </summary>
        ControlPointAccessRightDto MapToControlPointAccessRightDto(dbGroupControlPointAccessRight accessRight)
        {
            return new ControlPointAccessRightDto()
			{
				ControlPoint = new ObjectReferenceDto(MapIdToObjectIdentifier(accessRight.ControlPointOid), WebAPIUniLockObjectType.ControlPoint),
				TimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(accessRight.TimeTableOid, SpecialTimetables.Unlimited), WebAPIUniLockObjectType.TimeTable),
			};
		}
	}
}
