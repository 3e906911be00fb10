namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Ways a client reaches the service; the first is fixed at zero.
  /// </summary>
  public enum ServiceClientType
  {
    ServerBasedWCFConnector = 0,
    LegacyBasedConnector,
    InServerProcess,
    // Other spellings that callers use for the members above.
    Wcf = ServerBasedWCFConnector,
    Poller = ServerBasedWCFConnector,
    Legacy = LegacyBasedConnector,
    DundasAccess = LegacyBasedConnector,
    ClientToServer = ServerBasedWCFConnector,
  }
}
