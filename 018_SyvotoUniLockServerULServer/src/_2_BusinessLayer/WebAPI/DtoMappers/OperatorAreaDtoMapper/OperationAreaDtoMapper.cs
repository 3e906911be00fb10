/*
 * Converts area-monitoring live data and change events into Web API objects describing operation
 * areas, the persons in them and their latest area events. The two event mappers wrap a
 * change-type conversion around the area-summary or person mapping. MapToOperationAreaDto pairs
 * one area summary with a relation object for each person. Each person's area-state list is built
 * from that person's AreaRelations dictionary plus an extra entry for the resolver's fixed inside
 * area. Every event goes through MapToLastEvent, which maps null to null.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperationAreaDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorAreaDtoMapper
{
    public class OperationAreaDtoMapper : WebApiMapper, IOperationAreaDtoMapper
    {
        /// <summary>
        /// Supplies the fixed inside and outside areas, fetched again on every MapToAreaStates
        /// call.
        /// </summary>
        private readonly IStaticAreaResolver m_AreaResolver;
        /// <summary>
        /// The base class receives dataUtility and exposes it as DataUtility for identifier and
        /// type lookups.
        /// </summary>
        public OperationAreaDtoMapper(IDataAccessUtilityClass dataUtility, IStaticAreaResolver areaResolver)
            : base(dataUtility)
        {
            m_AreaResolver = areaResolver;
        }

        public OperationAreaPersonChangedDto MapToOperationAreaPersonChangedDto(AreaMonitoringPersonChanged personChanged)
        {
            // The person reference here is filled from the person's own Guid and Name, whereas
            // MapToPersonAreaRelationDto builds it through DataUtility.GetObjectIdentifier.
            return new OperationAreaPersonChangedDto
            {
                ObjectChangedType = WebAPIObjectChangedMapper.MapToDto(personChanged.ObjectState),
                Person = new ObjectReferenceDto
                {
                    Guid = personChanged.AreaMonitoringPerson.Guid,
                    ObjectType = WebAPIUniLockObjectType.Person,
                    Name = personChanged.AreaMonitoringPerson.Name
                },
                AreaStates = MapToAreaStates(personChanged.AreaMonitoringPerson)
            };
        }

        public OperationAreaChangedDto MapToOperationAreaChangedDto(AreaViewChanged areaChanged)
        {
            return new OperationAreaChangedDto
            {
                ObjectChangedType = WebAPIObjectChangedMapper.MapToDto(areaChanged.ObjectState),
                Area = MapToOperationAreaSummaryDto(areaChanged.AreaSummary)
            };
        }

        public OperationAreaDto MapToOperationAreaDto(LDAreaSummary areaSummary, IEnumerable<LDAreaMonitoringPerson> areaMonitoringPersons)
        {
            // Every person's active relation is chosen against this same area summary; an empty
            // person sequence yields an empty array.
            return new OperationAreaDto
            {
                Area = MapToOperationAreaSummaryDto(areaSummary),

                PersonsInArea = areaMonitoringPersons.Select(areaMonitoringPerson => MapToPersonAreaRelationDto(areaMonitoringPerson, areaSummary)).ToArray()
            };
        }

        public PersonAreaRelationDto MapToPersonAreaRelationDto(LDAreaMonitoringPerson areaMonitoringPerson, LDAreaSummary areaSummary)
        {
            // The relation stored under this area's OID wins; otherwise the person's overall
            // LastEvent is used. For example, a person with relations under keys 5 and 7, mapped
            // against area 9, shows their LastEvent.
            var activeRelation = areaMonitoringPerson.AreaRelations.ContainsKey(areaSummary.OID) ? areaMonitoringPerson.AreaRelations[areaSummary.OID] : areaMonitoringPerson.LastEvent;

            return MapToPersonAreaRelationDto(areaMonitoringPerson, activeRelation, areaMonitoringPerson.AreaRelations);
        }

        public PersonAreaRelationDto MapToPersonAreaRelationDto(LDAreaMonitoringPerson areaMonitoringPerson, LDAreaRelationEvent activeRelation, Dictionary<long, LDAreaRelationEvent> areaRelations)
        {
            var personAreaRelationDto = new PersonAreaRelationDto
            {
                Person = new ObjectReferenceDto(DataUtility.GetObjectIdentifier(areaMonitoringPerson.Guid, WebAPIUniLockObjectType.Person), WebAPIUniLockObjectType.Person),
            };

            // A null active relation leaves LastEvent at its default rather than producing an
            // empty event object.
            if (activeRelation != null)
                personAreaRelationDto.LastEvent = MapToLastEvent(activeRelation);

            personAreaRelationDto.AreaStates = MapToAreaStates(areaMonitoringPerson);


            return personAreaRelationDto;
        }

        private AreaPersonStateDto[] MapToAreaStates(LDAreaMonitoringPerson areaMonitoringPerson)
        {
            var (inside, outsideArea) = m_AreaResolver.GetStaticAreas();

            // This entry reports the person's overall last event against the inside area. Clone is
            // called on the result of MapToLastEvent, so this path needs the person's LastEvent to
            // be non-null.
            var presenceArea = new AreaPersonStateDto
            {
                Area = new ObjectReferenceDto
                {
                    Guid = inside.Guid,
                    ObjectType = WebAPIUniLockObjectType.Area,
                    Name = inside.Name
                },
                State = MapToLastEvent(areaMonitoringPerson.LastEvent).Clone()
            };

            // Union yields the relation entries first and then the inside-area entry, dropping any
            // element equal to one already yielded under AreaPersonStateDto's equality. The null
            // filter then runs over the combined sequence.
            return areaMonitoringPerson.AreaRelations
                .Select(x =>
                {
                    var areaState = new AreaPersonStateDto();

                    // The outside area's key takes its reference straight from the resolver's
                    // object. Every other key is resolved from its OID through the inherited
                    // MapToObjectReferenceDto.
                    if (x.Key == outsideArea.Oid)
                    {
                        areaState.Area = new ObjectReferenceDto(outsideArea, WebAPIUniLockObjectType.Area);
                    }
                    else
                    {
                        areaState.Area = MapToObjectReferenceDto(x.Key, WebAPIUniLockObjectType.Area);
                    }

                    areaState.State = MapToLastEvent(x.Value);

                    return areaState;
                })
                .Union(new[] { presenceArea })
                .Where(x => x != null)
                .ToArray();
        }

        public OperationAreaSummaryDto MapToOperationAreaSummaryDto(LDAreaSummary areaSummary)
        {
            // PersonsInAreaCount is copied unchanged from TotalPersonsInArea, and the area type
            // goes through the shared enum mapper.
            return new OperationAreaSummaryDto
            {
                Guid = areaSummary.Guid,
                Name = areaSummary.Name,
                AreaType = WebAPIAreaTypeMapper.MapToDto(areaSummary.AreaType),

                PersonsInAreaCount = areaSummary.TotalPersonsInArea,

                LastEvent = MapToLastEvent(areaSummary?.LastAreaRelationEvent)
            };
        }

        public LastEventDto MapToLastEvent(LDAreaRelationEvent activeRelation)
        {
            if (activeRelation == null)
                return null;

            // Times are converted to UTC. Each reference prefers its stored Guid and falls back to
            // converting its OID through DataUtility. The cause's object type is looked up from
            // its OID, while person and area types are fixed. Passback is true only when both
            // flags hold, so IsPassback true with ShowPassbackInView false gives false.
            return new LastEventDto
            {
                Time = activeRelation.EventTime.ToUniversalTime(),
                Category = WebAPIAreaEventCategoryMapper.MapToDto(activeRelation.EventGroup),
                Type = WebAPIAreaEventTypeMapper.MapToDto(activeRelation.EventType),

                Cause = new ObjectReferenceDto
                {
                    Guid = activeRelation.EventCauseGuid ?? DataUtility.FromOidToGuid(activeRelation.EventCauseOID),
                    Name = activeRelation.EventCauseName,
                    ObjectType = DataUtility.GetTypeFromId(activeRelation.EventCauseOID),
                },

                Person = new ObjectReferenceDto
                {
                    Guid = activeRelation.PersonGuid ?? DataUtility.FromOidToGuid(activeRelation.PersonOID),
                    Name = activeRelation.PersonName,
                    ObjectType = WebAPIUniLockObjectType.Person
                },

                Area = new ObjectReferenceDto
                {
                    Guid = activeRelation.AreaGuid ?? DataUtility.FromOidToGuid(activeRelation.AreaOID),
                    Name = activeRelation.AreaName,
                    ObjectType = WebAPIUniLockObjectType.Area
                },

                StayExpirationTime = activeRelation.StayExpirationTime?.ToUniversalTime(),

                Passback = activeRelation.IsPassback && activeRelation.ShowPassbackInView
            };
        }
    }
}
