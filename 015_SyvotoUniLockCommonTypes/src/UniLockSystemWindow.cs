/*
 * System window ids, 1 to 5, stored in a ushort.
 */
namespace Syvoto.UniLock.Common.Types
{
  public enum UniLockSystemWindow : ushort
  {
    SystemInformation = 1,
    LicenseInformation = 2,
    About = 3,
    OperatorLogin = 4,
    DemoWarning = 5
  }
}
