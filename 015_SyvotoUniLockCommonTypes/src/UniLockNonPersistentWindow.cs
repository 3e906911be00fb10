/*
 * Negative short ids for windows, from -1 to -3.
 */
namespace Syvoto.UniLock.Common.Types
{
  public enum UniLockNonPersistentWindow : short
  {
    ObjectLicenseRights = -1,
    DownloadProgress = -2,
    ULFilesDownloadForm = -3
  }
}
