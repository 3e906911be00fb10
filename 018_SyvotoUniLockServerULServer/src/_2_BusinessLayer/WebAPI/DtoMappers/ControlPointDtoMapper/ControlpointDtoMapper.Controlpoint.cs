/*
 * Translates a control point between the Web API's ControlPointDto tree and the database records
 * it is stored in: the control point row with its input and output lists, a log settings bitmask
 * with one timetable id per event slot, the alarm (DAS) setup and the forced security level
 * entries. MapToDomain is the inbound path; it merges the DTO into records handed in by ref, field
 * by field, so any null DTO branch keeps the stored value. Before DTO entries are matched to them
 * by number, empty collections are padded to the fixed sizes from GetMaxValues. For new objects,
 * the control point and the log settings are also given default values first. MapToDto is the
 * outbound path and assembles a full DTO from the records through the MapToXxxDto helpers.
 * Timetable and gateway references are turned into ids with MapObjectReferenceToOid and back with
 * MapIdToObjectIdentifier.
 */
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.IdentificationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SurveillanceDtos;
using Syvoto.SharedLibrary.TypeExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using BitMask = Syvoto.UniLock.Common.Types.BitMask;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper
{
    /// <summary>
    /// Each public MapToDb method edits the record or list it is given and returns it, so callers
    /// see the changes through both the argument and the result.
    /// </summary>
    public class ControlpointDtoMapper : WebApiMapper, IControlpointDtoMapper
    {
        /// <summary>
        /// Supplies default records: GetDefault&lt;T&gt; fills padded collection slots and
        /// GetDefaultLogHaendelser seeds the log bitmask of a new object.
        /// </summary>
        private readonly Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories.DataContractsFactory
            m_DataContractFactory = new Syvoto.UniLock.Common.CommonClassLib.DataContracts.Factories.
                DataContractsFactory();

        /// <summary>
        /// Only hands the data utility to WebApiMapper; the mapper holds no other injected state.
        /// </summary>
        public ControlpointDtoMapper(IDataAccessUtilityClass dataUtility) :
            base(dataUtility) {}

        /// <summary>
        /// Fixed slot counts per collection kind: 12 log events, 8 inputs, 11 outputs and 2 forced
        /// security levels; any other value throws. These counts bound the padding loops and the
        /// size guards in MapToDbControlpoint.
        /// </summary>
        private int GetMaxValues(WebAPIDefaultValueLimits objType)
        {
            switch (objType) 
            {
                case WebAPIDefaultValueLimits.LogSettings:
                    return 12;
                case WebAPIDefaultValueLimits.InputSetting:
                    return 8;
                case WebAPIDefaultValueLimits.OutputSettings:
                    return 11;
                case WebAPIDefaultValueLimits.ForcedSecurityLevelSettings:
                    return 2;
                default: 
                    throw new ArgumentOutOfRangeException(nameof(objType), objType, null);
            }
        
        }
        /// <summary>
        /// Used only when a DTO is supplied but no alarm setup exists; just the working-hours and
        /// backstop timetable ids are set, to 1 and 2, and every other field keeps its type
        /// default.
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
        /// Fills positions 0..max-1 through AddOrUpdateExisting with factory defaults and returns
        /// the same list instance. The number passed to the factory is i + offset. For example,
        /// InputSetting with the default offset 1 yields numbers 1..8, and
        /// ForcedSecurityLevelSettings with offset 0 yields 0..1.
        /// </summary>
        private List<T> InitializeCollection<T>(long punktOid, List<T> collection, WebAPIDefaultValueLimits objType, int offset = 1) where T : dbBaseType
        {
            // The byte counter is wide enough because the largest limit is 12.
            for (byte i = 0; i < GetMaxValues(objType); i++)
            {
                collection.AddOrUpdateExisting(i,
                    m_DataContractFactory.GetDefault<T>(punktOid, (byte) (i + offset)));
            }

            return collection;
        }

        /// <summary>
        /// Mutates and returns the same instance: polling on, monitoring timetable id 1, security
        /// level timetable id 0.
        /// </summary>
        private dbKPunkt Initializedbkpunkt(dbKPunkt punkt)
        {
            punkt.PollingAktiv = true;
            punkt.OvervaagningsTidstabel_OID = 1;
            punkt.SikkerhedsNiveauTidstabel_OID = 0;
            return punkt;
        }

        /// <summary>
        /// The control point is mapped before the forced security levels because the forced-level
        /// defaults are built with controlpoint.OID. Log settings are written back through their
        /// ref parameters rather than through a return value.
        /// </summary>
        public void MapToDomain(ControlPointDto dto, ref dbKPunkt controlpoint, ref dbLogOpsaetning logsettings,
            ref Dictionary<ushort, long> logsettingtimetables, ref dbAlarmSetup alarmsetup,
            ref List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup, bool newObject = false)
        {
            // The ?? keeps the caller's record if the mapper yields null. Otherwise the result is
            // the same object, edited in place.
            controlpoint = MapToDbControlpoint(dto, controlpoint, newObject) ?? controlpoint;
            alarmsetup = MapToDbAlarmsetup(alarmsetup, dto?.Device?.DASConfiguration, newObject) ?? alarmsetup;

            MapToDbLogsettings(ref logsettings, ref logsettingtimetables, dto?.Device?.LogSettings, newObject);


            // Empty forced-level lists are padded to two entries even when the DTO carries no
            // forced levels.
            forcedSecurityLevelSetup = MapToDbForcedSecurityLevelSetup(controlpoint.OID, forcedSecurityLevelSetup,
                dto?.Device?.Securitylevel?.ForcedSecurityLevelConfiguration?.ForcedSecurityLevels) ?? forcedSecurityLevelSetup;

            // For a new object, the polling flag is re-applied after MapToDbControlpoint, which
            // forces polling on while OID is 0. As a result, an explicit Enabled from the DTO
            // wins. For example, new record, OID 0, Enabled false: the mapper first sets true,
            // then this line sets false. When Enabled is absent, the forced true stays.
            if (newObject)
            {
                controlpoint.PollingAktiv = dto?.Device?.Identification?.Polling?.Enabled ?? controlpoint.PollingAktiv;
            }

        }

        /// <summary>
        /// The device type is always reported as UniLockCP16V1, whatever the record holds, and each
        /// section is built by its own MapToXxxDto helper.
        /// </summary>
        public ControlPointDto MapToDto(dbKPunkt controlpoint, dbLogOpsaetning logsettings,
            Dictionary<ushort, long> logsettingtimetables, dbAlarmSetup alarmsetup,
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup)
        {
            // Nothing assigns area, so DASMappedToArea in the returned DTO is null.
            ObjectReferenceDto area = null;

            // The gateway reference is built from LocalityOID once and placed in
            // Identification.Polling.Gateway.
            var gateway = new ObjectReferenceDto(MapIdToObjectIdentifier(controlpoint.LocalityOID),
                WebAPIUniLockObjectType.Gateway);
            return new ControlPointDto
            {
                Guid = controlpoint.Guid,
                Name = controlpoint.Navn,
                Changed = controlpoint.Aendret,
                Created = controlpoint.Oprettet,
                Device = new DeviceDto
                {
                    DeviceType =
                        WebAPIDeviceTypeMapper.MapToDto(ULDeviceType.UniLockCP16V1),
                    Identification = MapToIdentificationDto(controlpoint, gateway),
                    Monitoring = MapToMonitoringDto(controlpoint),
                    Securitylevel =
                        MapToSecuritylevelDto(controlpoint, MapToForcedSecurityLevelDtos(forcedSecurityLevelSetup)),
                    DASConfiguration = MapToDASConfigDto(alarmsetup, area) as DASConfigurationDto,
                    LogSettings = MapToLogSettingDtos(logsettings, logsettingtimetables),
                    Inputs = MapToInputDtos(controlpoint),
                    Outputs = MapToOutputDtos(controlpoint)
                },
                Note = controlpoint.Note
            };

        }

        /// <summary>
        /// A straight copy of the alarm setup. The exit reader and yellow LED bytes are cast to
        /// their enums before mapping, the reverse of the byte casts in MapToDbAlarmsetup.
        /// PostponeMinutes comes from MapToTimeConfigurationDto, and area is passed through
        /// untouched.
        /// </summary>
        public IDASConfigurationDto MapToDASConfigDto(dbAlarmSetup alarmsetup, ObjectReferenceDto area)

        {
            // The object is returned through the interface type; MapToDto casts it back with as.
            return new DASConfigurationDto
            {
                DASType = WebAPIDASTypeMapper.MapToDto(alarmsetup.DASType),
                DASGroup = new ObjectReferenceDto(MapIdToObjectIdentifier(alarmsetup.DASGruppe_OID),
                    WebAPIUniLockObjectType.DASGroup),
                TimeConfiguration = MapToTimeConfigurationDto(alarmsetup),
                AlarmConfiguration = new AlarmConfigurationDto
                {
                    AlarmFeedbackEnabled = alarmsetup.TilbagemeldingAktiv,
                    Input = new IOPortDto
                    {
                        Enabled = alarmsetup.TilbagemeldingIndgangAktiv,
                        Number = alarmsetup.TilbagemeldingIndgang
                    },
                    Output = new IOPortDto
                    {
                        Enabled = alarmsetup.AlarmUdgangAktiv,
                        Number = alarmsetup.AlarmUdgang
                    },
                    DelayedUnlock = new DelayedUnlockDto
                    {
                        Enabled = alarmsetup.ForsinketOplaasningAktiv,
                        DelaySeconds = alarmsetup.ForsinketOplaasningstid
                    },
                },
                Arming = new ArmingDto
                {
                    ArmingTimeOverrideEnabled = alarmsetup.TidsforskudtTilkoblingTilladt,
                    AsteriskNumberManualArming = alarmsetup.StjernetalManuelTilkobling,
                    TotalArming = new TotalArmingDto
                    {
                        Enabled = alarmsetup.StjernetalTotalTilkoblingAktiv,
                        AsteriskNumber = alarmsetup.StjernetalTotalTilkobling
                    },
                    ArmingDelaySeconds = alarmsetup.ForsinketTilkobling
                },
                Disarming = new DisarmingDto
                {
                    DisarmRequiresKeyAndPinEnabled = alarmsetup.DisarmByKeyAndPin,
                    DisarmRequiresMasterKeyEnabled = alarmsetup.DisarmByMasterKeysOnly
                },
                PreAlarm = new PreAlarmDto
                {
                    PreAlarmAtManualArmingEnabled = alarmsetup.PrealarmManuelTilkobling,
                    Output = new IOPortDto
                    {
                        Enabled = alarmsetup.PreAlarmUdgangAktiv,
                        Number = alarmsetup.PreAlarmUdgang
                    },
                    DurationTotalMinutes = alarmsetup.PreAlarmTid,
                    DurationOnDeciSeconds = alarmsetup.PrealarmOntid,
                    DurationOffDeciSeconds = alarmsetup.PrealarmOfftid,
                },
                ExitReaderFunction =
                    WebAPIOutReaderFunctionalityMapper.MapToDto((OutReaderFunction)alarmsetup.UdlaeserFunktion),
                ReaderDASIndicator =
                    WebAPIYellowLEDFunctionMapper.MapToDto((YellowLEDFunction)alarmsetup.GulLysdiodeStatus),
                DASMappedToArea = area
            };
        }

        /// <summary>
        /// Every field takes the DTO value when its path is non-null and otherwise keeps the stored
        /// one, so a partial DTO updates only what it names.
        /// </summary>
        public dbAlarmSetup MapToDbAlarmsetup(dbAlarmSetup alarmSetup, DASConfigurationDto dasconfigDto,
            bool newobject = false)
        {
            // With no DAS section and no new object, the record is returned as given, even when it
            // is null. For a new object without a DTO, mapping still runs, so the timetable ids
            // pass through ExtractId with newobject set.
            if ((dasconfigDto == null) && (newobject == false))
            {
                return alarmSetup;
            }

            // A null record is replaced by InitializeAlarmsetup here even when newobject is false,
            // as long as a DTO was supplied.
            var dbalarmsetup = alarmSetup ?? InitializeAlarmsetup();


            // When the DTO has no DAS type, the stored type is sent through MapToDto and back
            // through MapToDomain instead of skipping the assignment.
            dbalarmsetup.DASType =
                WebAPIDASTypeMapper.MapToDomain(dasconfigDto?.DASType ?? WebAPIDASTypeMapper.MapToDto(dbalarmsetup.DASType));

            // The DAS group id changes only when the reference carries a Guid; a reference without
            // a Guid keeps the stored id.
            dbalarmsetup.DASGruppe_OID = (dasconfigDto?.DASGroup?.Guid != null)
                ? MapObjectReferenceToOid(dasconfigDto.DASGroup, WebAPIUniLockObjectType.DASGroup)
                : dbalarmsetup.DASGruppe_OID;
            dbalarmsetup.FrakobleVedArbejdstidStart = dasconfigDto?.TimeConfiguration?.DisarmAtWorkingHoursStartEnabled ?? dbalarmsetup.FrakobleVedArbejdstidStart;
            // Koebetid is stored in seconds while the DTO uses minutes, so the value is multiplied
            // by 60 and narrowed to ushort. For example, 15 minutes becomes 900. Values up to 1092
            // minutes fit, because 1092 × 60 = 65520. MapToTimeConfigurationDto divides by 60 on
            // the way out.
            dbalarmsetup.Koebetid = (ushort)((dasconfigDto?.TimeConfiguration?.getPostPoneMinutes()*60) ?? dbalarmsetup.Koebetid);
            // The backstop timetable id comes from ExtractId, which receives the stored id, the id
            // mapped from the DTO reference (with Dim2 as the mapping fallback), Dim2 as a long,
            // and the newobject flag.
            dbalarmsetup.BagstopperTidstabel_OID = ExtractId(dbalarmsetup.BagstopperTidstabel_OID,
                MapObjectReferenceToOid(dasconfigDto?.TimeConfiguration?.BackstopTimeTable,WebAPIUniLockObjectType.TimeTable, SpecialTimetables.Dim2 ), (long)SpecialTimetables.Dim2, newobject);
            // Same scheme as the backstop timetable, with MO in place of Dim2.
            dbalarmsetup.ArbejdsTidstabel_OID = ExtractId(dbalarmsetup.ArbejdsTidstabel_OID,
                MapObjectReferenceToOid(dasconfigDto?.TimeConfiguration?.WorkingHoursTimeTable,WebAPIUniLockObjectType.TimeTable , SpecialTimetables.MO), (long)SpecialTimetables.MO, newobject);

            dbalarmsetup.TilbagemeldingAktiv =
                dasconfigDto?.AlarmConfiguration?.AlarmFeedbackEnabled ?? dbalarmsetup.TilbagemeldingAktiv;
            dbalarmsetup.TilbagemeldingIndgangAktiv = dasconfigDto?.AlarmConfiguration?.Input?.Enabled ?? dbalarmsetup.TilbagemeldingIndgangAktiv;
            // Port numbers are narrowed to byte for storage; the same applies to the alarm output
            // below.
            dbalarmsetup.TilbagemeldingIndgang = (byte)(dasconfigDto?.AlarmConfiguration?.Input?.Number ?? dbalarmsetup.TilbagemeldingIndgang);
            dbalarmsetup.AlarmUdgangAktiv = dasconfigDto?.AlarmConfiguration?.Output?.Enabled ?? dbalarmsetup.AlarmUdgangAktiv;
            dbalarmsetup.AlarmUdgang = (byte)(dasconfigDto?.AlarmConfiguration?.Output?.Number ?? dbalarmsetup.AlarmUdgang);
            dbalarmsetup.ForsinketOplaasningAktiv = dasconfigDto?.AlarmConfiguration?.DelayedUnlock?.Enabled ?? dbalarmsetup.ForsinketOplaasningAktiv;
            dbalarmsetup.ForsinketOplaasningstid = dasconfigDto?.AlarmConfiguration?.DelayedUnlock?.DelaySeconds ?? dbalarmsetup.ForsinketOplaasningstid;

            dbalarmsetup.TidsforskudtTilkoblingTilladt =
                dasconfigDto?.Arming?.ArmingTimeOverrideEnabled ??
                dbalarmsetup.TidsforskudtTilkoblingTilladt;
            // The manual-arming asterisk number is stored as a byte and the arming delay as a
            // ushort.
            dbalarmsetup.StjernetalManuelTilkobling =
                (byte) (dasconfigDto?.Arming?.AsteriskNumberManualArming ??
                                        dbalarmsetup.StjernetalManuelTilkobling);
            dbalarmsetup.StjernetalTotalTilkoblingAktiv = dasconfigDto?.Arming?.TotalArming?.Enabled ??
                                                          dbalarmsetup.StjernetalTotalTilkoblingAktiv;
            dbalarmsetup.StjernetalTotalTilkobling = dasconfigDto?.Arming?.TotalArming?.AsteriskNumber ?? dbalarmsetup.StjernetalTotalTilkobling;
            dbalarmsetup.ForsinketTilkobling = (ushort) (dasconfigDto?.Arming?.ArmingDelaySeconds ??
                                                         dbalarmsetup.ForsinketTilkobling);

            dbalarmsetup.DisarmByKeyAndPin =
                dasconfigDto?.Disarming?.DisarmRequiresKeyAndPinEnabled ??
                dbalarmsetup.DisarmByKeyAndPin;
            dbalarmsetup.DisarmByMasterKeysOnly =
                dasconfigDto?.Disarming?.DisarmRequiresMasterKeyEnabled ??
                dbalarmsetup.DisarmByMasterKeysOnly;

            dbalarmsetup.PrealarmManuelTilkobling =
                dasconfigDto?.PreAlarm?.PreAlarmAtManualArmingEnabled ??
                dbalarmsetup.PrealarmManuelTilkobling;
            dbalarmsetup.PreAlarmUdgangAktiv =
                dasconfigDto?.PreAlarm?.Output?.Enabled ?? dbalarmsetup.PreAlarmUdgangAktiv;
            dbalarmsetup.PreAlarmUdgang =
                (byte) (dasconfigDto?.PreAlarm?.Output?.Number ?? dbalarmsetup.PreAlarmUdgang);
            // The pre-alarm durations are stored as given, with no unit conversion. This unlike
            // the postpone time, which is converted from minutes to seconds. Their units follow
            // the DTO names: minutes for the total, deciseconds for on and off.
            dbalarmsetup.PreAlarmTid =
                (ushort) (dasconfigDto?.PreAlarm?.DurationTotalMinutes ?? dbalarmsetup.PreAlarmTid);
            dbalarmsetup.PrealarmOntid =
                (ushort) (dasconfigDto?.PreAlarm?.DurationOnDeciSeconds ?? dbalarmsetup.PrealarmOntid);
            dbalarmsetup.PrealarmOfftid =
                (ushort) (dasconfigDto?.PreAlarm?.DurationOffDeciSeconds ?? dbalarmsetup.PrealarmOfftid);

       
            // The LED and exit reader settings are mapped only when the DTO supplies a value, and
            // are stored as bytes.
            dbalarmsetup.GulLysdiodeStatus = (dasconfigDto?.ReaderDASIndicator == null) ? dbalarmsetup.GulLysdiodeStatus : (byte)WebAPIYellowLEDFunctionMapper.MapToDomain(dasconfigDto.ReaderDASIndicator.Value);
            dbalarmsetup.UdlaeserFunktion = (dasconfigDto?.ExitReaderFunction == null) ? dbalarmsetup.UdlaeserFunktion : (byte)WebAPIOutReaderFunctionalityMapper.MapToDomain(dasconfigDto.ExitReaderFunction.Value);
            return dbalarmsetup;
        }

        /// <summary>
        /// Reads dto.Device without a null check, so dto must not be null. The returned object is
        /// the controlpoint argument itself, edited field by field; each DTO branch that is null
        /// leaves the stored value.
        /// </summary>
        public dbKPunkt MapToDbControlpoint(ControlPointDto dto, dbKPunkt controlpoint, bool newObject)
        {
            // Sections are pulled out once; any of them may be null, and the assignments below
            // then fall back to the stored values.
            var polling = dto.Device?.Identification?.Polling;
            var keyConfig = dto.Device?.Identification?.KeyConfiguration;
            var openmonitoring = dto.Device?.Monitoring?.OpenMonitoring;
            var duressCode = dto.Device?.Monitoring?.DuressCode;
            var securityLevelConfig = dto.Device?.Securitylevel;
            var inputs = dto.Device?.Inputs;
            var outputs = dto.Device?.Outputs;

            // An alias, not a copy: every edit lands in the caller's record. The later reads of
            // controlpoint?.InputSetup and OutputSetup see the same lists.
            var dbcontrolpoint = controlpoint;


            if (newObject)
            {
                dbcontrolpoint = Initializedbkpunkt(dbcontrolpoint);
                // For new records, the Guid is set through SetValue from the DTO Guid and a
                // freshly generated Guid.
                dbcontrolpoint.Guid = SetValue(dto.Guid, System.Guid.NewGuid());


            }

            // A null or empty name keeps the stored name, so the name cannot be cleared through
            // this mapper.
            dbcontrolpoint.Navn = (!string.IsNullOrEmpty(dto.Name) ? dto.Name : dbcontrolpoint.Navn);
            // While OID is 0, polling is forced on whatever the DTO says. Otherwise the DTO flag
            // is used if present. For example, OID 5 with Enabled null keeps the stored flag.
            dbcontrolpoint.PollingAktiv =((dbcontrolpoint.OID != 0)? polling?.Enabled : true) ?? dbcontrolpoint.PollingAktiv;
            // The gateway, stored as LocalityOID, changes only when the reference carries a Guid.
            dbcontrolpoint.LocalityOID = (polling?.Gateway?.Guid != null)
                ? MapObjectReferenceToOid(polling.Gateway, WebAPIUniLockObjectType.Gateway)
                : dbcontrolpoint.LocalityOID;
            // MapToIdentificationDto writes this id back out with ToString("X"), as uppercase
            // hexadecimal.
            dbcontrolpoint.IDNummer = polling?.getIdNumberAsHex() ?? dbcontrolpoint.IDNummer;
            dbcontrolpoint.PINUnderstoettet = keyConfig?.PinCodeEnabled ?? dbcontrolpoint.PINUnderstoettet;

            // The conditional binds looser than ??, so this reads: expansion module on gives
            // MaxNumberOfKeysWithRamModule; otherwise the DTO MaxNumberOfKeys is used; otherwise
            // the stored count. For example, module off and 500 keys gives 500.
            dbcontrolpoint.AntalNoeglerReserveret =
                ((keyConfig?.ExpansionModuleEnabled ?? false) == true) ? Models.WebAPIConstants.MaxNumberOfKeysWithRamModule : keyConfig?.MaxNumberOfKeys ?? dbcontrolpoint.AntalNoeglerReserveret;
            // Uses the same rule, but its last fallback is AntalNoeglerReserveret as just set
            // above. In every case, the table size therefore ends equal to the reserved key count.
            dbcontrolpoint.NoegleTabelStoerrelse =
                ((keyConfig?.ExpansionModuleEnabled ?? false) == true) ? Models.WebAPIConstants.MaxNumberOfKeysWithRamModule : keyConfig?.MaxNumberOfKeys ?? dbcontrolpoint.AntalNoeglerReserveret;
            dbcontrolpoint.OvervaagningsOpmaerksomhedssignalForsinkelse =
                openmonitoring?.AttentionSignalDelaySeconds ?? dbcontrolpoint.OvervaagningsOpmaerksomhedssignalForsinkelse;
            dbcontrolpoint.OvervaagningsAlarmsignalForsinkelse =
                openmonitoring?.AlarmSignalDelaySeconds ?? dbcontrolpoint.OvervaagningsAlarmsignalForsinkelse;
            dbcontrolpoint.OvervaagningAktiv = openmonitoring?.Enabled ?? dbcontrolpoint.OvervaagningAktiv;


            // The monitoring timetable changes only when a Guid is given, and MO is passed as the
            // mapping fallback.
            dbcontrolpoint.OvervaagningsTidstabel_OID =
                (openmonitoring?.MoniteringTimeTable?.Guid != null)
                    ? MapObjectReferenceToOid(openmonitoring
                        ?.MoniteringTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MO)
                    : dbcontrolpoint.OvervaagningsTidstabel_OID;

            dbcontrolpoint.OverfaldskodeAktiv = duressCode?.Enabled ?? dbcontrolpoint.OverfaldskodeAktiv;
            dbcontrolpoint.OverfaldsUdgangAktiv = duressCode?.AlarmOutput?.Enabled ?? dbcontrolpoint.OverfaldsUdgangAktiv;
            // The duress output number is narrowed to byte, like the other port numbers.
            dbcontrolpoint.OverfaldsUdgang = (byte)(duressCode?.AlarmOutput?.Number ?? dbcontrolpoint.OverfaldsUdgang);
            dbcontrolpoint.ForcedSecurityLevelEnabled =
                securityLevelConfig?.ForcedSecurityLevelConfiguration?.Enabled ??
                dbcontrolpoint.ForcedSecurityLevelEnabled;
            // The default security level changes only when both the section and
            // DefaultSecurityLevel are present. It is stored as the int of the domain enum, and
            // MapToSecuritylevelDto casts it back.
            if (securityLevelConfig != null)
            {
                if (securityLevelConfig.DefaultSecurityLevel != null)
                {
                    dbcontrolpoint.DefaultSikkerhedsNiveau = (int)WebAPISecurityLevelTypeMapper.MapToDomain(
                        securityLevelConfig.DefaultSecurityLevel);
                }
            }

            dbcontrolpoint.DoerOplaasningsTid = securityLevelConfig?.UnlockDurationSeconds ?? dbcontrolpoint.DoerOplaasningsTid;
            dbcontrolpoint.FaellesPINAktiv = securityLevelConfig?.ControlPointPinCode?.Enabled
                    ?? dbcontrolpoint.FaellesPINAktiv;
            dbcontrolpoint.FaellesPIN = securityLevelConfig?.ControlPointPinCode?.PinCode
                    ?? dbcontrolpoint.FaellesPIN;

            // Inputs are remapped only while the list holds at most 8 entries; a longer list is
            // kept as it is and the DTO inputs are ignored. An empty list is padded to 8 by
            // MapToDbInputSetup.
            dbcontrolpoint.InputSetup = (dbcontrolpoint.InputSetup.Count <= GetMaxValues(WebAPIDefaultValueLimits.InputSetting) ? MapToDbInputSetup(dbcontrolpoint.OID, controlpoint?.InputSetup, inputs)
                : dbcontrolpoint.InputSetup);
            // Outputs follow the same rule with the limit of 11.
            dbcontrolpoint.OutputSetup = (dbcontrolpoint.OutputSetup.Count <= GetMaxValues(WebAPIDefaultValueLimits.OutputSettings) ? MapToDbOutputSetup(dbcontrolpoint.OID, controlpoint?.OutputSetup, outputs)
                : dbcontrolpoint.OutputSetup);
            dbcontrolpoint.TidsstyretSikkerhedsNiveauAktiv =
                dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.Enabled ?? dbcontrolpoint.TidsstyretSikkerhedsNiveauAktiv;
            // The security level timetable changes only when a Guid is given. Unlike the other
            // timetable lookups, no special fallback timetable is passed here.
            dbcontrolpoint.SikkerhedsNiveauTidstabel_OID = (dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.SecurityLevelTimeTable?.Guid != null ? MapObjectReferenceToOid(
                dto.Device?.Securitylevel?.TimeControlledSecurityLevel?.SecurityLevelTimeTable,
                WebAPIUniLockObjectType.SecurityLevelTimeTable) :
                dbcontrolpoint.SikkerhedsNiveauTidstabel_OID);

            // Only null keeps the stored note, so, unlike the name, an empty string clears it.
            dbcontrolpoint.Note = (dto.Note ?? dbcontrolpoint.Note);

            // The screen alarms are rebuilt from the DTO log settings. When LogSettings is null,
            // the stored container comes back unchanged.
            dbcontrolpoint.ScreenAlarms = MapToDbScreenAlarms(controlpoint?.ScreenAlarms,
                                               dto.Device?.LogSettings) ?? dbcontrolpoint.ScreenAlarms;
            return dbcontrolpoint;
        }

        /// <summary>
        /// An empty list is padded to two entries with Index 0 and 1, because offset 0 is used.
        /// Each DTO entry is matched to the entry whose Index equals its Number. The DTO numbers
        /// must therefore exist in the list: a miss makes FindIndex return -1, and the list indexer
        /// then throws ArgumentOutOfRangeException.
        /// </summary>
        public List<dbForcedSecurityLevelSetup> MapToDbForcedSecurityLevelSetup(long punktOid,
            List<dbForcedSecurityLevelSetup> existingforcedSecurityLevelSetup,
            ForcedSecurityLevelDto[] dtoforcedSecurityLevel)
        {
            if (existingforcedSecurityLevelSetup.Count == 0)
            {
                existingforcedSecurityLevelSetup =
                    InitializeCollection(punktOid, existingforcedSecurityLevelSetup,
                        WebAPIDefaultValueLimits.ForcedSecurityLevelSettings, 0);
            }
            if (dtoforcedSecurityLevel != null)
            {
                foreach (IForcedSecurityLevelDto dtoLevel in dtoforcedSecurityLevel)
                {
                    int index =
                        existingforcedSecurityLevelSetup.FindIndex(
                            dbin => dbin.Index == dtoLevel.Number);
                    dbForcedSecurityLevelSetup forcedSecLevel = existingforcedSecurityLevelSetup[index];

                    forcedSecLevel.InputEnabled =
                        dtoLevel.ActiveInput?.Enabled ?? forcedSecLevel.InputEnabled;

                    // The input number is narrowed to byte; the activation level is mapped only
                    // when the DTO gives one.
                    forcedSecLevel.Input =
                        (byte)(dtoLevel.ActiveInput?.Number ?? forcedSecLevel.Input);
                    forcedSecLevel.InputActivation =
                        dtoLevel.ActiveInput?.ActiveLevel == null
                            ? forcedSecLevel.InputActivation
                            : WebAPIInputActivationLevelMapper.MapToDomain(dtoLevel.ActiveInput.ActiveLevel.Value);
                    // The security level has no fallback to the stored value; the DTO value always
                    // goes through the mapper.
                    forcedSecLevel.SecurityLevel =
                        (int)WebAPISecurityLevelTypeMapper.MapToDomain(dtoLevel.SecurityLevel);
                    forcedSecLevel.SetupId =
                        (int)(dtoLevel.Number ?? forcedSecLevel.SetupId);
                    // The edited entry is written back at the position where it was found.
                    existingforcedSecurityLevelSetup.AddOrUpdateExisting(index, forcedSecLevel);
                }
            }

            return existingforcedSecurityLevelSetup;
        }

        /// <summary>
        /// An empty list is padded to 8 inputs numbered 1..8, each logged against the MO timetable.
        /// DTO inputs are then matched to the entry whose Indgang equals their Number, and a number
        /// with no match makes the indexer throw.
        /// </summary>
        public List<dbInputOpsaetning> MapToDbInputSetup(long punktOid, List<dbInputOpsaetning> existingInputList,
            InputDto[] dtoInputList)
        {
            if (existingInputList.Count == 0)
            {
                existingInputList =
                    InitializeCollection(punktOid, existingInputList, WebAPIDefaultValueLimits.InputSetting);
                foreach (dbInputOpsaetning input in existingInputList)
                {
                    input.LogTidstabel_OID = (long)SpecialTimetables.MO;
                }

            }
            if (dtoInputList != null)
            {
                foreach (IInputDto dtoInput in dtoInputList)
                {
                    int index = existingInputList.FindIndex(dbin => dbin.Indgang == dtoInput.Number);
                    dbInputOpsaetning dbinput = existingInputList[index];

                    // An empty name is filled with the input number as text, not from the DTO. For
                    // example, input 3 gets "3".
                    dbinput.Navn = (dbinput.Navn != string.Empty) ? dbinput.Navn : dbinput.Indgang.ToString();
                    dbinput.LoggesNaarGaarHoej = dtoInput?.LoggingHighEnabled ?? dbinput.LoggesNaarGaarHoej;
                    dbinput.LoggesNaarGaarLav = dtoInput?.LoggingLowEnabled ?? dbinput.LoggesNaarGaarLav;
                    dbinput.GaarHoejBeskrivelse = dtoInput?.DescriptionHigh ?? dbinput.GaarHoejBeskrivelse;
                    dbinput.GaarLavBeskrivelse = dtoInput?.DescriptionLow ?? dbinput.GaarLavBeskrivelse;
                    // The log timetable goes through ExtractId with the stored id, the id mapped
                    // with MO as fallback, and MO.
                    dbinput.LogTidstabel_OID = ExtractId(dbinput.LogTidstabel_OID,MapObjectReferenceToOid(
                        dtoInput?.LoggingTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MO), (long)SpecialTimetables.MO);
                    existingInputList.AddOrUpdateExisting(index, dbinput);
                }
            }

            return existingInputList;
        }

        /// <summary>
        /// Log events are a bitmask with one bit per slot 0..11, plus a dictionary from slot to
        /// timetable id. DTO Event numbers are one higher than the slot they address. Both results
        /// go back to the caller through the ref parameters.
        /// </summary>
        public void MapToDbLogsettings(ref dbLogOpsaetning logsettings,
            ref Dictionary<ushort, long> existingLogsettings,
            LogsettingDto[] logsettingCollection, bool newobject)
        {
            var maxEvents = GetMaxValues(WebAPIDefaultValueLimits.LogSettings);
            var dblogsettings = logsettings ?? new dbLogOpsaetning();
            // For an existing object, the caller's dictionary is edited in place. It must already
            // hold every slot that the DTO names without a timetable Guid, because the kept value
            // is read through the indexer.
            var dblogtimetables = (newobject) ? new Dictionary<ushort, long>(maxEvents) :
                existingLogsettings;

            var extLog = logsettingCollection?.ToList();
            if (newobject)
            {
                // For a new object, every slot starts on the MO timetable. Bits 0..11 end set
                // whatever the factory default holds; a default of 0 becomes 0xFFF.
                dblogsettings.LogHaendelser = m_DataContractFactory.GetDefaultLogHaendelser();
                var defaultLoghaendelser = dblogsettings.LogHaendelser;

                for (int i = 0; i < maxEvents; i++)
                {
                    dblogtimetables.Add((ushort) i, (long)SpecialTimetables.MO);
                    if (BitMask.IsBitSet(defaultLoghaendelser, i) == false)
                    {
                        BitMask.SetBit(ref defaultLoghaendelser, i);
                    }
                }

                dblogsettings.LogHaendelser = defaultLoghaendelser;
            }

            // The two bitmasks are worked on as local copies and stored back on the record after
            // the loop. ScreenAlarms is carried over untouched by this method.
            var dbLoghaendelser = dblogsettings.LogHaendelser;
            var dbSkaermAlarmer = dblogsettings.ScreenAlarms;

            ushort index = 0;
            while (index < maxEvents)
            {
                // Slot 0 matches Event 1 and slot 11 matches Event 12. Entries with a null Event,
                // or an Event outside 1..12, are never matched. With duplicates, Find returns the
                // first match.
                var isExtLog = extLog?.Find(o =>
                                   o.Event.HasValue &&
                                   index == (int?) (o.Event - 1))
                               !=
                               null;

                if (isExtLog)
                {
                    if (extLog != null)
                    {
                        var currentLog = extLog.Find(o =>
                            o.Event.HasValue &&
                            index == (int?) (o.Event - 1));

                        if (currentLog != null)
                        {
                            // True sets the bit and false clears it. When LoggingEnabled is null,
                            // the branch below sets or clears the bit to the state it already has,
                            // so it stays as it was.
                            if (currentLog.LoggingEnabled != null)
                            {
                                if((bool)currentLog.LoggingEnabled)
                                    BitMask.SetBit(ref dbLoghaendelser, index);

                                else BitMask.ClearBit(ref dbLoghaendelser, index);

                            }
                            else
                            {
                                if (BitMask.IsBitSet(dbLoghaendelser, index))
                                {
                                    BitMask.SetBit(ref dbLoghaendelser, index);
                                }
                                else
                                {
                                    BitMask.ClearBit(ref dbLoghaendelser, index);
                                }
                            }

                            // The timetable is replaced only when a Guid is given.
                            // A missing LoggingTimeTable also keeps the stored timetable.
                            dblogtimetables[index] = (currentLog.LoggingTimeTable?.Guid == null)
                            ? dblogtimetables[index]
                            : MapObjectReferenceToOid(currentLog.LoggingTimeTable, WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MO);
                        }
                    }
                }

                index++;
            }


            // The record keeps the OID of the incoming settings; a record created here gets 0.
            dblogsettings.OID = logsettings?.OID ?? 0;
            dblogsettings.LogHaendelser = dbLoghaendelser;
            dblogsettings.ScreenAlarms = dbSkaermAlarmer;

            logsettings = dblogsettings;


            existingLogsettings = dblogtimetables;
        }

        /// <summary>
        /// Builds a new dictionary only from DTO entries that have an Event, keyed by Event minus
        /// 1. The first entry for a slot wins, and slots absent from the DTO are absent from the
        /// result. A null collection returns the existing dictionary as is.
        /// </summary>
        public Dictionary<ushort, long> MapToDbLogsettingtimetables(Dictionary<ushort, long> existingLogsettings,
            LogsettingDto[] logsettingCollection)
        {
            if (logsettingCollection == null)
            {
                return existingLogsettings;
            }

            var dblogtimetables = new Dictionary<ushort, long>(logsettingCollection.Length);


            foreach (ILogsettingDto currentLog in logsettingCollection)
            {
                if (currentLog.Event.HasValue)
                {
                    if (!dblogtimetables.ContainsKey((ushort) (currentLog.Event.Value - 1)))
                    {
                        // LoggingTimeTable is dereferenced without a null check, so every entry
                        // with an Event must carry one. A reference without a Guid maps to MO.
                        dblogtimetables.Add((ushort) (currentLog.Event.Value - 1),
                            currentLog.LoggingTimeTable.Guid != null ? MapObjectReferenceToOid(currentLog.LoggingTimeTable,
                                WebAPIUniLockObjectType.TimeTable, SpecialTimetables.MO) : (long)SpecialTimetables.MO);
                    }
                }
            }

            return dblogtimetables;
        }

        /// <summary>
        /// An empty list is padded to 11 outputs numbered 1..11. Each gets the SpecialCase
        /// timetable, the default control type and an empty low description. DTO outputs are
        /// matched on Udgang == Number, and a number with no match makes the indexer throw.
        /// </summary>
        public List<dbOutputOpsaetning> MapToDbOutputSetup(long punktOid,
            List<dbOutputOpsaetning> existingOutputList, OutputDto[] dtoOutputList)
        {
            if (existingOutputList.Count == 0)
            {
                existingOutputList =
                    InitializeCollection(punktOid, existingOutputList, WebAPIDefaultValueLimits.OutputSettings);
                foreach (dbOutputOpsaetning output in existingOutputList)
                {
                    output.TidsstyringsTidstabel_OID = (long)SpecialTimetables.SpecialCase;
                    output.UdgangsStyring = default(UdgangsStyringsType);
                    output.BeskrivelseLav = string.Empty;
                }
            }
            if (dtoOutputList != null)
            {
                foreach (IOutputDto dtoOutput in dtoOutputList)
                {
                    int index = existingOutputList.FindIndex(dbin => dbin.Udgang == dtoOutput.Number);
                    dbOutputOpsaetning dboutput = existingOutputList[index];

                    // An empty name is filled with the output number as text, as for inputs.
                    dboutput.Navn = (dboutput.Navn != string.Empty) ? dboutput.Navn : dboutput.Udgang.ToString();
                    dboutput.BeskrivelseHoej = dtoOutput?.DescriptionHigh ?? dboutput.BeskrivelseHoej;
                    dboutput.BeskrivelseLav = dtoOutput?.DescriptionLow ?? dboutput.BeskrivelseLav;
                    // The override timetable goes through ExtractId with SpecialCase as both the
                    // mapping fallback and the special value.
                    dboutput.TidsstyringsTidstabel_OID =
                        ExtractId(dboutput.TidsstyringsTidstabel_OID, MapObjectReferenceToOid(dtoOutput?.OverrideTimeTable,
                            WebAPIUniLockObjectType.TimeTable, SpecialTimetables.SpecialCase), (long)SpecialTimetables.SpecialCase);
                    // The override type changes only when the DTO supplies one.
                    dboutput.UdgangsStyring =
                        (dtoOutput?.OverrideType != null)
                            ? WebAPIOutputControlTypeMapper.MapToDomain(dtoOutput.OverrideType.Value)
                            : dboutput.UdgangsStyring;
                    existingOutputList.AddOrUpdateExisting(index, dboutput);
                }
            }

            return existingOutputList;
        }

        /// <summary>
        /// Builds a new container holding one alarm for each DTO log entry whose LogAsAlarmEnabled
        /// is true and whose Event is set. Entries with false or null are dropped from the result.
        /// A null collection returns the stored container unchanged.
        /// </summary>
        public ScreenAlarmContainer MapToDbScreenAlarms(ScreenAlarmContainer dbscreenalarms,
            LogsettingDto[] logsettingCollection)
        {
            if (logsettingCollection == null)
            {
                return dbscreenalarms;
            }

            var dbscreenals = new ScreenAlarmContainer();

            for (int i = 0; i < logsettingCollection.Length; i++)
            {
                var dbCPAlarm = new dbControlPointScreenAlarm();
                // Pairing is by position in the DTO array, not by event. For example, DTO entry 2
                // takes ControlPointOid from stored alarm 2, or from a blank alarm when fewer are
                // stored.
                if (dbscreenalarms != null && i < dbscreenalarms.ScreenAlarms.Count)
                {
                    dbCPAlarm = dbscreenalarms.ScreenAlarms[i];
                }

                if (logsettingCollection[i]?.LogAsAlarmEnabled == true)
                {
                    if (logsettingCollection[i]?.Event != null)
                    {
                        // The raw DTO Event value is cast to WebAPILogSettingEvents before
                        // mapping, and the enabled flag passed in is always true at this point.
                        dbscreenals.AddScreenAlarm(new dbControlPointScreenAlarm(
                            dbCPAlarm.ControlPointOid,
                            WebAPILogSettingEventsMapper.MapToDomain(
                                (WebAPILogSettingEvents) logsettingCollection[i].Event.Value),
                                logsettingCollection[i].LogAsAlarmEnabled.Value));

                    }
                }


            }


            return dbscreenals;
        }

        /// <summary>
        /// Produces one DTO per stored entry, in list order, with Index reported as Number.
        /// </summary>
        public ForcedSecurityLevelDto[] MapToForcedSecurityLevelDtos(
            List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup)
        {
            var dtoList = new List<ForcedSecurityLevelDto>();
            foreach (dbForcedSecurityLevelSetup dbLevel in forcedSecurityLevelSetup)
            {
                dtoList.Add(new ForcedSecurityLevelDto
                {
                    Number = dbLevel.Index,
                    SecurityLevel =
                        WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType) dbLevel.SecurityLevel),
                    ActiveInput = new ActiveInputDto
                    {
                        Enabled = dbLevel.InputEnabled,
                        Number = dbLevel.Input,
                        ActiveLevel =
                            WebAPIInputActivationLevelMapper.MapToDto(dbLevel.InputActivation)
                    }
                });
            }

            return dtoList.ToArray();
        }

        /// <summary>
        /// The id is written as uppercase hexadecimal; for example, 26 becomes "1A". The expansion
        /// flag comes from IsRAMModuleInstalled, not from a stored field.
        /// </summary>
        public IdentificationDto MapToIdentificationDto(dbKPunkt controlpoint, ObjectReferenceDto locality)
        {
            return new IdentificationDto()
            {
                Polling = new PollingDto
                {
                    Enabled = controlpoint.PollingAktiv,
                    IdNumber = controlpoint.IDNummer.ToString("X"),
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

        /// <summary>
        /// Produces one DTO per stored input, in list order, with the log timetable turned back
        /// into an object reference.
        /// </summary>
        public InputDto[] MapToInputDtos(dbKPunkt controlpoint)
        {
            var dtoList = new List<InputDto>();

            foreach (dbInputOpsaetning dbInput in controlpoint.InputSetup)
            {
                dtoList.Add(new InputDto
                {
                    Number = dbInput.Indgang,
                    LoggingHighEnabled = dbInput.LoggesNaarGaarHoej,
                    LoggingLowEnabled = dbInput.LoggesNaarGaarLav,
                    DescriptionHigh = dbInput.GaarHoejBeskrivelse,
                    DescriptionLow = dbInput.GaarLavBeskrivelse,
                    LoggingTimeTable = new ObjectReferenceDto(
                        MapIdToObjectIdentifier(
                            dbInput.LogTidstabel_OID, Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                        WebAPIUniLockObjectType.TimeTable)
                });
            }

            return dtoList.ToArray();
        }

        /// <summary>
        /// The reported events are exactly the keys of the timetable dictionary, each converted
        /// with WebAPILogSettingEventsMapper. For each key, LoggingEnabled reads that bit of
        /// LogHaendelser and LogAsAlarmEnabled reads the same bit of ScreenAlarms.
        /// </summary>
        public LogsettingDto[] MapToLogSettingDtos(dbLogOpsaetning logsettings,
            Dictionary<ushort, long> logsettingtimetables)
        {
            var dtoList = new List<LogsettingDto>();

            foreach (KeyValuePair<ushort, long> timetable in logsettingtimetables)
            {
                dtoList.Add(new LogsettingDto
                {
                    Event = WebAPILogSettingEventsMapper.MapToDto((timetable.Key)),
                    LoggingEnabled = BitMask.IsBitSet(logsettings.LogHaendelser, timetable.Key),
                    LoggingTimeTable = new ObjectReferenceDto(
                        MapIdToObjectIdentifier(
                            timetable.Value,
                            Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                        WebAPIUniLockObjectType.TimeTable),
                    LogAsAlarmEnabled = BitMask.IsBitSet(logsettings.ScreenAlarms, timetable.Key)
                });
            }

            return dtoList.ToArray();
        }

        /// <summary>
        /// A direct copy of the open-monitoring and duress fields, with the monitoring timetable id
        /// turned into an object reference.
        /// </summary>
        public MonitoringDto MapToMonitoringDto(dbKPunkt controlpoint)
        {
            return new MonitoringDto
            {
                OpenMonitoring = new OpenMonitoringDto
                {
                    Enabled = controlpoint.OvervaagningAktiv,
                    MoniteringTimeTable = new ObjectReferenceDto(
                        MapIdToObjectIdentifier(
                            controlpoint.OvervaagningsTidstabel_OID,
                            Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                        WebAPIUniLockObjectType.TimeTable),
                    AttentionSignalDelaySeconds =
                        controlpoint.OvervaagningsOpmaerksomhedssignalForsinkelse,
                    AlarmSignalDelaySeconds =
                        controlpoint.OvervaagningsAlarmsignalForsinkelse
                },
                DuressCode = new DuressCodeDto
                {
                    Enabled = controlpoint.OverfaldskodeAktiv,

                    AlarmOutput = new IOPortDto
                    {
                        Enabled = controlpoint.OverfaldsUdgangAktiv,
                        Number = controlpoint.OverfaldsUdgang
                    }
                }
            };
        }

        /// <summary>
        /// Produces one DTO per stored output, in list order, with the control type and override
        /// timetable mapped back.
        /// </summary>
        public OutputDto[] MapToOutputDtos(dbKPunkt controlpoint)
        {
            var dtoList = new List<OutputDto>();

            foreach (dbOutputOpsaetning dbOutput in controlpoint.OutputSetup)
            {
                dtoList.Add(new OutputDto
                {
                    Number = dbOutput.Udgang,
                    DescriptionHigh = dbOutput.BeskrivelseHoej,
                    DescriptionLow = dbOutput.BeskrivelseLav,
                    OverrideType =
                        WebAPIOutputControlTypeMapper.MapToDto(dbOutput.UdgangsStyring),
                    OverrideTimeTable = new ObjectReferenceDto(
                        MapIdToObjectIdentifier(
                            dbOutput.TidsstyringsTidstabel_OID,
                            Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                        WebAPIUniLockObjectType.TimeTable)
                });
            }

            return dtoList.ToArray();
        }


        /// <summary>
        /// DefaultSikkerhedsNiveau is stored as an int and is cast to SecurityLevelType here, the
        /// reverse of the int cast in MapToDbControlpoint.
        /// </summary>
        public SecurityLevelDto MapToSecuritylevelDto(dbKPunkt controlpoint, ForcedSecurityLevelDto[] forcedSecurityLevels)
        {
            return new SecurityLevelDto
            {
                DefaultSecurityLevel =
                    WebAPISecurityLevelTypeMapper.MapToDto((SecurityLevelType) controlpoint.DefaultSikkerhedsNiveau),
                UnlockDurationSeconds = controlpoint.DoerOplaasningsTid,
                ControlPointPinCode = new ControlPointPinCodeDto
                {
                    Enabled = controlpoint.FaellesPINAktiv,
                    PinCode = controlpoint.FaellesPIN
                },
                ForcedSecurityLevelConfiguration =
                    new ForcedSecuritylevelConfigurationDto
                    {
                        Enabled = controlpoint.ForcedSecurityLevelEnabled,
                        ForcedSecurityLevels = forcedSecurityLevels
                    },
                TimeControlledSecurityLevel = new TimeControlledSecurityLevelDto
                {
                    Enabled = controlpoint.TidsstyretSikkerhedsNiveauAktiv,
                    SecurityLevelTimeTable = new ObjectReferenceDto(
                        MapIdToObjectIdentifier(
                            controlpoint.SikkerhedsNiveauTidstabel_OID,
                            Common.Types.DataContracts.Enums.UniLockObjectType.SecurityLevelTimeTable),
                        WebAPIUniLockObjectType.SecurityLevelTimeTable)
                }
            };
        }

        /// <summary>
        /// Koebetid is held in seconds, and integer division drops any remainder; for example, 930
        /// seconds reports 15 minutes.
        /// </summary>
        public Models.DtoModels.ControlpointDTOs.DASConfigDtos.TimeConfigurationDto MapToTimeConfigurationDto(dbAlarmSetup alarmsetup)
        {
            return new Models.DtoModels.ControlpointDTOs.DASConfigDtos.TimeConfigurationDto()
            {
                WorkingHoursTimeTable = new ObjectReferenceDto(
                    MapIdToObjectIdentifier(
                        alarmsetup.ArbejdsTidstabel_OID,
                        Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                    WebAPIUniLockObjectType.TimeTable),
                DisarmAtWorkingHoursStartEnabled = alarmsetup.FrakobleVedArbejdstidStart,
                PostponeMinutes = (ushort)(alarmsetup.Koebetid / 60),
                BackstopTimeTable = new ObjectReferenceDto(
                    MapIdToObjectIdentifier(
                        alarmsetup.BagstopperTidstabel_OID,
                        Common.Types.DataContracts.Enums.UniLockObjectType.Timetable),
                    WebAPIUniLockObjectType.TimeTable)
            };
        }
    }
}
