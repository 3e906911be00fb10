/*
 * Converts DAS group data between the web API's DASGroupDto and two storage records: dbDASGroup
 * for identity, name, parent and note, and dbAlarmSetup for arming, disarming, pre-alarm and time
 * settings. MapToDomain writes a DTO into both records, and MapToDto reads both back into one DTO
 * through the Map* helper methods below. On the way in, each DTO value that is null keeps the
 * record's current value, so a partial DTO changes only the fields it carries. Guids and object
 * ids are translated by base-class helpers.
 */
using System;
using System.Web;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.DASGroupDtoMapper
{
    public class DASGroupDtoMapper : WebApiMapper, IDASGroupDtoMapper
    {
        public DASGroupDtoMapper(Controllers.IDataAccessUtilityClass dataUtility) : base(dataUtility)
        {
        }

        /// <summary>
        /// Copies the three arming fields as they are, mirroring the Arming section that
        /// MapTodbAlarmSetup reads back.
        /// </summary>
        public ArmingBaseDto MapToArmingDto(dbAlarmSetup dbalarmsetup)
        {
            return new ArmingBaseDto()
            {
                ArmingDelaySeconds = dbalarmsetup.ForsinketTilkobling,
                ArmingTimeOverrideEnabled = dbalarmsetup.TidsforskudtTilkoblingTilladt,
                AsteriskNumberManualArming = dbalarmsetup.StjernetalManuelTilkobling
            };
        }


        /// <summary>
        /// Map to dbAlarmSetup
        /// </summary>
        public dbAlarmSetup MapTodbAlarmSetup(DASGroupDto ressourceDto, dbAlarmSetup dbalarmsetup)
        {
            // Each assignment below keeps the existing dbalarmsetup value when the DTO section or
            // field is null, because of the ?. and ?? operators.
            dbAlarmSetup ressource = dbalarmsetup;
            // Always marks the setup as a DAS group setup, even on a partial update.
            ressource.DASType = DASType.DASGroup;
            ressource.TilbagemeldingAktiv = ressourceDto.AlarmFeedbackEnabled ?? dbalarmsetup.TilbagemeldingAktiv;

            // The area is changed only when a guid is supplied; otherwise Area_OID keeps its
            // stored value.
            if (ressourceDto.MappedToArea?.Guid != null) ressource.Area_OID = MapGuidToOid(ressourceDto.MappedToArea?.Guid, WebAPIUniLockObjectType.Area);
       
            // The DTO gives minutes and the record stores seconds, so 5 minutes becomes 300; a
            // null TimeConfiguration makes the whole expression null and the old value is kept.
            ressource.Koebetid = (ushort?)(ressourceDto.TimeConfiguration?.getPostPoneMinutes() * 60) ?? dbalarmsetup.Koebetid;
            ressource.FrakobleVedArbejdstidStart = ressourceDto.TimeConfiguration?.DisarmAtWorkingHoursStartEnabled ?? dbalarmsetup.FrakobleVedArbejdstidStart;

            // Timetables are replaced only when a reference is present; the SpecialTimetables
            // value is passed so the base mapper can treat the reference as this special
            // timetable.
            ressource.ArbejdsTidstabel_OID = ressourceDto.TimeConfiguration?.WorkingHoursTimeTable != null ? MapObjectReferenceToOid(ressourceDto.TimeConfiguration.WorkingHoursTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.ArbejdsTidstabel) : dbalarmsetup.ArbejdsTidstabel_OID;
            ressource.BagstopperTidstabel_OID = ressourceDto.TimeConfiguration?.BackstopTimeTable != null ? MapObjectReferenceToOid(ressourceDto.TimeConfiguration.BackstopTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.BagstopperTidstabel) : dbalarmsetup.BagstopperTidstabel_OID;

            ressource.TidsforskudtTilkoblingTilladt = ressourceDto.Arming?.ArmingTimeOverrideEnabled ?? dbalarmsetup.TidsforskudtTilkoblingTilladt;
            // The casts narrow the DTO numbers to the record's ushort and byte types.
            ressource.ForsinketTilkobling = (ushort?)ressourceDto.Arming?.ArmingDelaySeconds ?? dbalarmsetup.ForsinketTilkobling;
            ressource.StjernetalManuelTilkobling = (byte?)ressourceDto.Arming?.AsteriskNumberManualArming ?? dbalarmsetup.StjernetalManuelTilkobling;

            ressource.DisarmByKeyAndPin = ressourceDto.Disarming?.DisarmRequiresKeyAndPinEnabled ?? dbalarmsetup.DisarmByKeyAndPin;
            ressource.DisarmByMasterKeysOnly = ressourceDto.Disarming?.DisarmRequiresMasterKeyEnabled ?? dbalarmsetup.DisarmByMasterKeysOnly;

            // The total pre-alarm time is in minutes, while the on and off times are in
            // deciseconds.
            ressource.PreAlarmTid = (ushort?)ressourceDto.PreAlarm?.DurationTotalMinutes ?? dbalarmsetup.PreAlarmTid;
            ressource.PrealarmManuelTilkobling = ressourceDto.PreAlarm?.PreAlarmAtManualArmingEnabled ?? dbalarmsetup.PrealarmManuelTilkobling;
            ressource.PrealarmOntid = (ushort?)ressourceDto.PreAlarm?.DurationOnDeciSeconds ?? dbalarmsetup.PrealarmOntid;
            ressource.PrealarmOfftid = (ushort?)ressourceDto.PreAlarm?.DurationOffDeciSeconds ?? dbalarmsetup.PrealarmOfftid;


            return ressource;
        }



        public dbDASGroup MapTodbDASGroup(DASGroupDto ressourceDto, dbDASGroup dbgroup, bool newObject)
        {
            // Fills the passed record field by field rather than building a new one.
            dbDASGroup ressource = dbgroup;
            if (newObject)
            {
                // A new object takes the DTO guid through SetValue, with a fresh Guid.NewGuid()
                // passed as the fallback.
                ressource.Guid = SetValue(ressourceDto.Guid, Guid.NewGuid());
            }
            else
            {
                // For an existing object an empty DTO guid keeps the stored OID; any other guid is
                // resolved to its OID.
                ressource.OID = ressourceDto.Guid != Guid.Empty ?
                    MapGuidToOid(ressourceDto.Guid, WebAPIUniLockObjectType.DASGroup)
                    : dbgroup.OID;
            }

            ressource.ObjectName = SetValue(ressourceDto.Name, dbgroup.ObjectName);
            // A present parent reference is resolved even if its Guid is null; only a missing
            // reference keeps OverDasOid.
            ressource.OverDasOid = ressourceDto.HierarchyParent != null ?
                MapGuidToOid(ressourceDto.HierarchyParent?.Guid, WebAPIUniLockObjectType.DASGroup)
                : dbgroup.OverDasOid;

            ressource.Note = SetValue(ressourceDto.Note, dbgroup.Note);

            return ressource;
        }

        public DisarmingDto MapToDisarmingDto(dbAlarmSetup dbalarmsetup)
        {
            return new DisarmingDto()
            {
                DisarmRequiresMasterKeyEnabled = dbalarmsetup.DisarmByMasterKeysOnly,
                DisarmRequiresKeyAndPinEnabled = dbalarmsetup.DisarmByKeyAndPin
            };
        }

        /// <summary>
        /// The ref parameters hand the mapped records back to the caller. The group is mapped
        /// before the alarm setup, but neither call reads the other's result.
        /// </summary>
        public void MapToDomain(DASGroupDto ressourceDto, ref dbDASGroup dbgroup, ref dbAlarmSetup dbalarmsetup, bool newObject = false)
        {
            dbgroup = MapTodbDASGroup(ressourceDto, dbgroup, newObject);
            dbalarmsetup = MapTodbAlarmSetup(ressourceDto, dbalarmsetup);
        }

        public DASGroupDto MapToDto(dbDASGroup dbgroup, dbAlarmSetup dbalarmsetup)
        {
            DASGroupDto ressource = new DASGroupDto()
            {
                Guid = dbgroup.Guid,
                Created = dbgroup.CreatedTime,
                Changed = dbgroup.UpdatedTime,
                Name = dbgroup.ObjectName
            };

            // Stays null when the setup has no area, so MappedToArea is still created, just with a
            // null identifier.
            Common.Types.DataContracts.Structs.ObjectIdentifiers identifier = null;
            if (dbalarmsetup.Area_OID.HasValue)
            {
                identifier = MapIdToObjectIdentifier(dbalarmsetup.Area_OID.Value, WebAPIUniLockObjectType.Area);
            }

            ressource.MappedToArea = new ObjectReferenceDto(identifier, WebAPIUniLockObjectType.Area);
            // Unlike the area, the parent reference is built without a HasValue check and is
            // always mapped from OverDasOid.
            ressource.HierarchyParent = new ObjectReferenceDto(MapIdToObjectIdentifier(dbgroup.OverDasOid), WebAPIUniLockObjectType.DASGroup);
            ressource.AlarmFeedbackEnabled = dbalarmsetup.TilbagemeldingAktiv;

            ressource.Arming = MapToArmingDto(dbalarmsetup);
            ressource.Disarming = MapToDisarmingDto(dbalarmsetup);
            ressource.PreAlarm = MapToPreAlarm(dbalarmsetup);
            ressource.TimeConfiguration = MapToTimeConfiguration(dbalarmsetup);
            ressource.Note = dbgroup.Note;

            return ressource;

        }

        /// <summary>
        /// Keeps the units the record stores: minutes for the total time and deciseconds for the on
        /// and off times.
        /// </summary>
        public PreAlarmBaseDto MapToPreAlarm(dbAlarmSetup dbalarmsetup)
        {
            return new PreAlarmBaseDto()
            {
                PreAlarmAtManualArmingEnabled = dbalarmsetup.PrealarmManuelTilkobling,
                DurationTotalMinutes = dbalarmsetup.PreAlarmTid,
                DurationOnDeciSeconds = dbalarmsetup.PrealarmOntid,
                DurationOffDeciSeconds = dbalarmsetup.PrealarmOfftid
            };
        }

        public TimeConfigurationDto MapToTimeConfiguration(dbAlarmSetup dbalarmsetup)
        {
            return new TimeConfigurationDto()
            {
                DisarmAtWorkingHoursStartEnabled = dbalarmsetup.FrakobleVedArbejdstidStart,
                PostponeMinutes = (ushort?)(dbalarmsetup.Koebetid / 60),
                WorkingHoursTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(dbalarmsetup.ArbejdsTidstabel_OID, SpecialTimetables.ArbejdsTidstabel), WebAPIUniLockObjectType.TimeTable),
                BackstopTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(dbalarmsetup.BagstopperTidstabel_OID, SpecialTimetables.BagstopperTidstabel), WebAPIUniLockObjectType.TimeTable)
            };
        }
    }
}
