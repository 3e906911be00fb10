/*
 * Names the entries of the access-rights tree, from the access editor through persons, timetables,
 * alarms, video and the web API. The first thirty-two members take 0 to 31 by position, so
 * inserting one in that run shifts every later value.
 */
namespace Syvoto.UniLock.Common.Types
{
  public enum AccessRightTreeElement
  {
    AccessEditor,

    Folder,

    Persons,

    Groups,

    TimeTables,

    SecurityLevelTimeTables,

    SpecialdayCalendar,

    Checkpoints,

    DASGroups,

    Locations,

    Operators,

    OperatorGroups,

    Settings,

    PollingLog,

    PollingLogSearch,

    CheckpointOverview,

    PollingAlarmReset,

    License,

    IDCardDesign,

    ProgramSetup,

    Database,

    PollerService,

    AlarmManagement,

    VideoServer,

    VideoPlayer,

    SharedException,

    AlarmOverview,

    Area,

    AreaView,

    Servere,

    WebAccess,

    /// <summary>
    /// WebApi is 31. The explicit values below start at 32 so that none of them lands on a
    /// positional member.
    /// </summary>
    WebApi,
    // Other spellings that callers use for the members above.
    Timetables = TimeTables,
    // Values that callers use and the list above lacks.
    AccessPoint = 32,
    Application = 33,
    AreaController = 34,
    AreaControllerOverview = 35,
    CardDesigner = 36,
    ConnectOverview = 37,
    ExceptionSteps = 38,
    GeneralSettings = 39,
    IntrusionAlarmHandler = 40,
    LocationItem = 41,
    LogSearch = 42,
    Ommis = 43,
    Person = 44,
    PersonGroup = 45,
    SecConditionTimetables = 46,
    SpecialCalendar = 47,
    VideoReplay = 48,
    View = 49,
  }
}
