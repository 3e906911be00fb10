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
    // Other spellings that callers use for the members above: the editor's tree shows modem
    // connections (CV17 and Hayes) with the modem image and the other, time-polled connections
    // with the polling image.
    LocalityConnection = LocalityConnectionModem,
    LocalityConnection_CV17 = LocalityConnectionModem,
    LocalityPolling = LocalityConnectionTimePolled,
    LocalityConnection_Other = LocalityConnectionTimePolled,
  }
}
