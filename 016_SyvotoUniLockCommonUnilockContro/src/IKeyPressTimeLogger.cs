/*
 * Records key presses and tells whether the row-search interval has passed.
 */
namespace Syvoto.UniLock.Common.UnilockControls
{
  public interface IKeyPressTimeLogger
  {
    bool IsRowSearchIntervalPast();
    void KeyIsPressed();
  }
}
