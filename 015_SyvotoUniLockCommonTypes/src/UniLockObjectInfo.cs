/*
 * Turns a UniLockObjectType, or an object OID, into a Danish display name, optionally lowercased.
 * The OID overload only resolves the type through UniLockOID.GetTypeFromOID and hands it to the
 * type overload, so both give the same text for the same type. The type overload maps each known
 * value to a fixed string in one switch, then applies the lowercase flag at the end; four cases
 * clear that flag first. Types without a case yield "-".
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Holds no state; results depend on the arguments and, when lowercasing, on the current
    /// culture.
    /// </summary>
    public static class UniLockObjectInfo
    {
        /// <summary>
        /// Convert UniLockObjectType to name (in Danish)
        /// </summary>
        /// <param name="objectType">Objecttype</param>
        /// <param name="toLower">Return tekst in lowercase</param>
        public static string GetObjectTypeName(UniLockObjectType objectType, bool toLower = false)
        {
            // Assigned on every switch path, including default, so it is never null when the
            // lowercase step runs.
            string name;

            switch (objectType)
            {
                case UniLockObjectType.DASGruppe:
                    name = "DAS gruppe";
                    // Clearing toLower here makes this name and the next three (ID kort, K-punkt,
                    // Område) come back exactly as written even when the caller asks for
                    // lowercase; for example IDCard with toLower true still returns "ID kort",
                    // while Person with toLower true returns "person".
                    toLower = false;
                    break;

                case UniLockObjectType.IDCard:
                    name = "ID kort";
                    toLower = false;
                    break;

                case UniLockObjectType.KPunkt:
                    name = "K-punkt";
                    toLower = false;
                    break;

                case UniLockObjectType.Area:
                    name = "Område";
                    toLower = false;
                    break;

                // From here on the flag is left as passed, so these names are lowercased on
                // request.
                case UniLockObjectType.Person:
                    name = "Person";
                    break;

                case UniLockObjectType.PersonGruppe:
                    name = "Gruppe";
                    break;

                case UniLockObjectType.IndstillingsOmgivelse:
                    name = "Indstillinger";
                    break;

                case UniLockObjectType.Operator:
                    name = "Operatør";
                    break;

                case UniLockObjectType.Tidstabel:
                    name = "Tidstabel";
                    break;

                case UniLockObjectType.SikkerhedsniveauTidstabel:
                    name = "Sikkerhedsniveau tidstabel";
                    break;

                case UniLockObjectType.SpecialdagsKalender:
                    name = "Specialdagskalender";
                    break;

                case UniLockObjectType.TidsPeriode:
                    name = "Tidsperiode";
                    break;

                case UniLockObjectType.UndtagelsesPeriode:
                    name = "Delt undtagelsesperiode";
                    break;

                // The three obsolete group types share one label with LokalitetsForbindelse, so
                // the returned text alone cannot tell them apart.
                case UniLockObjectType.TidsbestemtIPLokalitetsGruppe_OBSOLETE:
                case UniLockObjectType.ModemLokalitetsGruppe_OBSOLETE:
                case UniLockObjectType.IPModemLokalitetsGruppe_OBSOLETE:
                    name = "Lokalitetsforbindelse";
                    break;

                case UniLockObjectType.Lokalitet:
                    name = "Lokalitet";
                    break;

                case UniLockObjectType.LokalitetsForbindelse:
                    name = "Lokalitetsforbindelse";
                    break;

                case UniLockObjectType.GyldighedsPeriode:
                    name = "Gyldighedsperiode";
                    break;

                case UniLockObjectType.AdgangsRettighed:
                    name = "Adgangsrettighed";
                    break;

                case UniLockObjectType.Afdeling:
                    name = "Afdeling";
                    break;

                case UniLockObjectType.License:
                    name = "Licens";
                    break;

                case UniLockObjectType.AngivelseAfBilledemappen:
                    name = "Angivelse af billedmappe";
                    break;

                case UniLockObjectType.DataExchangeImport:
                    name = "Import af data";
                    break;
                    
                case UniLockObjectType.DataExchangeExport:
                    name = "Eksport af data";
                    break;
                    
                // Settings objects here and below use the prefix "Indstillinger, " followed by a
                // specific area, so a new settings type should follow the same pattern.
                case UniLockObjectType.DataExchange:
                    name = "Indstillinger, import/eksport af data";
                    break;

                case UniLockObjectType.NoegleDataPinKoder:
                    name = "Nøgledata og PIN-kode";
                    break;

                case UniLockObjectType.Stamdata:
                    name = "Person stamdata";
                    break;

                case UniLockObjectType.UdfyldningAfSoegenavn:
                    name = "Udfyldning af søgenavn";
                    break;

                case UniLockObjectType.PersonMasterFieldNaming:
                    name = "Indstillinger, person stamdata";
                    break;

                case UniLockObjectType.WebKontrol:
                    name = "Indstillinger, webadgang";
                    break;

                case UniLockObjectType.LogDBCleanup:
                    name = "Indstillinger, log-database oprydning";
                    break;

                case UniLockObjectType.PersonSearchNameSetup:
                    name = "Indstillinger, udfyldning af søgenavn";
                    break;

                case UniLockObjectType.Language:
                    name = "Indstillinger, sprog";
                    break;

                case UniLockObjectType.PollerUserAccount:
                    name = "Indstillinger, brugerkonto";
                    break;

                case UniLockObjectType.PersonPicturePathSetup:
                    name = "Indstillinger, angivelse af billedmappe";
                    break;

                case UniLockObjectType.BackupSettings:
                    name = "Indstillinger, backup";
                    break;

                case UniLockObjectType.WebAPI:
                    name = "Indstillinger, WebAPI";
                    break;

                case UniLockObjectType.VideoServer:
                    name = "Videoserver";
                    break;

                case UniLockObjectType.OperatorGroup: // Operatørgruppe (OPG)
                    name = "Operatørgruppe";
                    break;

                case UniLockObjectType.Task:
                    name = "Opgave";
                    break;

                // Any enum value without a case falls through to "-" rather than throwing.
                default:
                    name = "-";
                    break;
            }

            // Lowercasing runs last, after the switch has had the chance to clear the flag;
            // name.ToLower uses the current culture, so Ø and Å become ø and å.
            if (toLower == false)
            {
                return name;
            }
            else
            {
                return name.ToLower();
            }
        }

        /// <summary>
        /// Convert UniLockObjectType to name (in Danish)
        /// </summary>
        /// <param name="objectOID">Objects OID</param>
        /// <param name="toLower">Return tekst in lowercase</param>
        public static string GetObjectTypeName(UInt32 objectOID, bool toLower = false)
        {
            // GetTypeFromOID decides which type the OID maps to; the lowercase flag is passed
            // through unchanged, so the per-type exceptions above still apply.
            return GetObjectTypeName(UniLockOID.GetTypeFromOID(objectOID), toLower);
        }

    }
}
