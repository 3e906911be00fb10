using System;

namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Column identifiers for the log database, numbered implicitly from zero.
  /// </summary>
  public enum LogDBColumnType
  {
    ID,
    PCDateTime,
    KPunktDateTime,
    LogNumber,
    SecurityLevel,
    Flags,
    KPunktOID,
    KPunktName,
    KPunktLID,
    PersonOID,
    PersonName,
  }
}
