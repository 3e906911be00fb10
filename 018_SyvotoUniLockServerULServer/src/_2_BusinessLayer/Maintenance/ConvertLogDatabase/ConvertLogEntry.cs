/*
 * Converts one log record from the old storage format into the newer log entry object. ConvertLog
 * copies the timestamp and log number, then a switch on the raw numeric code moves code-specific
 * values from the old record's generic slots (Uint1–Uint6, String1–String4) into named properties
 * or keyed number, string and OID values. The switch also sets three flags saying which shared
 * groups of slots apply. After the switch, control point, person and operator data are filled in
 * from fixed slots, and then the disarm operator and alarm type are copied. No state is kept
 * between calls, and each call builds and returns a new entry.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.ConvertLogDatabase
{
    /// <summary>
    /// Holds no state: every member is static and works only on the old record passed in and the
    /// new entry being built.
    /// </summary>
    public class ConvertLogEntry
    {
        /// <summary>
        /// Reads the old record without ever writing to it, and returns a newly built entry through
        /// the ILogEntry interface. The result is shaped in two stages: first code-specific values
        /// chosen by the switch, then shared groups of values chosen by the flags the switch sets.
        /// </summary>
        public static Common.Types.DataContracts.Logs.ILogEntry ConvertLog(LogEntryOldFormat logOld)
        {
            // Each call builds a fresh dbLogEntry and fills it field by field. Fields this code
            // never assigns keep whatever the dbLogEntry constructor gives them.
            Common.Types.DataContracts.DAO.dbLogEntry logNew = new Common.Types.DataContracts.DAO.dbLogEntry();
            logNew.PcDateTime = logOld.PcDateTime;
            // The numeric code is cast straight to the enum. C# does not range-check such a cast,
            // so a code with no matching enum member is still stored as its number. The switch
            // below reads the raw number, not this enum value.
            logNew.LogNumber = (Common.Types.DataContracts.Enums.PollingLogNumber)logOld.LogNumber;
            // These three flags record which shared groups of old-record slots apply to the code.
            // They are only acted on after the switch, by the helper calls and the operator block.
            bool isControlPointLog = false;
            bool isPersonLog = false;
            bool isOperatorLog = false;
            // A code with no matching case leaves all three flags false, so the result holds only
            // the timestamp, the log number and whatever the disarm and alarm steps copy. Every
            // case that sets isPersonLog also sets isControlPointLog. No case that sets
            // isOperatorLog sets either of the other two flags.
            switch (logOld.LogNumber)
            {
                case 1: // Stoerung Externe Stoerungseingaenge an Kontrollpunkten
                    isControlPointLog = true;
                    break;
                case 2: // Funktionspruefung
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 3:  //Zugang
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 4:  // Abgang
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 5: //Tuerueberwachung
                    isControlPointLog = true;
                    // For this code Uint4 is stored under the KP_OidRService key. The common
                    // control point data added after the switch comes from other slots (Uint2,
                    // Uint6, String1), so the two sets of values sit side by side.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4 );
                    break;
                case 6: //Notbetrieb
                    isControlPointLog = true;
                    break;
                case 11: // Tageswechsel
                    isControlPointLog = true;
                    break;
                case 12:  //Anlage Schalten Zugangsberechtigung
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 13:  //Anlage Sperren Zugangsberechtigung
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 14:  //Zugangskontrolle News
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 15: // Stoerung Wand Batterie
                    isControlPointLog = true;
                    logNew.SetNumberValue(Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4);
                    break;
                case 16: //Bedienstoerung
                    isControlPointLog = true;
                    break;
                case 21: //Aenderungsprotokoll Kontrollpunkt
                    isControlPointLog = true;
                    break;
                case 22: //Aenderung Personendaten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 23: //Aenderung Personendaten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 24: //Aenderung Personendaten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 25: //Abschalten Oeffnung durch Personal Ein
                    isControlPointLog = true;
                    break;
                case 26: //Personenkommissionierung
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 31: // Stoerung Spannungsversorgung
                    isControlPointLog = true;
                    break;
                case 32: //Zeitueberschreitung Oeffnungszeit
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 33: //Zeitueberschreitung TWZ
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 34:  // Zeit Eintueberschreitung / Zwangssperre
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 35: // Tuerfehler
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4);
                    break;
                case 41: //Systemstoerung: Restart
                    isControlPointLog = true;
                    break;
                case 42: //Systemstoerung: Hardware
                    isControlPointLog = true;
                    break;
                case 43: //Systemstoerung: Checksumme
                    isControlPointLog = true;
                    break;
                case 44: //Systemstoerung: Nachjustierung
                    isControlPointLog = true;
                    break;
                case 51: // Systemzustand
                    isControlPointLog = true;
                    logNew.SetNumberValue(Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4);
                    break;
                case 52: // Zustand 
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4);
                    break;
                case 53: // Wochentagsschaltprogramm gestartet
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 54: // Anlagenschaltprogramm gestartet
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 55: // Busadresse Kontrollpunkt erstellt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 56: // Busadresse Wand erkannt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 57: // Busadresse Wand Batterie erkannt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 61: // Anlagevorstellungen initialisiert
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 62: // Anlagevorstellungen im Normalbetrieb
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 63: // Anlagevorstellungen im Notbetrieb
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 64: // Verbindung zum PC hergestellt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 71: // Zutritt erlaubt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 72: // Zutritt erlaubt, aber Zeit ueberschritten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 73: // Zutritt erlaubt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 74: // Zutritt erlaubt, aber Zeit ueberschritten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 75: // Zutrittsvorstellung erlaubt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 76: // Zutrittsvorstellung erlaubt, aber Zeit ueberschritten
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 77: // Zutritt verweigert, Zeittabelle blockiert
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 78: // Zutritt verweigert, da ID unbekannt ist
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 79: // Zutritt verweigert, keine Schlieszeit zugeordnet
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 80: // Zutritt verweigert, Zeittabelle zeitlich gesperrt
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 81: // Zutritt verweigert, Eingabe ist ein Master
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 82: // Zutritt verweigert, Zeittabelle nicht oeffnungsbereit
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 83: // Zutritt verweigert, Person im Ausland
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 84: // Zutritt verweigert, Person nicht KP-Kommissioniert.
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 85: // Zutritt verweit KP getrennt, Transpond. nicht registriert
                    isPersonLog = true;
                    isControlPointLog = true;
                    break;
                case 91: // Tastatur unbekannte ID
                    isControlPointLog = true;
                    break;
                case 92: // Tastatur Zylinder oder Konfigcode falsch
                    isControlPointLog = true;
                    break;
                case 93: // Tuer wurde geoeffnet
                    isControlPointLog = true;
                    break;
                case 101: // Batteriespannung unterschritten
                    isControlPointLog = true;
                    break;
                case 102:
                    isControlPointLog = true;
                    break;
                case 103: // Alarm Einbruch Sabotage
                    isControlPointLog = true;
                    break;
                case 104: // Alarm Einbruch Aktiv-1
                    isControlPointLog = true;
                    break;
                case 105: // Alarm Einbruch Aktiv-2
                    isControlPointLog = true; 
                    break;
                case 106: // Alarm Einbruch Aktiv-3
                    isControlPointLog = true;
                    break;
                case 107: // Alarm Sabotage 1
                    isControlPointLog = true;
                    break;
                case 108: // Alarm Sabotage 2
                    isControlPointLog = true;
                    break;
                case 109: // Sirenen Ansteuerung
                    isControlPointLog = true;
                    break;
                case 110: // Notoeffnung ein
                    isControlPointLog = true;
                    break;
                case 111: // Notoeffnung aus
                    isControlPointLog = true;
                    break;
                case 112: // Alarm Wiederholung
                    isControlPointLog = true;
                    break;
                case 121: // Alarm Benutzerdefiniert 1 OK
                    isControlPointLog = true;
                    // Code 121 stores Uint5 under KP_OidRInput. Codes 122 and 123 put the same
                    // slot under KP_OidRCloseContact and also copy String3 as the input name.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRInput, logOld.Uint5);
                    break;
                case 122: // Alarm Benutzerdefiniert 1 ALARM
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRCloseContact, logOld.Uint5);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.KP_NameRInput, logOld.String3);
                    break;
                case 123: // Alarm Benutzerdefiniert 1 ALIVE
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRCloseContact, logOld.Uint5);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.KP_NameRInput, logOld.String3);
                    break;
                case 124: // Alarm Funkzelle Element0 gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    // For the radio cell codes 124–127 the zone value comes from Uint1. These
                    // codes are also person logs, so SetPersonData later reads Uint3, Uint5 and
                    // String2, none of which overlaps Uint1.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRRFUnitZone, logOld.Uint1);
                    break;
                case 125: // Alarm Funkzelle Element
                    isControlPointLog = true;
                    isPersonLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRRFUnitZone, logOld.Uint1 );
                    break;
                case 126: // Alarm Funkzelle Element0 ok
                    isControlPointLog = true;
                    isPersonLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRRFUnitZone, logOld.Uint1 );
                    break;
                case 127: // Alarm Funkzelle Element0 wird gescannt
                    isControlPointLog = true;
                    isPersonLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRRFUnitZone, logOld.Uint1 );
                    break;
                case 131: //Pruefung Meldung Ok
                    isControlPointLog = true;
                    break;
                case 132: // Pruefung Meldung Stoerung
                    isControlPointLog = true;
                    break;
                case 133: // Pruefung Meldung unbekannt
                    isControlPointLog = true;
                    break;
                case 134: // Pruefung Spannung OK
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 135: // Pruefung Stoerung Modul
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 136: // Pruefung Stoerung Zylinder
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 137: // Pruefung Stoerung Sensoren
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 138: // Pruefung Status geaendert
                    isControlPointLog = true;
                    break;
                case 139: // Reset Meldung
                    isControlPointLog = true;
                    break;
                case 140: // neue Information der Komponente
                    isControlPointLog = true;
                    break;
                case 141: // Strom Normal
                    isControlPointLog = true;
                    break;
                case 151: // Wand Batterie Funkzelle Element0 gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 152: // Wand Batterie Funkzelle Element gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 153: // Wand Batterie Funkzelle Element0 ok
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 154: // Wand Batterie Funkzelle Element0 wird gescannt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 155: // Status Bericht Fehler Wand Batt.
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 156: // Status Bericht unbekanntes Element Wand Batt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 157: // Wand Batterie Bat Spannung OK
                    isControlPointLog = true;
                    break;
                case 158: // Wand Batterie Bat Spannung Stoerung
                    isControlPointLog = true;
                    break;
                case 159: // Wand Batterie Modulstoerung
                    isControlPointLog = true;
                    break;
                case 160: // Wand Batterie Zylinder Stoerung
                    isControlPointLog = true;
                    break;
                case 161: //Wand BatteriestatusSensoren Stoerung
                    isControlPointLog = true;
                    break;
                case 162: //status geaendert
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRService, logOld.Uint4);
                    break;
                case 171: // Tuer Funkzelle Element0 gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 172: // Tuer Funkzelle Element gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 173: // Tuer Funkzelle Element0 ok
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 174: // Tuer Funkzelle Element0 wird gescannt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 175: // Tuer Status Bericht Fehler
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 176: // Tuer Status Bericht unbekanntes Element
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 177: // Tuer Status Bericht Element von KP getrennt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 178: // Tuer Bat Spannung OK
                    isControlPointLog = true;
                    break;
                case 179: // Tuer Bat Spannung Stoerung
                    isControlPointLog = true;
                    break;
                case 180: // Tuer Modulstoerung
                    isControlPointLog = true;
                    break;
                case 181: // Tuer Zylinder Stoerung
                    isControlPointLog = true;
                    break;
                case 182: // Tuer Status Sensoren Stoerung
                    isControlPointLog = true;
                    break;
                case 183: // Tuer status geaendert
                    isControlPointLog = true;
                    break;
                case 191: // Lese Funkzelle Element0 gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 192: // Lese Funkzelle Element gestoert
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 193: // Lese Funkzelle Element0 ok
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 194: // Lese Funkzelle Element0 wird gescannt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 195: // Lese Status Bericht Fehler
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 196: // Lese Status Bericht unbek. Element
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 197: // Lese Status Bericht Element von KP getrennt
                    isControlPointLog = true;
                    isPersonLog = true;
                    break;
                case 198: // Lese Statusbericht
                    isControlPointLog = true;
                    // Reader status codes 198 and 199 store Uint5 under KP_OidRReader. They are
                    // not person logs, so Uint5 is not also copied as a carrier value.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRReader, logOld.Uint5);
                    break;
                case 199: // Lese Status geaendert
                    isControlPointLog = true;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRReader, logOld.Uint5);
                    break;
                case 200: // Reset Meldung
                    isControlPointLog = true;
                    break;
                case 201: // neue Info von der Komponente
                    isControlPointLog = true;
                    break;
                case 202: // Lese Bat Spannung OK
                    isControlPointLog = true;
                    break;
                // Stacked case labels share one body, so 10001, 10002 and 10003 only mark the
                // entry as a control point log. No label here lists 10004, so that code takes the
                // unmatched path.
                case 10001: // Arbeitspruefung START
                case 10002: // Arbeitspruefung ENDE
                case 10003: // Arbeitspruefung Zeit
                    isControlPointLog = true;
                    break;
                case 10005: // Arbeitspruefung Erfolgreich
                case 10006: // Arbeitspruefung Fehlgeschlagen
                case 10007: // Arbeitspruefung Kontrollpunktfehler
                case 10008: // Arbeitspruefung PC-Fehler 
                    isControlPointLog = true;
                    // A missing slot stays null. A present value goes through an explicit
                    // conversion to ushort. If the slot's type is wider, this narrowing in the
                    // default unchecked context keeps only the low 16 bits, so 70000 would be
                    // stored as 4464 (70000 − 65536).
                    logNew.ChecksumControlPoint = logOld.Uint4 == null ? null : (ushort?)logOld.Uint4;
                    logNew.ChecksumPc = logOld.Uint5 == null ? null : (ushort?)logOld.Uint5;
                    break;
                case 11001: // Backup
                    // Backup code 11001 sets no flag, so no control point, person or operator data
                    // is added. String1 becomes the destination path and Uint1 the progress
                    // result.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.MMT_DestinationFilePath, logOld.String1);
                    logNew.BackupProgressResult = logOld.Uint1;
                    break;
                case 11002: // Backup
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.BKP_PersonFirstName, logOld.String3);
                    break;
                case 11012: // Import
                case 11013: // Import
                case 11014: // Import
                    // The import codes 11012–11014, and the export codes 11030–11041 further down,
                    // all store String4 under the IMPORT_ErrorTextHeader key.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.IMPORT_ErrorTextHeader, logOld.String4);
                    break;
                case 11015: // Import
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.MMT_ImportFilePath, logOld.String1);
                    break;
                case 11030: // Export
                case 11031: // Export
                case 11032: // Export
                case 11040: // Export
                case 11041: // Export
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.IMPORT_ErrorTextHeader, logOld.String4);
                    break;
                case 20001: // System Boot
                    // System boot stores a version as two separate numbers, Uint2 under the major
                    // key and Uint1 under the minor key, plus the revision text from String3. For
                    // example, Uint2 = 4 and Uint1 = 2 are kept as the values 4 and 2, not
                    // combined into one number.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.Stat_SWVMajor, logOld.Uint2);
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.Stat_SWVMinor, logOld.Uint1);
                    logNew.ProgramRevision = logOld.String3;
                    break;
                case 20005: //Server Start
                case 20006: //Server Lite Start
                case 20007: //Offline Start
                case 20010: //Server Ende
                case 20016: //Server Frequenz geloescht
                    // Each of these server lifecycle codes keeps String2 as the server computer
                    // name. Code 20008 below writes the same value in its own case body.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.Stat_ServerComputerName, logOld.String2);
                    break;
                case 20008: // Server Frequenz Id7
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.Stat_ServerComputerName, logOld.String2);
                    break;
                case 20009: //Server Standby
                case 20014:  //Server CAN
                    // For 20009 and 20014, Uint1 goes in through SetOidValue under Stat_StandByOid
                    // rather than as a plain number, and String2 is again the computer name.
                    logNew.SetOidValue( Common.Types.DataContracts.Logs.ElementOidValues.Stat_StandByOid, logOld.Uint1);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.Stat_ServerComputerName, logOld.String2);
                    break;
                case 20011: //Programm-Revision
                    // LicenseIsDemo is assigned only when Uint1 is present. A value of 0 gives
                    // false, any other value such as 1 or 7 gives true, and a missing value leaves
                    // the property as the new entry had it.
                    if( logOld.Uint1.HasValue)
                        logNew.LicenseIsDemo = logOld.Uint1.Value != 0;
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.Stat_NumberOfClients, logOld.Uint2);
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.Stat_NumberOfEmployees, logOld.Uint3);
                    break;
                case 20012: //Programm-Revision
                    // Code 20012 carries only the revision text, taken from String3 as in the boot
                    // case.
                    logNew.ProgramRevision = logOld.String3;
                    break;
                case 20015: // SW-Zeitout ausgeloest
                case 20017: // SW-Funkzeitout ausgeloest
                    // Both timeout codes store Uint4 under the Stat_OldestEntryDayDiff key.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.Stat_OldestEntryDayDiff, logOld.Uint4 );
                    break;
                case 21101: // Aktuelle Anzahl Logs in Serverdatenbank
                    // Log count code 21101 copies Uint1 straight into LogCount, with no null
                    // check, so a missing value is carried across as it is.
                    logNew.LogCount = logOld.Uint1;
                    break;
                case 21201: // Lizenzinformation
                    // License information keeps Uint4 as an OID under LIC_OidRLicenseLog and
                    // String4 under the same error text header key the import and export codes
                    // use.
                    logNew.SetOidValue( Common.Types.DataContracts.Logs.ElementOidValues.LIC_OidRLicenseLog, logOld.Uint4);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.IMPORT_ErrorTextHeader, logOld.String4);
                    break;
                case 21202: // Lizenz-Import
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.LIC_LicenseFeatureValue, logOld.String1);
                    // License import splits String1 into a keyed feature value and String4 into
                    // the ExchangeChannelName property.
                    logNew.ExchangeChannelName = logOld.String4;
                    break;
                case 21203: // Import aus Exchange-Ordner
                    // The three import counters are each copied only when present. A missing
                    // counter keeps the entry's starting value instead of being set from a null.
                    if( logOld.Uint1.HasValue)
                        logNew.NumberOfImportHandled = logOld.Uint1.Value;
                    if( logOld.Uint2.HasValue)
                        logNew.NumberOfImportErrors = logOld.Uint2.Value;
                    if( logOld.Uint3.HasValue)
                        logNew.NumberOfImportWarnings = logOld.Uint3.Value;
                    break;
                case 21204: // Import aus Exchange-Ordner
                case 21205: // Import aus Exchange-Ordner
                case 21206: // Import aus Exchange-Ordner
                    // The three record-level import codes store Uint4 under IMPORT_RecordNumber.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.IMPORT_RecordNumber, logOld.Uint4);
                    break;
                case 23001: // Alarm-Meldekaskade-Eskalationsstufe
                case 23002: // Alarm-Meldekaskade-Eskalationsstufe alle informiert
                    // The escalation codes map String1, String2 and String3 to three different
                    // string keys. They set no flag, so the operator block does not run for them,
                    // even though the first key holds an operator description.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.OPR_OperatorDescription, logOld.String1);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.LIC_LicenseFeature, logOld.String2);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.LIC_LicenseDescription, logOld.String3);
                    break;
                case 15015: // Anlage Scharf
                    // Arming code 15015 stores the controller count from Uint2 under a keyed
                    // number and copies Uint3 into DisarmedAlarms.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_NoOfAlarmController, logOld.Uint2);
                    logNew.DisarmedAlarms = logOld.Uint3;
                    break;
                case 15020: // von Person scharf
                case 15025: // von Person unscharf
                    // Arming or disarming by a person takes the person's OID from Uint3 and the
                    // name from String2, the same slots SetPersonData reads. This case sets no
                    // flag, so it copies them here, and it skips the OID when Uint3 is missing.
                    if( logOld.Uint3.HasValue)
                        logNew.PersonOid = logOld.Uint3.Value;
                    logNew.PersonName = logOld.String2;
                    break;
                case 15021: //anlage scharf ohne Sensorbereitschaft  aktiven alarmen
                case 15022: // anlage scharf mit aktiven alarmen
                case 15023: // anlage unscharf ohne sensorbereitschaft
                case 15024: // anlage unscharf mit aktiven alarmen
                    isControlPointLog = true;
                    // These arm and disarm state codes use the same checksum layout as codes
                    // 10005–10008. Uint4 and Uint5 become the two nullable checksums and are
                    // narrowed to ushort in the same way.
                    logNew.ChecksumControlPoint = logOld.Uint4 == null ? null : (ushort?)logOld.Uint4;
                    logNew.ChecksumPc = logOld.Uint5 == null ? null : (ushort?)logOld.Uint5;
                    break;
                case 15028: // von Zeitabhaengige Aktion scharf / von Zeitabhaengige Aktion unscharf
                    // Time-controlled arming keeps only the time table name, read from String3.
                    logNew.TimeTableName = logOld.String3;
                    break;
                case 15011: // ELA GONG AKTIV
                    isOperatorLog = true;
                    // This code only gets operator data later, so SetControlPointCommonData never
                    // runs for it. The control point OID read here from Uint4 is therefore not
                    // replaced by the Uint2-based value that helper would write.
                    logNew.ControlPointOid = logOld.Uint4 == null ? null : (long?)logOld.Uint4;
                    logNew.ControlPointName = logOld.String1;
                    break;
                case 22001: // in Objektobservation
                    isOperatorLog = true;
                    break;
                case 22002: // aus Objektobservation
                    isOperatorLog = true;
                    break;
                case 22003: // Gefahrenmelder
                case 22004: // Schalterzustand geaendert
                case 22005: // Auswerter gestoert
                    isOperatorLog = true;
                    // Detector and switch codes keep the observed object's OID from Uint4, with
                    // null kept as null, and its name from String1. The operator block then adds
                    // the operator from Uint1, String2 and String3.
                    logNew.ObjectOID = logOld.Uint4 == null ? null : (long?)logOld.Uint4;
                    logNew.ObjectName = logOld.String1;
                    break;
                case 22006: // Video-Alarm
                case 22007: // Repeater ein
                case 22009: // bestaetigt
                case 22010: // unbestaetigt
                case 22014: // Element freigeschlossen
                case 22015: // Element gesperrt
                case 22016: // starteinstellung wiederhergestellt
                case 22018: // in Standardmodus geschaltet
                case 22019: // in T-Modus geschaltet
                case 22020: // veraendert
                case 22021: // Schaltzustand Ein
                case 22022: // Schaltzustand Aus
                    // These operator codes copy no code-specific fields and only receive the
                    // common operator data after the switch.
                    isOperatorLog = true;
                    break;
                case 22017: // Musik Alarm
                    // Code 22017 keeps String1 under the OBS_OperatorInputName key before being
                    // marked as an operator log.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.OBS_OperatorInputName, logOld.String1);
                    isOperatorLog = true;
                    break;
                case 22008: // Backup
                    isOperatorLog = true;
                    // Operator backup code 22008 copies the progress result from Uint1 and the
                    // destination path from String1, the same slots the non-operator backup code
                    // 11001 uses.
                    logNew.BackupProgressResult = logOld.Uint1;
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.MMT_DestinationFilePath, logOld.String1);
                    break;
                case 22012: // Alarm
                case 22013: // alarm gestoert
                    isOperatorLog = true;
                    // Alarm codes 22012 and 22013 take the control point from Uint4 and String1,
                    // and the object type from Uint3. As in code 15011, no control point helper
                    // runs afterwards to replace these.
                    logNew.ControlPointOid = logOld.Uint4 == null ? null : (long?)logOld.Uint4;
                    logNew.ControlPointName = logOld.String1;
                    logNew.OperatorLogObjectType = logOld.Uint3 == null ? null : (long?)logOld.Uint3;
                    break;
                case 22023: // SIM gesendet
                    isOperatorLog = true;
                    // Code 22023 reuses the LIC_LicenseFeatureValue string key for String1.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.LIC_LicenseFeatureValue, logOld.String1);
                    break;
                case 15013: // Anlage FS
                case 15014: // Anlage FSNG
                    isOperatorLog = true;
                    // Codes 15013 and 15014 store Uint5 under KP_OidRGroupList, String3 as the
                    // group name and String1 as the control point name.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRGroupList, logOld.Uint5);
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.KP_GroupName, logOld.String3);
                    logNew.ControlPointName = logOld.String1;
                    break;
                case 15017: // Operatormeldung Theft-Alarm nicht bestaetigt (An, Fehlalarm)
                    isOperatorLog = true;
                    // Code 15017 keeps String3 as the location name; the operator data comes from
                    // the block after the switch.
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.KP_LocationName, logOld.String3);
                    break;
                case 15018: // Diefstalalarm-aktiveren mit ?
                    isOperatorLog = true;
                    // Code 15018 stores Uint5 under KP_OidRTheftParameter.
                    logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.KP_OidRTheftParameter, logOld.Uint5);
                    break;
                case 22027: // startup receiver
                case 22028: // Timeout UWG
                    isOperatorLog = true;
                    // Codes 22027 and 22028 keep only the control point name, read from String1.
                    logNew.ControlPointName = logOld.String1;
                    break;
                case 22029: // Thief Alarm Off
                case 22030: // autostart
                case 22031: // startup idex
                    isOperatorLog = true;
                    // Codes 22029–22031 take the object OID from Uint4, with null kept as null,
                    // and store String1 under the location name key.
                    logNew.ObjectOID = logOld.Uint4 == null ? null : (long?)logOld.Uint4;
                    logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.KP_LocationName, logOld.String1);
                    break;
                case 22032:  // Karte in Beriech Menchwechsel Ein
                case 22033: // Karte in Beriech Menchwechsel Aus
                    // Area change codes read the person from Uint4 and String1, not from the Uint3
                    // and String2 that person logs use. PersonOid is set only when Uint4 is
                    // present, while AreaOid keeps a null as null.
                    if( logOld.Uint4.HasValue)
                        logNew.PersonOid = logOld.Uint4.Value;
                    logNew.AreaOid = logOld.Uint5 == null ? null : (long?)logOld.Uint5;
                    logNew.PersonName = logOld.String1;
                    logNew.AreaName = logOld.String4;
                    isOperatorLog = true;
                    break;
            }

            // The shared steps run after the switch, so anything they write replaces a value a
            // case stored in the same field. The two helpers write separate sets of fields, so
            // their order relative to each other does not change the result.
            if( isControlPointLog)
                SetControlPointCommonData( logNew, logOld);
            if( isPersonLog)
                SetPersonData( logNew, logOld);
            // The disarm data is copied for any log code, but only when the disarm OID is present.
            // Once that check passes, the name and time are copied along even if they are null.
            if( logOld.OperatorDisarmOID != null)
            {
                logNew.OperatorDisarmOID = logOld.OperatorDisarmOID == null ? null : (long?)logOld.OperatorDisarmOID;
                logNew.OperatorDisarmName = logOld.OperatorDisarmName;
                logNew.OperatorDisarmTime = logOld.OperatorDisarmTime;
            }
            // Operator entries keep the operator OID in Uint1, the object type in Uint3, the
            // operator name in String2 and the description in String3. These values are read for
            // every code that set the flag.
            if( isOperatorLog)
            {
                logNew.OperatorOid = logOld.Uint1 == null ? null : (long?)logOld.Uint1;
                logNew.OperatorLogObjectType = logOld.Uint3 == null ? null : (long?)logOld.Uint3;
                logNew.OperatorName = logOld.String2;
                logNew.SetStringValue( Common.Types.DataContracts.Logs.ElementStringValues.OPR_OperatorDescription, logOld.String3);
            }

            // IsAlarm has three states, and only true changes the entry. False and null both leave
            // AlarmType at the new entry's default.
            if( logOld.IsAlarm != null)
            {
                if( logOld.IsAlarm.Value)
                    logNew.AlarmType = Common.Types.DataContracts.Enums.AlarmTypes.Alarm;
            }

            // The concrete dbLogEntry is returned through the ILogEntry interface.
            return logNew;
        }

        /// <summary>
        /// Fills the control point fields shared by every code that set isControlPointLog, reading
        /// only fixed slots: KPunktDateTime, Uint2, Uint6, String1, SecurityLevel and Flags.
        /// </summary>
        static void SetControlPointCommonData(Common.Types.DataContracts.DAO.dbLogEntry logNew, LogEntryOldFormat logOld)
        {
            // ControlPointDateTime is written only when the old timestamp exists, so a missing one
            // leaves the entry's starting value.
            if( logOld.KPunktDateTime != null)
                logNew.ControlPointDateTime = logOld.KPunktDateTime.Value;
            // A missing Uint2 becomes a null ControlPointOid, while a present value is converted
            // to long.
            logNew.ControlPointOid = logOld.Uint2 == null ? null : (long?)logOld.Uint2;
            // Uint6 is copied into ControlPointLid as it is, without the null handling used for
            // the OID.
            logNew.ControlPointLid = logOld.Uint6;
            logNew.ControlPointName = logOld.String1;
            logNew.SecurityLevel = logOld.SecurityLevel;
            // Defaults to false, so a record without flags still gets an explicit false value
            // below.
            bool cardClosesLock = false;
            // Only bit 0 of Flags counts. For example, Flags = 3 (binary 11) gives true, Flags = 2
            // (binary 10) gives false, and any higher bits are ignored.
            if( logOld.Flags != null)
                cardClosesLock = (logOld.Flags.Value & 0x1) == 0x1;
            // The flag is always written for control point logs, including the false default when
            // Flags is null.
            logNew.SetBoolValue( Common.Types.DataContracts.Logs.ElementBoolValues.PSS_CardClosesLock, cardClosesLock);
        }

        /// <summary>
        /// Fills the person fields for codes that set isPersonLog. It reads the carrier from Uint5,
        /// the person OID from Uint3 and the name from String2.
        /// </summary>
        static void SetPersonData( Common.Types.DataContracts.DAO.dbLogEntry logNew, LogEntryOldFormat logOld)
        {
            // The carrier value is stored only when Uint5 is present, so no key is written for a
            // missing carrier.
            if( logOld.Uint5 != null)
                logNew.SetNumberValue( Common.Types.DataContracts.Logs.ElementNumberValues.PRS_Carrier, logOld.Uint5);
            // PersonOid is assigned only when Uint3 has a value, so a missing OID leaves the
            // property as the new entry had it.
            if( logOld.Uint3 != null)
                logNew.PersonOid = logOld.Uint3.Value;
            // The name is always assigned, so a null String2 gives a null PersonName.
            logNew.PersonName = logOld.String2;
        }
    }
}
