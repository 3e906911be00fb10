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
    // Other spellings that the editor uses: its lamps for services, connections, logins and the
    // poller filter show a node status; the others an I/O status.
    Circle = NodeStatus,
    Output = NodeStatus,
    State = NodeStatus,
    Dot = IOStatus,
    Bullet = IOStatus,
    LedStatus = IOStatus,
    Waiting = IOStatus,
  }
}
