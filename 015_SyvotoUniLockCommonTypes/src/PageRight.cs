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
    CanModify = 7,
    Edit = 9,
    EditWithReset = 10,
    Halt = 12,
    HasNoRights = 13,
    HasRights = 14,
    Hidden = 15,
    Hide = 16,
    LicensePlateReaderView = 20,
    NoRights = 22,
    None = 23,
    Normal = 24,
    Off = 25,
    On = 26,
    Read = 29,
    ReadAccess = 30,
    ReadOnly = 31,
    ReadWrite = 32,
    ReadWriteAuth = 33,
    Screen = 34,
    Show = 35,
    VisibleAccessible = 36,
    Write = 37,
    // Other spellings that callers use for the members above: the editor's pages set NoAccess,
    // OpReadOnly, InstallPc and OpFullAccess, the restrictable panel Full and LicenseError, and the
    // rights banner (PageRightsInfo) and the page right text read them as these members.
    NoAccess = NoView,
    OpReadOnly = ChangesDisallowed,
    ChangesNotAllowed = ChangesDisallowed,
    InstallPc = RemoteChangesDisallowed,
    InstallPCOnly = RemoteChangesDisallowed,
    OpFullAccess = AllAllowed,
    ALL = AllAllowed,
    Full = AllAllowed,
    LicenseError = MissingLicense,
  }
}
