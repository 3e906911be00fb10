/*
 * Four tooltip sizing modes, numbered 0 to 3: fixed, text, multi-line or free.
 */
namespace Syvoto.UniLock.Common.UnilockControls
{
  public enum ToolTipSizeMode
  {
    Fixed = 0,
    Text = 1,
    MultiLine = 2,
    Free = 3,
  }
}
