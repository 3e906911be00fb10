using System;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Flags meant to be combined with bitwise OR; each value is a separate bit.
  /// </summary>
  [Flags]
  public enum TimeEventAttribute
  {
    None = 0x00,
    Focus = 0x01,
    Selected = 0x02,
    Greyed = 0x04,
    // Values that callers use and the list above lacks.
    Drag = Dragged,
    Dragged = 16,
    Exception = 32,
    Hovered = 64,
    MouseOver = Hovered,
    New = 256,
    Other = 512,
    AutomaticStartDay = 1024,
  }
}
