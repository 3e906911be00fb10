using System;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Explicit values keep each kind of time event stable.
  /// </summary>
  public enum TimeEventType
  {
    None = 0,
    TimeTable = 1,
    Exception = 2,
    SpecialDay = 3,
    Background = 4,
    Insert = 5,
  }
}
