/*
 * Declares how a control point is converted between its web API DTO and the database records that
 * hold it: the control point record, its log settings with a timetable lookup keyed by ushort, its
 * alarm setup and its forced security level setups. MapToDomain takes those records by ref, so an
 * implementation may replace the caller's instances. MapToDto only reads them and returns one
 * assembled DTO. The narrower members each convert one section, which lets a caller rebuild or
 * update part of a control point on its own.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlpointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper
{
    /// <summary>
    /// Deriving from IWebApiMapper lets this mapper be handled with the other web API mappers.
    /// </summary>
    public interface IControlpointDtoMapper : IWebApiMapper
    {
        /// <summary>
        /// Map to db object.
        /// </summary>
        /// <param name="dto">The dto.</param>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="logsettings">The logsettings.</param>
        /// <param name="logsettingtimetables">The logsettingtimetables.</param>
        /// <param name="alarmsetup">The alarmsetup.</param>
        /// <param name="forcedSecurityLevelSetup">The forced security level setup.</param>
        /// <param name="newObject">if set to <c>true</c> [new object].</param>
        void MapToDomain(ControlPointDto dto, ref dbKPunkt controlpoint, ref dbLogOpsaetning logsettings, ref Dictionary<ushort, long> logsettingtimetables, ref dbAlarmSetup alarmsetup, ref List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup, bool newObject = false);

        /// <summary>
        /// Map to dto.
        /// </summary>
        /// <param name="controlpoint">The controlpoint.</param>
        /// <param name="logsettings">The logsettings.</param>
        /// <param name="logsettingtimetables">The logsettingtimetables.</param>
        /// <param name="alarmsetup">The alarmsetup.</param>
        /// <param name="forcedSecurityLevelSetup">The forced security level setup.</param>
        /// <returns>Mapped dto from domain object</returns>
        ControlPointDto MapToDto(dbKPunkt controlpoint, dbLogOpsaetning logsettings, Dictionary<ushort, long> logsettingtimetables, dbAlarmSetup alarmsetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup);

        /// <summary>
        /// The area reference is passed in separately because the alarm setup record alone does not
        /// supply it.
        /// </summary>
        IDASConfigurationDto MapToDASConfigDto(dbAlarmSetup alarmsetup, ObjectReferenceDto area);

        /// <summary>
        /// Takes the existing record plus the DTO and returns the record to store; newobject
        /// defaults to false, meaning an update.
        /// </summary>
        dbAlarmSetup MapToDbAlarmsetup(dbAlarmSetup alarmSetup, DASConfigurationDto dasconfigDto, bool newobject = false);

        /// <summary>
        /// Unlike MapToDomain, newObject has no default here, so every caller must say whether it
        /// is creating or updating.
        /// </summary>
        dbKPunkt MapToDbControlpoint(ControlPointDto dto, dbKPunkt controlpoint, bool newObject);

        /// <summary>
        /// Like the input and output setup mappers, this pairs the stored list with the DTO array
        /// for one control point, identified by punktOid.
        /// </summary>
        List<dbForcedSecurityLevelSetup> MapToDbForcedSecurityLevelSetup(long punktOid, List<dbForcedSecurityLevelSetup> existingforcedSecurityLevelSetup, ForcedSecurityLevelDto[] dtoforcedSecurityLevel);

        List<dbInputOpsaetning> MapToDbInputSetup(long punktOid, List<dbInputOpsaetning> existingInputList, InputDto[] dtoInputList);

        /// <summary>
        /// Both arguments are passed by ref, so the settings record and the timetable lookup held
        /// by the caller may be replaced.
        /// </summary>
        void MapToDbLogsettings(ref dbLogOpsaetning logsettings, ref Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection, bool newobject);

        /// <summary>
        /// Returns a lookup of the same shape as the one passed in, rebuilt from the DTO array.
        /// </summary>
        Dictionary<ushort, long> MapToDbLogsettingtimetables(Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection);

        List<dbOutputOpsaetning> MapToDbOutputSetup(long punktOid, List<dbOutputOpsaetning> existingOutputList, OutputDto[] dtoOutputList);

        /// <summary>
        /// Screen alarms are read from the same LogsettingDto array that fills the log settings.
        /// </summary>
        ScreenAlarmContainer MapToDbScreenAlarms(ScreenAlarmContainer dbscreenalarms, LogsettingDto[] logsettingCollection);

        ForcedSecurityLevelDto[] MapToForcedSecurityLevelDtos(List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup);

        IdentificationDto MapToIdentificationDto(dbKPunkt controlpoint, ObjectReferenceDto locality);

        InputDto[] MapToInputDtos(dbKPunkt controlpoint);

        LogsettingDto[] MapToLogSettingDtos(dbLogOpsaetning logsettings, Dictionary<ushort, long> logsettingtimetables);

        MonitoringDto MapToMonitoringDto(dbKPunkt controlpoint);

        OutputDto[] MapToOutputDtos(dbKPunkt controlpoint);

        /// <summary>
        /// Takes forced security levels that have already been mapped, as returned by
        /// MapToForcedSecurityLevelDtos.
        /// </summary>
        SecurityLevelDto MapToSecuritylevelDto(dbKPunkt controlpoint, ForcedSecurityLevelDto[] forcedSecurityLevels);

        TimeConfigurationDto MapToTimeConfigurationDto(dbAlarmSetup alarmsetup);
    }
}
