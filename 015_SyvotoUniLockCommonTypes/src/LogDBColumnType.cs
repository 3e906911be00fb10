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
    // Other spellings that callers use for the members above.
    Id = ID,
    // Values that callers use and the list above lacks.
    ControlPoint = 11,
    KpunktID = 12,
    KpunktIDNummer = 13,
    KpunktNavn = 14,
    KpunktTid = 15,
    LogType = 16,
    NøglesætNavn = 17,
    PcTid = 18,
    Person = 19,
    PersonId = 20,
    Sikkerhedsniveau = 21,
    Time = 22,
    NøglesætID = 23,
  }
}
