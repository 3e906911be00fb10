/*
 * Converts control points between the Web API DTO tree and the database contracts, in both
 * directions. MapToDomain drives the inbound path. It updates the dbKPunkt first, then the alarm
 * setup, then the log settings with their per-event timetable dictionary, and last the forced
 * security levels, which need the control point's OID; results go back through ref parameters.
 * MapToDto goes the other way and assembles a ControlPointDto from the same stored pieces through
 * the MapTo...Dto helpers. Inbound mapping is mostly a merge: a field missing from the request
 * keeps its stored value, and on creation empty collections are filled with fixed-size default
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.IdentificationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SurveillanceDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper
{
    /// <inheritdoc cref="IControlPointDtoMapper"/>
    public class ControlPointDtoMapper : WebApiMapper, IControlPointDtoMapper
    {

        /// <summary>
        /// Shared source of default contracts. It supplies the default log event mask and the
        /// default entries that InitializeCollection puts into empty input, output and
        /// forced-security-level lists.
        /// </summary>
        private readonly DataContractsFactory m_DataContractFactory = new DataContractsFactory();

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlPointDtoMapper"/> class.
        /// </summary>
        /// <param name="dataUtility">Utility Class providing convenience methods around accessing the database.</param>
        public ControlPointDtoMapper(IDataAccessUtilityClass dataUtility) : base(dataUtility)
        {
        }


        #region MapToDomain



        /// <inheritdoc />
        public void MapToDomain(ControlPointDto dto,
            ref dbKPunkt controlpoint,
            ref dbLogOpsaetning logsettings,
            ref Dictionary<ushort, long> logsettingtimetables,
            ref dbAlarmSetup alarmsetup,
            ref List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup,
            bool newObject = false)
        {
            // The control point is mapped first because the forced security level entries below
            // are built with controlpoint.OID. MapToDbControlpoint dereferences both dto and the
            // passed controlpoint, so neither may be null.
            dbKPunkt dbcontrolpoint = MapToDbControlpoint(dto, controlpoint, newObject);

            // Falls back to the caller's object if the mapper returns null; the ref parameter
            // carries the result back.
            controlpoint = dbcontrolpoint ?? controlpoint;

            // With a null DAS configuration on an existing object, the alarm setup is left
            // untouched. On creation a default setup is built even when the request has no DAS
            // data.
            dbAlarmSetup dbalarmsetup = MapToDbAlarmsetup(alarmsetup, dto?.Device?.DASConfiguration, newObject);

            alarmsetup = dbalarmsetup ?? alarmsetup;

            // A non-null logsettings is changed in place. The timetable dictionary ref receives
            // the merged dictionary, which is a new one on creation.
            MapToDbLogsettings(ref logsettings, ref logsettingtimetables, dto?.Device?.LogSettings, newObject);


            // The entries carry whatever OID the control point holds at this point.
            // forcedSecurityLevelSetup must not be null, because its Count is read.
            var dbforcedSecurityLevelSetup = MapToDbForcedSecurityLevelSetup(
                controlpoint.OID,
                forcedSecurityLevelSetup,
                dto?.Device?.Securitylevel?.ForcedSecurityLevelConfiguration?.ForcedSecurityLevels);

            forcedSecurityLevelSetup = dbforcedSecurityLevelSetup ?? forcedSecurityLevelSetup;

            // Only on creation is the polling flag set again from the request. MapToDbControlpoint
            // forces PollingAktiv to true when OID is 0, so this step lets an explicit Enabled
            // false in a create request win. With OID 0 and Enabled false, the flag first becomes
            // true and then false here; with no polling data it stays true.
            if (newObject)
            {
                controlpoint.PollingAktiv = dto?.Device?.Identification?.Polling?.Enabled ?? controlpoint.PollingAktiv;
            }
        }

        #endregion


        #region MapToDto



        /// <inheritdoc />
        public ControlPointDto MapToDto(
            dbKPunkt controlpoint,
            dbLogOpsaetning logsettings,
            Dictionary<ushort, long> logsettingtimetables,
            dbAlarmSetup alarmsetup,
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup)
        {
            // The stored LocalityOID is exposed as a reference to a Gateway object. The same
            // reference is reused as the polling gateway in the identification DTO.
            ObjectReferenceDto dtolocality = new ObjectReferenceDto(
                MapIdToObjectIdentifier(controlpoint.LocalityOID),
                WebAPIUniLockObjectType.Gateway);


            // All five arguments are dereferenced by the helpers, so none may be null. Each device
            // section is built by its own helper, and the device type is
            // ULControlPointAndInterface whatever the stored data holds.
            ControlPointDto dtoControlpoint = new ControlPointDto
            {
                Guid = controlpoint.Guid,
                Name = controlpoint.ObjectName,
                Changed = controlpoint.UpdatedTime,
                Created = controlpoint.CreatedTime,
                Device = new DeviceDto
                {

                    DeviceType =
                        WebAPIDeviceTypeMapper.MapToDto(ULDeviceType.ULControlPointAndInterface),
                    Identification = MapToIdentificationDto(controlpoint, dtolocality),
                    Monitoring = MapToMonitoringDto(controlpoint),
                    Securitylevel = MapToSecuritylevelDto(controlpoint,
                        MapToForcedSecurityLevelDtos(forcedSecurityLevelSetup)),
                    DASConfiguration = MapToDASConfigDto(alarmsetup) as DASConfigurationDto,
                    LogSettings = MapToLogSettingDtos(logsettings, logsettingtimetables),
                    Inputs = MapToInputDtos(controlpoint),
                    Outputs = MapToOutputDtos(controlpoint),
                },
                Note = controlpoint.Note
            };


            return dtoControlpoint;
        }




        #endregion



        #region IDasconfiguation

        /// <inheritdoc cref="MapToDASConfigDto"/>
        public IDASConfigurationDto MapToDASConfigDto(dbAlarmSetup alarmsetup)
        {

            // alarmsetup must not be null. The DAS group and the time configuration are returned
            // as an object reference and a nested DTO rather than raw OIDs.
            DASConfigurationDto dto = new DASConfigurationDto
            {
                DASType = WebAPIDASTypeMapper.MapToDto(alarmsetup.DASType),

                DASGroup = new ObjectReferenceDto(
                    MapIdToObjectIdentifier(alarmsetup.DASGruppe_OID), WebAPIUniLockObjectType.DASGroup),

                TimeConfiguration = MapToTimeConfigurationDto(alarmsetup),

            };

            // Alarm feedback input, alarm output and delayed unlock are copied field for field.
            // Each IOPortDto pairs an enable flag with a port number.
            dto.AlarmConfiguration = new AlarmConfigurationDto
            {
                AlarmFeedbackEnabled = alarmsetup.TilbagemeldingAktiv,

                Input = new IOPortDto
                {
                    Enabled = alarmsetup.TilbagemeldingIndgangAktiv,

                    Number = alarmsetup.TilbagemeldingIndgang,

                },

                Output = new IOPortDto
                {
                    Enabled = alarmsetup.AlarmUdgangAktiv,

                    Number = alarmsetup.AlarmUdgang,
                },

                DelayedUnlock = new DelayedUnlockDto
                {
                    Enabled = alarmsetup.ForsinketOplaasningAktiv,

                    DelaySeconds = alarmsetup.ForsinketOplaasningstid
                }
            };

            // ArmingDelaySeconds is ForsinketTilkobling as stored, with no unit conversion.
            // MapToDbAlarmsetup writes it back with a ushort cast.
            dto.Arming = new ArmingDto
            {

                ArmingTimeOverrideEnabled = alarmsetup.TidsforskudtTilkoblingTilladt,

                AsteriskNumberManualArming = alarmsetup.StjernetalManuelTilkobling,

                TotalArming = new TotalArmingDto
                {
                    Enabled = alarmsetup.StjernetalTotalTilkoblingAktiv,

                    AsteriskNumber = alarmsetup.StjernetalTotalTilkobling

                },
                ArmingDelaySeconds = alarmsetup.ForsinketTilkobling
            };



            // Both disarm flags are copied directly, with no relation enforced between them.
            dto.Disarming = new DisarmingDto
            {
                DisarmRequiresKeyAndPinEnabled = alarmsetup.DisarmByKeyAndPin,
                DisarmRequiresMasterKeyEnabled = alarmsetup.DisarmByMasterKeysOnly
            };



            // Pre-alarm durations are copied without conversion. The DTO names carry the units:
            // the total in minutes, on and off times in deciseconds.
            dto.PreAlarm = new PreAlarmDto
            {
                PreAlarmAtManualArmingEnabled = alarmsetup.PrealarmManuelTilkobling,

                Output = new IOPortDto
                {
                    Enabled = alarmsetup.PreAlarmUdgangAktiv,

                    Number = alarmsetup.PreAlarmUdgang
                },

                DurationTotalMinutes = alarmsetup.PreAlarmTid,

                DurationOnDeciSeconds = alarmsetup.PrealarmOntid,

                DurationOffDeciSeconds = alarmsetup.PrealarmOfftid

            };

            // UdlaeserFunktion and GulLysdiodeStatus are stored as bytes and are cast to their
            // enums before the web mappers convert them. MapToDbAlarmsetup casts them back to byte
            // on the way in.
            dto.ExitReaderFunction =
                WebAPIOutReaderFunctionalityMapper.MapToDto((OutReaderFunction)alarmsetup.UdlaeserFunktion);

            dto.ReaderDASIndicator =
                WebAPIYellowLEDFunctionMapper.MapToDto((YellowLEDFunction)alarmsetup.GulLysdiodeStatus);

            // Area stays null when Area_OID has no value. A DASMappedToArea reference is still
            // created in that case, and it holds a null identifier.
            ObjectIdentifiers? area = null;


            if (alarmsetup.Area_OID.HasValue)
            {
                area = MapIdToObjectIdentifier(alarmsetup.Area_OID.Value, WebAPIUniLockObjectType.Area);
            }

            dto.DASMappedToArea = new ObjectReferenceDto(
                area, WebAPIUniLockObjectType.Area);

            return dto;
        }

        #endregion



        #region Mapping_helperMethods

        /// <inheritdoc cref="MapToDbAlarmsetup"/>
        public dbAlarmSetup MapToDbAlarmsetup(dbAlarmSetup alarmSetup, DASConfigurationDto dasconfigDto,
            bool newobject = false)
        {
            // When the request has no DAS data and this is not a creation, the given setup is
            // returned as is, and it may be null.
            if (dasconfigDto == null &&
                !newobject)
            {
                return alarmSetup;
            }

            // On creation without a stored setup, the defaults from InitializeAlarmsetup form the
            // base. Every assignment below keeps the base value when the request leaves that field
            // out.
            dbAlarmSetup dbalarmsetup = alarmSetup ?? InitializeAlarmsetup();

            dbalarmsetup.DASType = dasconfigDto?.DASType?.MapToDomain() ?? dbalarmsetup.DASType;

            // The DAS group Guid is converted to an OID, and SetValue chooses between that OID and
            // the stored DASGruppe_OID.
            dbalarmsetup.DASGruppe_OID = SetValue((MapGuidToOid(dasconfigDto?.DASGroup?.Guid,
                WebAPIUniLockObjectType.DASGroup)), dbalarmsetup.DASGruppe_OID);

            dbalarmsetup.FrakobleVedArbejdstidStart = dasconfigDto?.TimeConfiguration?.DisarmAtWorkingHoursStartEnabled ??
                                                      dbalarmsetup.FrakobleVedArbejdstidStart;

            // The request gives the postpone time in minutes, and the database stores it in
            // seconds, so 5 minutes becomes Koebetid 300. The cast to ushort wraps for values
            // above 65535 seconds. MapToTimeConfigurationDto divides Koebetid by 60 to send it
            // back as PostponeMinutes.
            dbalarmsetup.Koebetid =
                (ushort)((dasconfigDto?.TimeConfiguration?.getPostPoneMinutes() * 60) ??
                         dbalarmsetup.Koebetid);

            // ExtractId receives the stored id, the id mapped from the request reference, a
            // fallback id and the creation flag. The fallback is 2 for the backstop table and 1
            // for working hours below, the same values InitializeAlarmsetup uses.
            dbalarmsetup.BagstopperTidstabel_OID =
                ExtractId(dbalarmsetup.BagstopperTidstabel_OID,
                    MapObjectReferenceToOid(dasconfigDto?.TimeConfiguration?.BackstopTimeTable,
                        WebAPIUniLockObjectType.TimeTable,
                        SpecialTimetables.BackstopTimetable),
                    2, newobject);

            dbalarmsetup.ArbejdsTidstabel_OID =
                ExtractId(dbalarmsetup.ArbejdsTidstabel_OID,
                    MapObjectReferenceToOid(dasconfigDto?.TimeConfiguration?.WorkingHoursTimeTable,
                        WebAPIUniLockObjectType.TimeTable,
                        SpecialTimetables.WorkingHoursTimetable), 1, newobject);

            dbalarmsetup.TilbagemeldingAktiv = dasconfigDto?.AlarmConfiguration?.AlarmFeedbackEnabled ??
                                               dbalarmsetup.TilbagemeldingAktiv;

            dbalarmsetup.TilbagemeldingIndgangAktiv = dasconfigDto?.AlarmConfiguration?.Input?.Enabled ??
                                                      dbalarmsetup.TilbagemeldingIndgangAktiv;

            // Port numbers from the request are narrowed to byte for storage; the alarm output and
            // pre-alarm output below are handled the same way.
            dbalarmsetup.TilbagemeldingIndgang =
                (byte)(dasconfigDto?.AlarmConfiguration?.Input?.Number ?? dbalarmsetup.TilbagemeldingIndgang);

            dbalarmsetup.AlarmUdgangAktiv = dasconfigDto?.AlarmConfiguration?.Output?.Enabled ??
                                            dbalarmsetup.AlarmUdgangAktiv;

            dbalarmsetup.AlarmUdgang = (byte)(dasconfigDto?.AlarmConfiguration?.Output?.Number ?? dbalarmsetup.AlarmUdgang);



            // Delayed unlock is only touched when Enabled carries a value. The explicit HasValue
            // check lets the next line walk the chain without null checks.
            if (dasconfigDto?.AlarmConfiguration?.DelayedUnlock?.Enabled.HasValue == true)
            {
                dbalarmsetup.ForsinketOplaasningAktiv = dasconfigDto.AlarmConfiguration.DelayedUnlock.Enabled.Value;
            }

            // DelaySeconds is stored as sent, with no unit conversion.
            dbalarmsetup.ForsinketOplaasningstid = dasconfigDto?.AlarmConfiguration?.DelayedUnlock?.DelaySeconds ??
                                                   dbalarmsetup.ForsinketOplaasningstid;



            dbalarmsetup.TidsforskudtTilkoblingTilladt = dasconfigDto?.Arming?.ArmingTimeOverrideEnabled ??
                                                         dbalarmsetup.TidsforskudtTilkoblingTilladt;

            dbalarmsetup.StjernetalManuelTilkobling =
                (byte)(dasconfigDto?.Arming?.AsteriskNumberManualArming ??
                       dbalarmsetup.StjernetalManuelTilkobling);

            dbalarmsetup.StjernetalTotalTilkoblingAktiv = dasconfigDto?.Arming?.TotalArming?.Enabled ??
                                                          dbalarmsetup.StjernetalTotalTilkoblingAktiv;

            dbalarmsetup.StjernetalTotalTilkobling = dasconfigDto?.Arming?.TotalArming?.AsteriskNumber ??
                                                     dbalarmsetup.StjernetalTotalTilkobling;

            // Arming delay and the pre-alarm durations below are narrowed to ushort for storage.
            dbalarmsetup.ForsinketTilkobling =
                (ushort)(dasconfigDto?.Arming?.ArmingDelaySeconds ?? dbalarmsetup.ForsinketTilkobling);



            dbalarmsetup.DisarmByKeyAndPin = dasconfigDto?.Disarming?.DisarmRequiresKeyAndPinEnabled ??
                                             dbalarmsetup.DisarmByKeyAndPin;

            dbalarmsetup.DisarmByMasterKeysOnly = dasconfigDto?.Disarming?.DisarmRequiresMasterKeyEnabled ??
                                                  dbalarmsetup.DisarmByMasterKeysOnly;



            dbalarmsetup.PrealarmManuelTilkobling = dasconfigDto?.PreAlarm?.PreAlarmAtManualArmingEnabled ??
                                                    dbalarmsetup.PrealarmManuelTilkobling;

            dbalarmsetup.PreAlarmUdgangAktiv = dasconfigDto?.PreAlarm?.Output?.Enabled ??
                                               dbalarmsetup.PreAlarmUdgangAktiv;

            dbalarmsetup.PreAlarmUdgang = (byte)(dasconfigDto?.PreAlarm?.Output?.Number ?? dbalarmsetup.PreAlarmUdgang);

            dbalarmsetup.PreAlarmTid =
                (ushort)(dasconfigDto?.PreAlarm?.DurationTotalMinutes ?? dbalarmsetup.PreAlarmTid);

            dbalarmsetup.PrealarmOntid =
                (ushort)(dasconfigDto?.PreAlarm?.DurationOnDeciSeconds ?? dbalarmsetup.PrealarmOntid);

            dbalarmsetup.PrealarmOfftid =
                (ushort)(dasconfigDto?.PreAlarm?.DurationOffDeciSeconds ?? dbalarmsetup.PrealarmOfftid);

            // The area is only set when a Guid is given. A request can therefore change the mapped
            // area, but it cannot clear it through this method.
            if (dasconfigDto?.DASMappedToArea?.Guid != null)
            {
                dbalarmsetup.Area_OID = MapGuidToOid(dasconfigDto?.DASMappedToArea?.Guid,
                    WebAPIUniLockObjectType.Area);
            }

            // The indicator and the exit reader function are mapped only when present. They are
            // then cast to byte, the form MapToDASConfigDto reads back.
            dbalarmsetup.GulLysdiodeStatus = (dasconfigDto?.ReaderDASIndicator == null)
                ? dbalarmsetup.GulLysdiodeStatus
                : (byte)WebAPIYellowLEDFunctionMapper.MapToDomain(dasconfigDto.ReaderDASIndicator.Value);


            dbalarmsetup.UdlaeserFunktion = (dasconfigDto?.ExitReaderFunction == null)
                ? dbalarmsetup.UdlaeserFunktion
                : (byte)WebAPIOutReaderFunctionalityMapper.MapToDomain(dasconfigDto.ExitReaderFunction.Value);

            // When an existing setup was passed in, this is that same instance with its fields
            // updated.
            return dbalarmsetup;
        }



        /// <inheritdoc cref="MapToDbControlpoint"/>
        public dbKPunkt MapToDbControlpoint(ControlPointDto dto, dbKPunkt controlpoint, bool newObject)
        {
            
            // dto must not be null. The nested sections are read once up front, and each may be
            // null, in which case the matching fields keep their stored values.
            PollingDto polldto = dto.Device?.Identification?.Polling;

            KeyConfigurationDto keyconfiguration = dto.Device?.Identification?.KeyConfiguration;

            OpenMonitoringDto openmonitoringdto = dto.Device?.Monitoring?.OpenMonitoring;

            DuressCodeDto duresscodedto = dto.Device?.Monitoring?.DuressCode;

            ISecurityLevelDto securitydto = dto.Device?.Securitylevel;

            InputDto[] inputlist = dto.Device?.Inputs;

            OutputDto[] outputlist = dto.Device?.Outputs;

            // The stored control point is edited in place and returned, not copied.
            dbKPunkt databasecontrolpoint = controlpoint;

            if (newObject)
            {
                // Creation first applies defaults (polling on, monitoring timetable OID 1), and
                // request values are then merged over them.
                databasecontrolpoint = Initializedbkpunkt(databasecontrolpoint);



                // SetValue receives the request Guid, with a freshly generated Guid as the
                // alternative.
                databasecontrolpoint.Guid = SetValue(dto.Guid, System.Guid.NewGuid());



            }



            // A null or empty name keeps the stored name.
            databasecontrolpoint.ObjectName = !string.IsNullOrEmpty(dto.Name) ? dto.Name : databasecontrolpoint.ObjectName;

            // When controlpoint.OID is 0, polling is forced on whatever the request says.
            // Otherwise the request flag wins, and a missing flag keeps the stored value.
            // MapToDomain reapplies the request flag for new objects.
            databasecontrolpoint.PollingAktiv = (controlpoint.OID == 0) || (polldto?.Enabled ?? databasecontrolpoint.PollingAktiv);



            // The gateway is only changed when the request names one by Guid.
            databasecontrolpoint.LocalityOID = (polldto?.Gateway?.Guid != null)
                ? MapObjectReferenceToOid(polldto.Gateway,
                WebAPIUniLockObjectType.Gateway)
                : databasecontrolpoint.LocalityOID;



            databasecontrolpoint.IDNummer = polldto?.IdNumber ?? databasecontrolpoint.IDNummer;



            databasecontrolpoint.PINUnderstoettet = keyconfiguration?.PinCodeEnabled ?? databasecontrolpoint.PINUnderstoettet;

            // An enabled expansion module overrides any MaxNumberOfKeys in the request with
            // MaxNumberOfKeysWithRamModule. When the flag is false or absent, the requested count
            // is used, or the stored count if none is sent.
            databasecontrolpoint.AntalNoeglerReserveret = (keyconfiguration?.ExpansionModuleEnabled == true) ? Models.WebAPIConstants.MaxNumberOfKeysWithRamModule : (keyconfiguration?.MaxNumberOfKeys ?? databasecontrolpoint.AntalNoeglerReserveret);



            databasecontrolpoint.OvervaagningsOpmaerksomhedssignalForsinkelse = openmonitoringdto?.AttentionSignalDelaySeconds ?? databasecontrolpoint.OvervaagningsOpmaerksomhedssignalForsinkelse;

            databasecontrolpoint.OvervaagningsAlarmsignalForsinkelse = openmonitoringdto?.AlarmSignalDelaySeconds ?? databasecontrolpoint.OvervaagningsAlarmsignalForsinkelse;

            databasecontrolpoint.OvervaagningAktiv = openmonitoringdto?.Enabled ?? databasecontrolpoint.OvervaagningAktiv;

            
            // The monitoring timetable is only remapped when the request reference has a Guid.
            // SpecialTimetables.MaintenanceTimetable is passed along to MapObjectReferenceToOid.
            databasecontrolpoint.OvervaagningsTidstabel_OID = (openmonitoringdto?.MoniteringTimeTable?.Guid == null) ? databasecontrolpoint.OvervaagningsTidstabel_OID : MapObjectReferenceToOid(openmonitoringdto?.MoniteringTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MaintenanceTimetable);

            
            databasecontrolpoint.OverfaldskodeAktiv = duresscodedto?.Enabled ?? databasecontrolpoint.OverfaldskodeAktiv;

            databasecontrolpoint.OverfaldsUdgangAktiv = duresscodedto?.AlarmOutput?.Enabled ?? databasecontrolpoint.OverfaldsUdgangAktiv;

            databasecontrolpoint.OverfaldsUdgang = (byte)(duresscodedto?.AlarmOutput?.Number ?? databasecontrolpoint.OverfaldsUdgang);



            databasecontrolpoint.ForcedSecurityLevelEnabled = securitydto?.ForcedSecurityLevelConfiguration?.Enabled ?? databasecontrolpoint.ForcedSecurityLevelEnabled;


            // DefaultSikkerhedsNiveau is only replaced when a level is sent. It is stored as the
            // int value of the domain enum.
            if (securitydto?.DefaultSecurityLevel != null)
            {
                databasecontrolpoint.DefaultSikkerhedsNiveau = (int)securitydto.DefaultSecurityLevel.MapToDomain();
            }

            databasecontrolpoint.DoerOplaasningsTid = securitydto?.UnlockDurationSeconds ??
                                                      databasecontrolpoint.DoerOplaasningsTid;

            databasecontrolpoint.FaellesPINAktiv = securitydto?.ControlPointPinCode?.Enabled ??
                                                   databasecontrolpoint.FaellesPINAktiv;

            databasecontrolpoint.FaellesPIN = securitydto?.ControlPointPinCode?.PinCode ??
                                              databasecontrolpoint.FaellesPIN;

            // Inputs are merged only while the stored list has at most 8 entries, the limit from
            // GetMaxValues; a longer list is left as it is. controlpoint.InputSetup and
            // databasecontrolpoint.InputSetup are the same list, because both variables refer to
            // one object.
            databasecontrolpoint.InputSetup = (databasecontrolpoint.InputSetup.Count <= GetMaxValues(WebAPIDefaultValueLimits.InputSetting)) ? MapToDbInputSetup(databasecontrolpoint.OID, controlpoint?.InputSetup, inputlist) : databasecontrolpoint.InputSetup;

            // Outputs follow the same rule with a limit of 11 entries.
            databasecontrolpoint.OutputSetup = (databasecontrolpoint.OutputSetup.Count <= GetMaxValues(WebAPIDefaultValueLimits.OutputSettings)) ? MapToDbOutputSetup(databasecontrolpoint.OID, controlpoint?.OutputSetup, outputlist) : databasecontrolpoint.OutputSetup;



            databasecontrolpoint.TidsstyretSikkerhedsNiveauAktiv = dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.Enabled ?? databasecontrolpoint.TidsstyretSikkerhedsNiveauAktiv;

            // SikkerhedsNiveauTidstabel_OID changes only when the request gives a security level
            // timetable with a Guid.
            databasecontrolpoint.SikkerhedsNiveauTidstabel_OID = (dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.SecurityLevelTimeTable?.Guid != null) ? MapObjectReferenceToOid(dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.SecurityLevelTimeTable, WebAPIUniLockObjectType.SecurityLevelTimeTable, SpecialTimetables.MaintenanceTimetable) : databasecontrolpoint.SikkerhedsNiveauTidstabel_OID;



            // Screen alarms are rebuilt from the log settings section. With no log settings, the
            // stored container comes back and is kept.
            databasecontrolpoint.ScreenAlarms = MapToDbScreenAlarms(controlpoint?.ScreenAlarms, dto.Device?.LogSettings) ?? databasecontrolpoint.ScreenAlarms;

            // A null note keeps the stored note, while an empty string replaces it.
            databasecontrolpoint.Note = dto.Note ?? databasecontrolpoint.Note;

            return databasecontrolpoint;
        }

        /// <inheritdoc cref="MapToDbForcedSecurityLevelSetup"/>
        public List<dbForcedSecurityLevelSetup> MapToDbForcedSecurityLevelSetup(long punktOid, List<dbForcedSecurityLevelSetup> existingforcedSecurityLevelSetup, ForcedSecurityLevelDto[] dtoforcedSecurityLevel)
        {
            //Initial mapping for object creation with no existing data
            if (existingforcedSecurityLevelSetup.Count == 0)
            {
                // On first mapping the list gets 2 default entries, numbered 0 and 1 by the
                // factory because the offset is 0. The list itself must not be null.
                existingforcedSecurityLevelSetup = InitializeCollection(punktOid, existingforcedSecurityLevelSetup, WebAPIDefaultValueLimits.ForcedSecurityLevelSettings, 0);
            }

            // Request entries only update entries already in the list; nothing is appended for an
            // unmatched number.
            if (dtoforcedSecurityLevel != null)
            {
                foreach (IForcedSecurityLevelDto dtoLevel in dtoforcedSecurityLevel)
                {
                    // Entries are matched by Index. When the Number is missing or unknown,
                    // FindIndex returns -1 and the entry is skipped.
                    int existingIndex = existingforcedSecurityLevelSetup.FindIndex(dbin => dbin.Index == dtoLevel.Number.GetValueOrDefault() && dtoLevel.Number != null); //Try find

                    if (existingIndex < 0)
                    {
                        continue;
                    }

                    dbForcedSecurityLevelSetup existingEntry = existingforcedSecurityLevelSetup[existingIndex];
                    
                    // A missing ActiveInput keeps the stored input settings. SecurityLevel is read
                    // without a null check, so every forced level in the request must include it.
                    existingEntry.InputEnabled = dtoLevel.ActiveInput?.Enabled ?? existingEntry.InputEnabled;

                    // The input number is narrowed to byte for storage.
                    existingEntry.Input = (byte)(dtoLevel.ActiveInput?.Number ?? existingEntry.Input);

                    existingEntry.InputActivation = dtoLevel.ActiveInput?.ActiveLevel == null ? existingEntry.InputActivation : dtoLevel.ActiveInput.ActiveLevel.Value.MapToDomain();

                    existingEntry.SecurityLevel = (int)dtoLevel.SecurityLevel.MapToDomain();

                    // SetupId takes the request Number. A match requires Number to be non-null, so
                    // the fallback to the stored SetupId is not reached here.
                    existingEntry.SetupId = (int)(dtoLevel.Number ?? existingEntry.SetupId);


                    // The updated entry is written back at the position where it was found.
                    existingforcedSecurityLevelSetup.AddOrUpdateExisting(existingIndex, existingEntry); //Update if exists or add
                }
            }

            return existingforcedSecurityLevelSetup;
        }

        /// <inheritdoc cref="MapToDbInputSetup"/>
        public List<dbInputOpsaetning> MapToDbInputSetup(long punktOid, List<dbInputOpsaetning> existingInputList, InputDto[] dtoInputList)
        {
            //Initial mapping for object creation with no existing data
            if (existingInputList.Count == 0)
            {
                // On creation the list gets 8 default inputs numbered 1 to 8 (offset 1), each
                // logging against timetable OID 1.
                existingInputList = InitializeCollection(punktOid, existingInputList, WebAPIDefaultValueLimits.InputSetting);

                foreach (dbInputOpsaetning dbin in existingInputList)
                {
                    dbin.LogTidstabel_OID = 1;
                }
            }



            if (dtoInputList != null)
            {
                foreach (IInputDto dtoInput in dtoInputList)
                {
                    // Inputs are matched on Indgang. Entries with no number or an unknown number
                    // give -1 and are skipped.
                    int existingIndex = existingInputList.FindIndex(dbin => dbin.Indgang == dtoInput.Number.GetValueOrDefault() && dtoInput.Number != null); //Try find

                    if (existingIndex < 0)
                    {
                        continue;
                    }

                    dbInputOpsaetning existingEntry = existingInputList[existingIndex];

                    // A blank name is replaced by the input number, so input 3 is named "3".
                    existingEntry.ObjectName = existingEntry.ObjectName != string.Empty ? existingEntry.ObjectName : existingEntry.Indgang.ToString();

                    existingEntry.LoggesNaarGaarHoej = dtoInput?.LoggingHighEnabled ?? existingEntry.LoggesNaarGaarHoej;

                    existingEntry.LoggesNaarGaarLav = dtoInput?.LoggingLowEnabled ?? existingEntry.LoggesNaarGaarLav;

                    existingEntry.GaarHoejBeskrivelse = dtoInput?.DescriptionHigh ?? existingEntry.GaarHoejBeskrivelse;

                    existingEntry.GaarLavBeskrivelse = dtoInput?.DescriptionLow ?? existingEntry.GaarLavBeskrivelse;

                    // ExtractId gets the stored timetable id, the id mapped from the request
                    // reference and a fallback of 1, the same id the creation defaults use.
                    existingEntry.LogTidstabel_OID = ExtractId(existingEntry.LogTidstabel_OID, MapObjectReferenceToOid(dtoInput?.LoggingTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MaintenanceTimetable), 1);



                    // The entry is written back at the index it was matched on.
                    existingInputList.AddOrUpdateExisting(existingIndex, existingEntry);  //Update if exists or add
                }
            }

            return existingInputList;
        }

        /// <inheritdoc cref="MapToDbLogsettings"/>
        public void MapToDbLogsettings(ref dbLogOpsaetning logsettings, ref Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection, bool newobject)
        {
            // A null logsettings is replaced by a new object to work on here.
            dbLogOpsaetning dblogsettings = logsettings ?? new dbLogOpsaetning();

            // On creation a new dictionary with room for 12 entries is used; otherwise the
            // caller's dictionary is edited directly.
            Dictionary<ushort, long> dblogsettingtimetables = newobject ? new Dictionary<ushort, long>(12) : existingLogsettings;

            // The request array is copied to a List so that Find can look up events by number.
            List<LogsettingDto> dtologsettingCollection = logsettingCollection?.ToList();

            // Creation starts from the factory's default event mask and adds timetable OID 1 for
            // each of the 12 events. It also sets bits 0 to 11, so every event is logged by
            // default.
            if (newobject)
            {
                dblogsettings.LogHaendelser = m_DataContractFactory.GetDefaultLogHaendelser();

                int defaultHaendelseMask = dblogsettings.LogHaendelser;

                for (int i = 0; i < GetMaxValues(WebAPIDefaultValueLimits.LogSettings); i++)
                {
                    dblogsettingtimetables.Add((ushort)i, 1);

                    if (!BitMask.IsBitSet(defaultHaendelseMask, i))
                    {
                        BitMask.SetBit(ref defaultHaendelseMask, i);
                    }
                }
                dblogsettings.LogHaendelser = defaultHaendelseMask;
            }

            // These are working copies of the masks. The loop never touches ScreenAlarms, so it is
            // written back with the value it had.
            int hændelsesMask = dblogsettings.LogHaendelser;
            int screenAlarmsMask = dblogsettings.ScreenAlarms;



            // Bit i belongs to the request event whose numeric value is i + 1, so event 1 controls
            // bit 0 and event 12 controls bit 11.
            for (ushort i = 0; i < GetMaxValues(WebAPIDefaultValueLimits.LogSettings); i++)
            {
                // If the request repeats an event, the first match wins.
                ILogsettingDto dtoLogsetting = dtologsettingCollection?.Find(o => o.Event != null && i + 1 == (ushort)o.Event);

                // An explicit LoggingEnabled sets or clears the bit. A missing setting or a
                // missing flag leaves the bit in its current state.
                if (dtoLogsetting != null && dtoLogsetting.LoggingEnabled != null)
                {
                    if (dtoLogsetting.LoggingEnabled.Value)
                    {
                        BitMask.SetBit(ref hændelsesMask, i);
                    }
                    else
                    {
                        BitMask.ClearBit(ref hændelsesMask, i);
                    }
                }
                else
                {
                    if (BitMask.IsBitSet(hændelsesMask, i))
                    {
                        BitMask.SetBit(ref hændelsesMask, i);
                    }
                    else
                    {
                        BitMask.ClearBit(ref hændelsesMask, i);
                    }
                }

                // The timetable for slot i changes only when the request has that event with a
                // timetable Guid. On an existing object, slot i must already be in the dictionary,
                // because the indexer read would otherwise throw KeyNotFoundException.
                dblogsettingtimetables[i] = dtoLogsetting == null
                    ? dblogsettingtimetables[i]
                    : dtoLogsetting.LoggingTimeTable?.Guid == null
                        ? dblogsettingtimetables[i]
                        : MapObjectReferenceToOid(dtoLogsetting.LoggingTimeTable,
                            WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MaintenanceTimetable);
            }

            // The OID comes from the caller's object, or is 0 when there was none.
            dblogsettings.OID = logsettings?.OID ?? 0;

            dblogsettings.LogHaendelser = hændelsesMask;

            dblogsettings.ScreenAlarms = screenAlarmsMask;

            // Hands the merged dictionary back through the ref parameter.
            existingLogsettings = dblogsettingtimetables;
            
        }

        /// <inheritdoc cref="MapToDbLogsettingtimetables"/>
        public Dictionary<ushort, long> MapToDbLogsettingtimetables(Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection)
        {

            // This builds a new dictionary holding only the events in the request, keyed by event
            // value minus 1. A null collection returns the stored dictionary unchanged.
            if (logsettingCollection == null)
            {
                return existingLogsettings;
            }

            Dictionary<ushort, long> newlogsettingtimetables = new Dictionary<ushort, long>();

            foreach (ILogsettingDto dtoLogsetting in logsettingCollection)
            {
                // Entries without an event are skipped, and a repeated event keeps its first
                // timetable. For example, event 3 becomes key 2.
                if (dtoLogsetting.Event != null &&
                    !newlogsettingtimetables.ContainsKey((ushort)((int)dtoLogsetting.Event - 1)))
                {
                    // An event without a timetable Guid maps to timetable OID 1.
                    newlogsettingtimetables.Add((ushort)((int)dtoLogsetting.Event - 1),
                        dtoLogsetting.LoggingTimeTable?.Guid != null
                            ? MapObjectReferenceToOid(dtoLogsetting.LoggingTimeTable,
                                WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MaintenanceTimetable)
                            : 1);
                }
            }

            return newlogsettingtimetables;
        }

        /// <inheritdoc cref="MapToDbOutputSetup"/>
        public List<dbOutputOpsaetning> MapToDbOutputSetup(long punktOid, List<dbOutputOpsaetning> existingOutputList, OutputDto[] dtoOutputList)
        {
            //Initial mapping for object creation with no existing data
            if (existingOutputList.Count == 0)
            {
                // On creation the list gets 11 default outputs numbered 1 to 11, each with
                // timetable OID 4, UdgangsStyring None and an empty BeskrivelseLav.
                existingOutputList = InitializeCollection(punktOid, existingOutputList, WebAPIDefaultValueLimits.OutputSettings);

                foreach (dbOutputOpsaetning dbout in existingOutputList)
                {
                    dbout.TidsstyringsTidstabel_OID = 4;

                    dbout.UdgangsStyring = UdgangsStyringsType.None;

                    dbout.BeskrivelseLav = string.Empty;
                }
            }


            if (dtoOutputList != null)
            {
                foreach (IOutputDto dtoOutput in dtoOutputList)
                {
                    // Outputs are matched on Udgang. An unmatched number gives -1 and the entry
                    // is skipped.
                    int existingIndex = existingOutputList.FindIndex(dbin => dbin.Udgang == dtoOutput.Number.GetValueOrDefault() && dtoOutput.Number != null); //Try find

                    if (existingIndex < 0)
                    {
                        continue;
                    }

                    dbOutputOpsaetning existingEntry = existingOutputList[existingIndex];

                    // A blank name is replaced by the output number, so output 5 is named "5".
                    existingEntry.ObjectName = existingEntry.ObjectName != string.Empty ? existingEntry.ObjectName : existingEntry.Udgang.ToString();

                    existingEntry.BeskrivelseHoej = dtoOutput?.DescriptionHigh ?? existingEntry.BeskrivelseHoej;

                    existingEntry.BeskrivelseLav = dtoOutput?.DescriptionLow ?? existingEntry.BeskrivelseLav;

                    // The fallback id 4 passed to ExtractId matches the creation default set
                    // above.
                    existingEntry.TidsstyringsTidstabel_OID = ExtractId(existingEntry.TidsstyringsTidstabel_OID, MapObjectReferenceToOid(dtoOutput?.OverrideTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.TimedInputOverrideTimetable), 4);

                    // OverrideType is applied only when the request sends a value; otherwise the
                    // stored control type stays.
                    existingEntry.UdgangsStyring = dtoOutput is { OverrideType: not null } ? dtoOutput.OverrideType.Value.MapToDomain() : existingEntry.UdgangsStyring;



                    existingOutputList.AddOrUpdateExisting(existingIndex, existingEntry); //Update if exists or add
                }
            }
            return existingOutputList;
        }

        /// <inheritdoc cref="MapToDbScreenAlarms"/>
        public ScreenAlarmContainer MapToDbScreenAlarms(ScreenAlarmContainer dbscreenalarms,
            LogsettingDto[] logsettingCollection)
        {
            // Null log settings keep the stored container; otherwise the container is rebuilt from
            // scratch.
            if (logsettingCollection == null)
            {
                return dbscreenalarms;
            }

            ScreenAlarmContainer newalarms = new ScreenAlarmContainer();

            for (int i = 0; i < logsettingCollection.Length; i++)
            {
                // The request entry at position i is paired with the stored alarm at the same
                // position, only to borrow its ControlPointOid. Past the end of the stored list, a
                // new default alarm supplies it.
                dbControlPointScreenAlarm existingalarm = new dbControlPointScreenAlarm();

                //if  we have existing

                if (dbscreenalarms != null &&
                    i < dbscreenalarms.ScreenAlarms.Count)
                {
                    existingalarm = dbscreenalarms.ScreenAlarms[i];
                }



                // Only events flagged LogAsAlarmEnabled true are kept. Entries that are false or
                // have no event are left out of the new container.
                if (logsettingCollection[i]?.LogAsAlarmEnabled == true &&
                    logsettingCollection[i]?.Event != null)
                {
                    newalarms.AddScreenAlarm(new dbControlPointScreenAlarm(existingalarm.ControlPointOid,
                        logsettingCollection[i].Event.Value.MapToDomain(), (bool)logsettingCollection[i].LogAsAlarmEnabled));
                }
            }

            return newalarms;
        }



        /// <inheritdoc cref="MapToForcedSecurityLevelDtos"/>
        public ForcedSecurityLevelDto[] MapToForcedSecurityLevelDtos(List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup)
        {
            // The list must not be null. Entries map one to one, with Index becoming Number and
            // the stored int level cast to SecurityLevelType.
            List<ForcedSecurityLevelDto> forcedsecuritylevellist = new();

            forcedSecurityLevelSetup.ForEach(db =>
            {
                forcedsecuritylevellist.Add(new ForcedSecurityLevelDto
                {
                    Number = db.Index,

                    SecurityLevel = WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType)db.SecurityLevel),

                    ActiveInput = new ActiveInputDto
                    {
                        Enabled = db.InputEnabled,

                        Number = db.Input,

                        ActiveLevel = WebAPIInputActivationLevelMapper.MapToDto(db.InputActivation)
                    }
                });
            });

            return forcedsecuritylevellist.ToArray();
        }


        /// <inheritdoc cref="MapToIdentificationDto"/>
        public IdentificationDto MapToIdentificationDto(dbKPunkt controlpoint, ObjectReferenceDto locality)
        {
            // Polling is built from PollingAktiv, IDNummer and the gateway reference passed in.
            // ExpansionModuleEnabled comes from IsRAMModuleInstalled rather than from a stored
            // flag.
            return new IdentificationDto
            {
                Polling = new PollingDto
                {
                    Enabled = controlpoint.PollingAktiv,

                    IdNumber = controlpoint.IDNummer,

                    Gateway = locality
                },

                KeyConfiguration = new KeyConfigurationDto
                {
                    ExpansionModuleEnabled = controlpoint.IsRAMModuleInstalled(),

                    MaxNumberOfKeys = controlpoint.AntalNoeglerReserveret,

                    PinCodeEnabled = controlpoint.PINUnderstoettet
                }
            };
        }

        /// <inheritdoc cref="MapToInputDtos"/>
        public InputDto[] MapToInputDtos(dbKPunkt controlpoint)
        {
            // Produces one InputDto per stored input, in list order; the logging timetable OID
            // becomes a TimeTable reference.
            List<InputDto> inputDtos = new();

            controlpoint.InputSetup.ForEach(db =>
            {
                inputDtos.Add(new InputDto
                {
                    Number = db.Indgang,

                    LoggingHighEnabled = db.LoggesNaarGaarHoej,

                    LoggingLowEnabled = db.LoggesNaarGaarLav,

                    DescriptionHigh = db.GaarHoejBeskrivelse,

                    DescriptionLow = db.GaarLavBeskrivelse,

                    LoggingTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(db.LogTidstabel_OID, UniLockObjectType.TimeTable),
                        WebAPIUniLockObjectType.TimeTable)
                });
            });

            return inputDtos.ToArray();
        }

        /// <inheritdoc cref="MapToLogSettingDtos"/>
        public LogsettingDto[] MapToLogSettingDtos(dbLogOpsaetning logsettings, Dictionary<ushort, long> logsettingtimetables)
        {
            // Produces one DTO per key in the timetable dictionary. Key k reads bit k of
            // LogHaendelser for LoggingEnabled and bit k of ScreenAlarms for LogAsAlarmEnabled, so
            // with LogHaendelser 5 (binary 101) keys 0 and 2 are enabled.
            List<LogsettingDto> logsettingsDto = new();

            foreach (var logsettingtimetable in logsettingtimetables)
            {
                logsettingsDto.Add(new LogsettingDto
                {
                    Event = WebAPILogSettingEventsMapper.MapToDto(logsettingtimetable.Key),

                    LoggingEnabled =
                        BitMask.IsBitSet(logsettings.LogHaendelser, logsettingtimetable.Key),

                    LoggingTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(logsettingtimetable.Value, UniLockObjectType.TimeTable),
                        WebAPIUniLockObjectType.TimeTable),

                    LogAsAlarmEnabled = BitMask.IsBitSet(logsettings.ScreenAlarms, logsettingtimetable.Key)
                });
            }

            return logsettingsDto.ToArray();
        }

        /// <inheritdoc cref="MapToMonitoringDto"/>
        public MonitoringDto MapToMonitoringDto(dbKPunkt controlpoint)
        {
            // Monitoring and duress code are copied field for field; the monitoring timetable OID
            // becomes a TimeTable reference.
            return new MonitoringDto
            {
                OpenMonitoring = new OpenMonitoringDto
                {
                    Enabled = controlpoint.OvervaagningAktiv,

                    MoniteringTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(controlpoint.OvervaagningsTidstabel_OID, UniLockObjectType.TimeTable),
                        WebAPIUniLockObjectType.TimeTable),

                    AttentionSignalDelaySeconds = controlpoint.OvervaagningsOpmaerksomhedssignalForsinkelse,

                    AlarmSignalDelaySeconds = controlpoint.OvervaagningsAlarmsignalForsinkelse
                },

                DuressCode = new DuressCodeDto
                {
                    Enabled = controlpoint.OverfaldskodeAktiv,

                    AlarmOutput = new IOPortDto
                    {
                        Enabled = controlpoint.OverfaldsUdgangAktiv,

                        Number = controlpoint.OverfaldsUdgang,
                    }
                }
            };
        }

        /// <inheritdoc cref="MapToOutputDtos"/>
        public OutputDto[] MapToOutputDtos(dbKPunkt controlpoint)
        {
            // Produces one OutputDto per stored output, in list order, with the override timetable
            // as a TimeTable reference.
            List<OutputDto> outputDtos = new();

            controlpoint.OutputSetup.ForEach(db =>
            {
                outputDtos.Add(new OutputDto
                {
                    Number = db.Udgang,

                    DescriptionHigh = db.BeskrivelseHoej,

                    DescriptionLow = db.BeskrivelseLav,

                    OverrideType =
                        WebAPIOutputControlTypeMapper.MapToDto(db.UdgangsStyring),

                    OverrideTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(db.TidsstyringsTidstabel_OID, UniLockObjectType.TimeTable),
                        WebAPIUniLockObjectType.TimeTable)
                });
            });

            return outputDtos.ToArray();
        }

        /// <inheritdoc cref="MapToSecuritylevelDto"/>
        public SecurityLevelDto MapToSecuritylevelDto(dbKPunkt controlpoint, ForcedSecurityLevelDto[] forcedSecurityLevels)
        {
            // A null SikkerhedsNiveauTidstabel_OID is passed on as 0 through GetValueOrDefault.
            return new SecurityLevelDto
            {
                DefaultSecurityLevel = WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType)controlpoint.DefaultSikkerhedsNiveau),

                UnlockDurationSeconds = controlpoint.DoerOplaasningsTid,

                ControlPointPinCode = new ControlPointPinCodeDto
                {
                    Enabled = controlpoint.FaellesPINAktiv,

                    PinCode = controlpoint.FaellesPIN
                },

                ForcedSecurityLevelConfiguration = new ForcedSecuritylevelConfigurationDto
                {
                    Enabled = controlpoint.ForcedSecurityLevelEnabled,

                    ForcedSecurityLevels = forcedSecurityLevels
                },

                TimeControlledSecurityLevel = new TimeControlledSecurityLevelDto
                {
                    Enabled = controlpoint.TidsstyretSikkerhedsNiveauAktiv,

                    SecurityLevelTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(controlpoint.SikkerhedsNiveauTidstabel_OID.GetValueOrDefault(), UniLockObjectType.SecurityLevelTimeTable),
                        WebAPIUniLockObjectType.SecurityLevelTimeTable)
                }
            };
        }

        /// <inheritdoc cref="MapToTimeConfigurationDto"/>
        public TimeConfigurationDto MapToTimeConfigurationDto(dbAlarmSetup alarmsetup)
        {
            // PostponeMinutes uses integer division, so Koebetid 90 becomes 1 minute and the extra
            // 30 seconds are lost on a round trip.
            return new TimeConfigurationDto
            {
                WorkingHoursTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(alarmsetup.ArbejdsTidstabel_OID, UniLockObjectType.TimeTable),
                    WebAPIUniLockObjectType.TimeTable),

                DisarmAtWorkingHoursStartEnabled = alarmsetup.FrakobleVedArbejdstidStart,

                PostponeMinutes = (ushort)(alarmsetup.Koebetid / 60),

                BackstopTimeTable = new ObjectReferenceDto(MapIdToObjectIdentifier(alarmsetup.BagstopperTidstabel_OID, UniLockObjectType.TimeTable),
                    WebAPIUniLockObjectType.TimeTable)
            };
        }

        #endregion



        #region Helpers
        /// <summary>
        /// Fixed entry counts per collection kind. Any other enum value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private int GetMaxValues(WebAPIDefaultValueLimits objType)
        {
            return objType switch
            {
                WebAPIDefaultValueLimits.LogSettings => 12,
                WebAPIDefaultValueLimits.InputSetting => 8,
                WebAPIDefaultValueLimits.OutputSettings => 11,
                WebAPIDefaultValueLimits.ForcedSecurityLevelSettings => 2,
                _ => throw new ArgumentOutOfRangeException(nameof(objType), objType, null)
            };
        }

        /// <summary>
        /// The default alarm setup for creation has working-hours timetable OID 1 and backstop
        /// timetable OID 2, the same fallbacks MapToDbAlarmsetup passes to ExtractId.
        /// </summary>
        private dbAlarmSetup InitializeAlarmsetup()
        {
            return new dbAlarmSetup
            {
                ArbejdsTidstabel_OID = 1,
                BagstopperTidstabel_OID = 2
            };
        }

        /// <summary>
        /// Fills slots 0 to max-1 through AddOrUpdateExisting with factory defaults numbered i +
        /// offset, so InputSetting with offset 1 gives numbers 1 to 8. The number is cast to byte,
        /// and the passed list is changed and returned.
        /// </summary>
        private List<T> InitializeCollection<T>(long punktOid, List<T> collection, WebAPIDefaultValueLimits objType, int offset = 1) where T : dbBaseType
        {
            for (int i = 0; i < GetMaxValues(objType); i++)
            {
                collection.AddOrUpdateExisting(i, m_DataContractFactory.GetDefault<T>(punktOid, (byte)(i + offset)));
            }
            return collection;
        }

        /// <summary>
        /// Changes the passed control point in place, turning polling on and setting monitoring
        /// timetable OID 1, and returns that same object.
        /// </summary>
        private dbKPunkt Initializedbkpunkt(dbKPunkt punkt)
        {
            punkt.PollingAktiv = true;

            punkt.OvervaagningsTidstabel_OID = 1;

            return punkt;
        }

        #endregion
    }
}
