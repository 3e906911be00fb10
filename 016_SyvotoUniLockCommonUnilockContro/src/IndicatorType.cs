namespace Syvoto.UniLock.Common.UnilockControls
{
  /// <summary>
  /// Which kind of status an indicator displays.
  /// </summary>
  public enum IndicatorType
  {
    IOStatus = 0,
    NodeStatus = 1,
    // A reader port shows an I/O status.
    ReaderPort = IOStatus,
  }
}
