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
    MissingLicense
  }
}
