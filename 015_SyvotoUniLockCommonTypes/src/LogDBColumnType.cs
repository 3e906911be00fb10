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
    KpunktID = 12,
    KpunktIDNummer = 13,
    KpunktTid = 15,
    LogType = 16,
    PcTid = 18,
    Sikkerhedsniveau = 21,
    Time = KpunktTid,
    // Other spellings that callers use for the members above: the access statistics ask for the
    // control point and person name columns and the numeric person id column under these names, the
    // legacy log database names them KpunktNavn, NøglesætNavn and NøglesætID.
    ControlPoint = KPunktName,
    KpunktNavn = KPunktName,
    Person = PersonName,
    NøglesætNavn = PersonName,
    PersonId = PersonOID,
    NøglesætID = PersonOID,
  }
}
