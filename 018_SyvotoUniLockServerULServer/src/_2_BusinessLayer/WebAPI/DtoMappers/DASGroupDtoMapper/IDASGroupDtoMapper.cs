#region << Using >>

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using DAS = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.DASGroupDTOs;
using DASConfig = Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.ControlPointDTOs.DASConfigDtos;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts;
#endregion

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.DASGroupDtoMapper
{
    /// <summary>
    /// Contract for mapping an alarm group and its single alarm setup to and from the group data
    /// object. A group has exactly one alarm setup, while a control point can have several. Per the
    /// existing notes, the mapped setup is then applied to every control point file in the group,
    /// so a change made here reaches all members. MapToDomain writes back through ref parameters,
    /// so the caller's group and setup records are replaced. The time configuration, pre-alarm,
    /// arming and disarming methods each map one part of that same alarm setup record. Two of the
    /// returned types share names with types in the control point namespace, which is why the DAS
    /// and DASConfig aliases are used.
    /// </summary>
    public interface IDASGroupDtoMapper : IWebApiMapper
    {
        /// <summary>
        /// Maps everything that is send with the setup to edit a dasgroup to the existing database object
        /// to have parameters ready for updates on the database
        /// missing a few things that are read only or have to be updated in special cases
        /// </summary>
        /// <param name="ressourceDto"></param>
        /// <param name="dasgroup"></param>
        /// <param name="dassetup"></param>
        /// <param name="newObject"></param>
        void MapToDomain(DASGroupDto ressourceDto, ref dbDASGroup dasgroup, ref dbAlarmSetup dassetup, bool newObject = false);

        /// <summary>
        /// Maps the incoming database dasgroup & es dasgroup & dasalarmsetup for the settings
        /// into the outgoing dasgroup dtos that should eventually meet the REST definitions
        /// </summary>
        /// <param name="dbgroup"></param>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        DASGroupDto MapToDto(dbDASGroup dbgroup, dbAlarmSetup dbalarmsetup);

        /// <summary>
        /// Maps the things that are send for creating or updating to the existing DAS group
        /// </summary>
        /// <param name="ressourceDto"></param>
        /// <param name="dbgroup"></param>
        /// <param name="newObject"></param>
        /// <returns></returns>
        dbDASGroup MapTodbDASGroup(DASGroupDto ressourceDto, dbDASGroup dbgroup, bool newObject = false);

        /// <summary>
        /// Maps the alarm setup groups (DAS Groups just have 1 alarmsetup, controlpoints of course more)
        /// Which will then be applied to the controlpoint files (or how it has to be done right now, applied to all files of the group)
        /// </summary>
        /// <param name="ressourceDto"></param>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        dbAlarmSetup MapTodbAlarmSetup(DASGroupDto ressourceDto, dbAlarmSetup dbalarmsetup);

        /// <summary>
        /// Maps the time configuration setting to the alarm setup portion for DasGroups
        /// </summary>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        DASConfig.TimeConfigurationDto MapToTimeConfiguration(dbAlarmSetup dbalarmsetup);

        /// <summary>
        /// Maps the pre alarm setup portion of the alarmsetup to the groups
        /// </summary>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        DAS.PreAlarmBaseDto MapToPreAlarm(dbAlarmSetup dbalarmsetup);

        /// <summary>
        /// Maps the disarm setup portion of the aslarmsetup to groups (DisarmingDto but with different Namespace)
        /// </summary>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        DASConfig.DisarmingDto MapToDisarmingDto(dbAlarmSetup dbalarmsetup);

        /// <summary>
        /// Maps the arm setup portion of the aslarmsetup to groups (ArmingDto but with different Namespace)
        /// </summary>
        /// <param name="dbalarmsetup"></param>
        /// <returns></returns>
        DAS.ArmingBaseDto MapToArmingDto(dbAlarmSetup dbalarmsetup);
    }
}
