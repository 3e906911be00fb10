/*
 * Fault code strings for WCF faults, here for too many workstations.
 */
namespace Syvoto.UniLock.Common.Types
{
  public static class wcfFaultCodes
  {
    public const string TooManyWorkstations = "TooManyWorkstations";
  }
}
