namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Access level of a page, numbered implicitly from zero.
  /// </summary>
  public enum PageRight
  {
    DesignMode = 0,
    NoView,
    ChangesDisallowed,
    RemoteChangesDisallowed,
    AllAllowed,
    MissingLicense,
    // Values that callers use and the list above lacks.
    ALL = 6,
    CanModify = 7,
    ChangesNotAllowed = 8,
    Edit = 9,
    EditWithReset = 10,
    Full = 11,
    Halt = 12,
    HasNoRights = 13,
    HasRights = 14,
    Hidden = 15,
    Hide = 16,
    InstallPCOnly = 17,
    InstallPc = 18,
    LicenseError = 19,
    LicensePlateReaderView = 20,
    NoAccess = 21,
    NoRights = 22,
    None = 23,
    Normal = 24,
    Off = 25,
    On = 26,
    OpFullAccess = 27,
    OpReadOnly = 28,
    Read = 29,
    ReadAccess = 30,
    ReadOnly = 31,
    ReadWrite = 32,
    ReadWriteAuth = 33,
    Screen = 34,
    Show = 35,
    VisibleAccessible = 36,
    Write = 37,
  }
}
