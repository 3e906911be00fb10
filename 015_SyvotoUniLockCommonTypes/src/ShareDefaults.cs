/*
 * Default name, description and maximum-allowed count (20) for a share.
 */
namespace Syvoto.UniLock.Common.Types
{
  public static class ShareDefaults
  {
    public const string SHARE_NAME = "UniLock 2.0";
    public const string SHARE_DESCRIPTION = "UniLock Adgangseditor programmappe";
    public const int SHARE_DEFAULT_MAXALLOWED = 20;
  }
}
