namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Members rely on implicit numbering from zero, so inserting or reordering shifts every later
  /// value that may be stored.
  /// </summary>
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

    WebApi
  }
}
