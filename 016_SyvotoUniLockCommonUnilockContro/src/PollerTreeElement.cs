namespace Syvoto.UniLock.Common.UnilockControls
{
  /// <summary>
  /// Node kinds in the poller tree, used to pick a tree image.
  /// </summary>
  public enum PollerTreeElement
  {
    ControlPoint = 0,
    Locality = 1,
    LocalityConnectionModem = 2,
    LocalityConnectionTimePolled = 3,
  }
}
