/*
 * Icon for an info message: Info (0), Warning (1) or Error (2).
 */
namespace Syvoto.UniLock.Common.UnilockControls
{
  public enum InfoMessageIcon
  {
    Info = 0x0,
    Warning = 0x1,
    Error = 0x2
  }
}
