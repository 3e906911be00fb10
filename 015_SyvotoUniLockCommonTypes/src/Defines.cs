/*
 * Compile-time switches; as consts, each use is fixed when its caller compiles.
 */
namespace Syvoto.UniLock.Common.Types
{
  public static class Defines
  {
    public const bool SetTraceLevelToInformation = false;

    public const bool UseService = true;
    public const bool EnableRestartRequiredEvent = true;
  }
}
