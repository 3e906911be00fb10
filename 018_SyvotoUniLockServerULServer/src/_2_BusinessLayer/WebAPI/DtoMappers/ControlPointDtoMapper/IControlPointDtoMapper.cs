#region << Using >>

using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.SecuritylevelDtos.ForcedSecurityLevelConfigurationDtos;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Common.Types.DataContracts;

#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.ControlPointDtoMapper
{
    public interface IControlPointDtoMapper : IWebApiMapper
    {
        /// <summary>
        /// Maps everything that is send with the setup to edit a controlpoint, to the existing database object
        /// to have parameters ready for updates on the database
        /// missing a few things that are read only or have to be updated in special cases
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="controlpoint"></param>
        /// <param name="logsettings"></param>
        /// <param name="logsettingtimetables"></param>
        /// <param name="alarmsetup"></param>
        /// <param name="forcedSecurityLevelSetup"></param>
        /// <param name="newObject"></param>
        void MapToDomain(ControlPointDto dto, ref dbKPunkt controlpoint, ref dbLogOpsaetning logsettings, ref Dictionary<ushort, long> logsettingtimetables, ref dbAlarmSetup alarmsetup, ref List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup, bool newObject = false);


        /// <summary>
        /// Maps a lot of db values (wich should eventually become own entities apiwise)
        /// to the outgoing controlpoint dto for setup purposes
        /// (think output & input values, logsettings etc.
        /// if something is missing please add))
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <param name="logsettings"></param>
        /// <param name="logsettingtimetables"></param>
        /// <param name="alarmsetup"></param>
        /// <param name="forcedSecurityLevelSetup"></param>
        /// <returns></returns>
        ControlPointDto MapToDto(dbKPunkt controlpoint, dbLogOpsaetning logsettings, Dictionary<ushort, long> logsettingtimetables, dbAlarmSetup alarmsetup, List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup);


        #region SingleDtos

        /// <summary>
        /// maps to configuration dto, mostly to delay alarm setting related stuff (boundings to other alarms, default delay/interval etc.)
        /// </summary>
        /// <param name="alarmsetup"></param>
        /// <returns></returns>
        IDASConfigurationDto MapToDASConfigDto(dbAlarmSetup alarmsetup);

        /// <summary>
        /// main mapper for alarmsetup alarm configuration portion with the alarm priorities and camera boundings etc.
        /// also maps back the same group list that was mapped to domain with this
        /// </summary>
        /// <param name="alarmSetup"></param>
        /// <param name="dasconfigDto"></param>
        /// <param name="newobject"></param>
        /// <returns></returns>
        dbAlarmSetup MapToDbAlarmsetup(dbAlarmSetup alarmSetup, DASConfigurationDto dasconfigDto, bool newobject = false);


        /// <summary>
        /// Maps the stuff send with putting a new controlpoint setting to update the controlpoint setting in the database
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="controlpoint"></param>
        /// <param name="newObject"></param>
        /// <returns></returns>
        dbKPunkt MapToDbControlpoint(ControlPointDto dto, dbKPunkt controlpoint, bool newObject);


        /// <summary>
        /// Maps the send forced security level configurations to the existing object for update
        /// mainly used to deal with existing emulations that reference some of these objects (resetting 
        /// the delay stat)
        /// </summary>
        /// <param name="punktOid"></param>
        /// <param name="existingforcedSecurityLevelSetup"></param>
        /// <param name="dtoforcedSecurityLevel"></param>
        /// <returns></returns>
        List<dbForcedSecurityLevelSetup> MapToDbForcedSecurityLevelSetup(long punktOid, List<dbForcedSecurityLevelSetup> existingforcedSecurityLevelSetup, ForcedSecurityLevelDto[] dtoforcedSecurityLevel);



        /// <summary>
        /// Maps the existing Input List together with the send list of inputs for id and custom name and updates the list, deals with the joined/not joined outputs
        /// </summary>
        /// <param name="punktOid"></param>
        /// <param name="existingInputList"></param>
        /// <param name="dtoInputList"></param>
        /// <returns></returns>
        List<dbInputOpsaetning> MapToDbInputSetup(long punktOid, List<dbInputOpsaetning> existingInputList, InputDto[] dtoInputList);


        /// <summary>
        /// Maps the variable logsettings to update both the logsettings and timetables
        /// </summary>
        /// <param name="logsettings"></param>
        /// <param name="existingLogsettings"></param>
        /// <param name="logsettingCollection"></param>
        /// <param name="newobject"></param>
        void MapToDbLogsettings(ref dbLogOpsaetning logsettings, ref Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection, bool newobject);


        /// <summary>
        /// extracts the assigned ratetables to updatae the timetables (which have the ratetableOid + some adhoc oid)
        /// </summary>
        /// <param name="existingLogsettings"></param>
        /// <param name="logsettingCollection"></param>
        /// <returns></returns>
        Dictionary<ushort, long> MapToDbLogsettingtimetables(Dictionary<ushort, long> existingLogsettings, LogsettingDto[] logsettingCollection);


        /// <summary>
        /// Maps the existing output list together with the send list of outputs for custom names and updates the list, deals the joined/not joined output
        /// </summary>
        /// <param name="punktOid"></param>
        /// <param name="existingOutputList"></param>
        /// <param name="dtoOutputList"></param>
        /// <returns></returns>
        List<dbOutputOpsaetning> MapToDbOutputSetup(long punktOid, List<dbOutputOpsaetning> existingOutputList, OutputDto[] dtoOutputList);


        /// <summary>
        /// Maps the screen alarm settings to the container together with the existing logsettings to set the timetables for the screenalarms right for searches
        /// </summary>
        /// <param name="dbscreenalarms"></param>
        /// <param name="logsettingCollection"></param>
        /// <returns></returns>
        ScreenAlarmContainer MapToDbScreenAlarms(ScreenAlarmContainer dbscreenalarms, LogsettingDto[] logsettingCollection);


        /// <summary>
        /// Maps the Forced Security Level Configurations
        /// Happens that the Database Values have gaps and inbetween not existing entries
        /// this is resulted by that the SecurityconfigEmulation entity might reference these values
        /// (without me knowing that part in this point in time ;)
        /// So it has to be done like this
        /// </summary>
        /// <param name="forcedSecurityLevelSetup"></param>
        /// <returns></returns>
        ForcedSecurityLevelDto[] MapToForcedSecurityLevelDtos(List<dbForcedSecurityLevelSetup> forcedSecurityLevelSetup);

        /// <summary>
        /// Maps the bare minimum of controlpoint data, oids & customname, wich can be viewed easily, to use it thrugh the whole web api
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <param name="locality"></param>
        /// <returns></returns>
        IdentificationDto MapToIdentificationDto(dbKPunkt controlpoint, ObjectReferenceDto locality);

        /// <summary>
        /// mapper for input settings
        /// the list length always has to be 16 and the sides always have to have value (sent in is DAO value the dto provides the rest)
        /// 0 is for left and 1 for right to not confuse CM legacycode with lefts/rights
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <returns></returns>
        InputDto[] MapToInputDtos(dbKPunkt controlpoint);

        /// <summary>
        /// Maps the Logsetting portion of information, the logsettings that are applied together with the timetables to be set
        /// (bad formatting to distinct between logsetting types and still being able to store via "Adhoc Oid" as guid)
        /// </summary>
        /// <param name="logsettings"></param>
        /// <param name="logsettingtimetables"></param>
        /// <returns></returns>
        LogsettingDto[] MapToLogSettingDtos(dbLogOpsaetning logsettings, Dictionary<ushort, long> logsettingtimetables);

        /// <summary>
        /// Maps the few information that are received for monitoring instructions from the control point
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <returns></returns>
        MonitoringDto MapToMonitoringDto(dbKPunkt controlpoint);

        /// <summary>
        /// mapper for output settings
        /// the list length always has to be 4 and the sides always have to have value (sent in is DAO value the dto provides the rest)
        /// 0 is for left and 1 for right to not confuse CM legacycode with lefts/rights
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <returns></returns>
        OutputDto[] MapToOutputDtos(dbKPunkt controlpoint);

        /// <summary>
        /// Map the Alarm Setup information and the forced security level configurations, if any
        /// </summary>
        /// <param name="controlpoint"></param>
        /// <param name="forcedSecurityLevels">necessary to have the array emulated from DTO work (forced security level rules (section 3.5)</param>
        /// <returns></returns>
        SecurityLevelDto MapToSecuritylevelDto(dbKPunkt controlpoint, ForcedSecurityLevelDto[] forcedSecurityLevels);

        /// <summary>
        /// Maps the 3 values (global arming, idle check & emergency time limit) that need to be reconfigured together
        /// </summary>
        /// <param name="alarmsetup"></param>
        /// <returns></returns>
        TimeConfigurationDto MapToTimeConfigurationDto(dbAlarmSetup alarmsetup);
        #endregion
    }



    /// <summary>
    /// Enum that holds the min max values for some of the weking arrays until i figure something out with the fullcontroller
    /// gettering the existing array and checking in the dtomapper map to domain similar to the controlpoint ccore
    /// but thats for later ;)
    /// </summary>
    public enum WebAPIDefaultValueLimits
    {
        /// <summary>
        /// Each member names one of the size-limited setup arrays (log settings, inputs, outputs,
        /// forced security levels). The numbers 0 to 3 are only identifiers, not sizes. Renumbering
        /// them would change any stored or compared values that rely on them.
        /// </summary>
        LogSettings = 0,
        InputSetting = 1,
        OutputSettings = 2,
        ForcedSecurityLevelSettings = 3
    }
}
