/*
 * Turns a stored log entry into a short Danish text that a person can read.
 * ActivityLogUtils.GetPollingLogCategory first sorts the entry's LogNumber into a
 * PollingLogCategory. One switch over that category then picks a fixed literal. No state is kept
 * between calls, so calls can come in any order and the same category always gives the same text.
 * A category with no case here falls to the default text "N/A".
 */
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types
{
    public static partial class LogEntryFormatter
    {
        /// <summary>
        /// Gets log text from log description.
        /// </summary>
        /// <param name="log">Log to convert the log number from</param>
        /// <param name="skipAssert">Skip the assertion</param>
        /// <returns>The log description</returns>
        public static string LogTextFromLog(dbLogEntry log, bool skipAssert = false)
        {
            // This is the fallback text, and it is returned unchanged when the category reaches
            // the default branch. Every case only overwrites this variable and then breaks, so the
            // method never returns null or an empty string.
            var result = "N/A";

            // From here on only the category counts, and the raw LogNumber is not read again. Two
            // entries with different numbers that GetPollingLogCategory puts in the same category
            // get the same text, and any detail held only in the number does not reach the result.
            var lCat = ActivityLogUtils.GetPollingLogCategory(log.LogNumber);

            // Each case sets exactly one literal and breaks, with nothing computed or formatted,
            // so the text depends on the category alone. For example, an entry sorted as
            // DoorLocked leaves the switch with "Dør låst", while one sorted into a category
            // missing from this list keeps "N/A".
            switch (lCat)
            {
                // Unsupported and Undefined are categories of their own and have their own texts.
                // So they can be told apart from an unlisted category, which gives "N/A" instead.
                case PollingLogCategory.Unsupported:
                    result = "Uunderstøttet logtype";
                    break;
                case PollingLogCategory.Undefined:
                    result = "Udefineret logtype";
                    break;
                // The cases from here to WrongPinFiveTimes cover DAS state, door state, supply
                // switching, log and checksum problems, input levels, key and PIN rejections, and
                // clock events. None of these texts names who caused the event.
                case PollingLogCategory.AssaultcodeUsed:
                    result = "Overfaldskode er anvendt";
                    break;
                case PollingLogCategory.DasArmed:
                    result = "DAS tilkoblet";
                    break;
                case PollingLogCategory.DasBuyingTimeOutreaderDoesNotUnlock:
                    result = "DAS købetid";
                    break;
                // This literal ends in a space, unlike the others. The exact returned value
                // includes that space, so any code that compares these strings, or puts text after
                // this one, sees it.
                case PollingLogCategory.DasInputAlarm:
                    result = "DAS tilbagemelding indgang ";
                    break;
                case PollingLogCategory.DasPrealarmStarted:
                    result = "DAS pre-alarm startet";
                    break;
                // DasTimerArmsAt has exactly the same text as OperatorActionArmAlarmTimed further
                // down. The returned string alone cannot show which of the two categories was hit.
                case PollingLogCategory.DasTimerArmsAt:
                    result = "DAS tidsforskudt tilkobling aktiveret";
                    break;
                case PollingLogCategory.DasTimerReset:
                    result = "DAS tidsforskudt tilkobling nulstillet";
                    break;
                case PollingLogCategory.DasTimerProgrammed:
                    result = "DAS timer programmeret";
                    break;
                case PollingLogCategory.DasUnarmed:
                    result = "DAS frakoblet";
                    break;
                case PollingLogCategory.DoorClosedAfterAlarm:
                    result = "Dør lukket";
                    break;
                case PollingLogCategory.DoorForcedOpen:
                    result = "Dør tvangsåbnet";
                    break;
                case PollingLogCategory.DoorLocked:
                    result = "Dør låst";
                    break;
                case PollingLogCategory.DoorNotClosed:
                    result = "Dør ikke lukket";
                    break;
                case PollingLogCategory.DoorUnlocked:
                    result = "Dør oplåst";
                    break;
                // "primær forsyning" is used for ChangedToPowerOperation and "backup forsyning"
                // for ChangedToBatteryOperation. These two texts differ only in that word, so both
                // should be kept in step when either one is reworded.
                case PollingLogCategory.ChangedToPowerOperation:
                    result = "Skift til primær forsyning";
                    break;
                case PollingLogCategory.ChangedToBatteryOperation:
                    result = "Skift til backup forsyning";
                    break;
                case PollingLogCategory.DoorcomputerShutdown:
                    result = "Låsecomputer slukket/resat";
                    break;
                case PollingLogCategory.OverrunInLog:
                    result = "Overrun i log";
                    break;
                case PollingLogCategory.ChecksumErrorInControlPoint:
                    result = "Checksumfejl i k-punkt";
                    break;
                case PollingLogCategory.InputLevelLow:
                    result = "Indgang lav";
                    break;
                case PollingLogCategory.InputLevelHigh:
                    result = "Indgang høj";
                    break;
                case PollingLogCategory.KeyRejected:
                    result = "Nøgle afvist";
                    break;
                case PollingLogCategory.SecuritylevelChanged:
                    result = "Skift af sikkerhedsniveau";
                    break;
                // The asterisks are literal characters in the returned text, not a pattern or
                // placeholder. StarInput gives one and StarStarInput gives two.
                case PollingLogCategory.StarInput:
                    result = "*-funktion";
                    break;
                case PollingLogCategory.StarStarInput:
                    result = "**-funktion";
                    break;
                case PollingLogCategory.TimeAdjusted:
                    result = "Ur justeret";
                    break;
                case PollingLogCategory.TimeChanged:
                    result = "Ur er stillet";
                    break;
                case PollingLogCategory.TimeChanging:
                    result = "Ur stilles";
                    break;
                case PollingLogCategory.WrongPin:
                    result = "Forkert PIN-kode";
                    break;
                case PollingLogCategory.WrongPinFiveTimes:
                    result = "Fem forkerte PIN-koder";
                    break;
                // The OperatorAction cases run down to
                // OperatorActionRemovedControlPointFromPersonGroup. Many of their texts end in "af
                // operatør" ("by operator"), but several do not, such as the object, folder
                // sharing, license, cleanup, recalculation and group cases. So the wording alone
                // does not show that the entry came from an operator action.
                case PollingLogCategory.OperatorActionSendingUnlockDoor:
                    result = "Dør oplåst af operatør";
                    break;
                case PollingLogCategory.OperatorActionActivateOutput:
                    result = "Udgang aktiveret af operatør";
                    break;
                case PollingLogCategory.OperatorActionDeactivateOutput:
                    result = "Udgang deaktiveret af operatør";
                    break;
                case PollingLogCategory.OperatorActionArmAlarm:
                    result = "DAS tilkoblet af operatør";
                    break;
                // Unlike the ArmAlarm and UnarmAlarm cases around it, this operator case has no
                // "af operatør" suffix. It returns the same text as DasTimerArmsAt.
                case PollingLogCategory.OperatorActionArmAlarmTimed:
                    result = "DAS tidsforskudt tilkobling aktiveret";
                    break;
                case PollingLogCategory.OperatorActionUnarmAlarm:
                    result = "DAS frakoblet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPersonRemovedFromArea:
                    result = "Person flyttet ud af område";
                    break;
                case PollingLogCategory.OperatorActionPersonAddedToArea:
                    result = "Person flyttet ind i område";
                    break;
                case PollingLogCategory.OperatorActionLogIn:
                    result = "Log ind af operatør";
                    break;
                case PollingLogCategory.OperatorActionLogOut:
                    result = "Log ud af operatør";
                    break;
                case PollingLogCategory.OperatorActionLogInFailed:
                    result = "Log ind af operatør afvist";
                    break;
                case PollingLogCategory.OperatorActionObjectCreate:
                    result = "Objekt oprettet";
                    break;
                case PollingLogCategory.OperatorActionObjectUpdate:
                    result = "Objekt ændret";
                    break;
                case PollingLogCategory.OperatorActionObjectDelete:
                    result = "Objekt slettet";
                    break;
                // The operator attach and detach texts are the same as those of the
                // DatabaseAttached and DatabaseDetached cases further down. Use the category, not
                // the text, when the source of the event matters.
                case PollingLogCategory.OperatorActionDatabaseAttach:
                    result = "Database tilkoblet";
                    break;
                case PollingLogCategory.OperatorActionDatabaseDetach:
                    result = "Database frakoblet";
                    break;
                case PollingLogCategory.OperatorActionDatabaseBackup:
                    result = "Backup af database startet af operatør";
                    break;
                case PollingLogCategory.OperatorActionDatabaseMaintain:
                    result = "Database vedligeholdt af operatør";
                    break;
                case PollingLogCategory.OperatorActionDatabaseEmpty:
                    result = "Database tømt af operatør";
                    break;
                // OperatorActionImportNoLicense returns "Import afsluttet", the same text as
                // DataExchangeImportSummary near the end of the switch.
                case PollingLogCategory.OperatorActionImportNoLicense:
                    result = "Import afsluttet";
                    break;
                case PollingLogCategory.OperatorActionPollingStartedGeneral:
                    result = "Polling startet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollingStoppedGeneral:
                    result = "Polling stoppet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollingStartedOfControlPoint:
                    result = "Polling af k-punkt startet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollingStoppedOfControlPoint:
                    result = "Polling af k-punkt stoppet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollingStartedOfLocality:
                    result = "Polling af lokalitet startet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollingStoppedOfLocality:
                    result = "Polling af lokalitet stoppet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollerServiceStart:
                    result = "PollerService startet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollerServiceStop:
                    result = "PollerService stoppet af operatør";
                    break;
                case PollingLogCategory.OperatorActionPollerServiceUnload:
                    result = "PollerService unloaded af operatør";
                    break;
                case PollingLogCategory.OperatorActionFolderSharing:
                    result = "Mappedeling ændret";
                    break;
                case PollingLogCategory.OperatorActionLicenseUpdateFromWeb:
                    result = "Licensfil hentet fra Internet";
                    break;
                case PollingLogCategory.OperatorActionLicenseUpdateFromDisk:
                    result = "Licensfil hentet fra medie";
                    break;
                // This gives the same text as LicenseState below, so a license change made by an
                // operator and a license state report look the same.
                case PollingLogCategory.OperatorActionLicenseUpdate:
                    result = "Licens ændret";
                    break;
                // This gives the same text as LogDatabaseCleanupStarted below. The matching
                // finished event, LogDatabaseCleanupDone, has no operator case here.
                case PollingLogCategory.OperatorActionLogDbCleanup:
                    result = "Database oprydning startet";
                    break;
                case PollingLogCategory.OperatorActionRecalculateChecksums:
                    result = "Genberegning startet";
                    break;
                case PollingLogCategory.OperatorActionPersonAddedToGroup:
                    result = "Person tilføjet til gruppe";
                    break;
                case PollingLogCategory.OperatorActionPersonRemovedFromGroup:
                    result = "Person fjernet fra gruppe";
                    break;
                // The direct-access texts say whether a person's direct access to a k-punkt was
                // "tildelt" (granted) or "fjernet" (removed). The two group cases after them use
                // "tilføjet" and "fjernet" for the same kind of change.
                case PollingLogCategory.OperatorActionPersonAddedDirectlyToControlPoint:
                    result = "Persons direkte adgang i k-punkt tildelt";
                    break;
                case PollingLogCategory.OperatorActionPersonRemovedFromDirectControlPointAccess:
                    result = "Persons direkte adgang i k-punkt fjernet";
                    break;
                case PollingLogCategory.OperatorActionAddedControlPointToPersonGroup:
                    result = "K-punkt tilføjet til persongruppe";
                    break;
                case PollingLogCategory.OperatorActionRemovedControlPointFromPersonGroup:
                    result = "K-punkt fjernet fra persongruppe";
                    break;
                // From here the cases are system and polling events with no operator wording. The
                // texts use "k-punkt" for the ControlPoint categories and "lokalitet" for the
                // Gateway categories, as the operator cases above do. A change to either word has
                // to be made in both places for the texts to match.
                case PollingLogCategory.ControlPointOnline:
                    result = "K-punkt gået on-line";
                    break;
                case PollingLogCategory.ControlPointOffline:
                    result = "K-punkt gået off-line";
                    break;
                // This text differs from the ControlPointOffline text only by the missing "gået".
                // GatewayOffline and GatewayGoneOffline further down follow the same pattern.
                case PollingLogCategory.ControlPointOfflinePollingStart:
                    result = "K-punkt off-line";
                    break;
                // This text and the ChecksumErrorInPc text end in "opdateres automatisk" ("updated
                // automatically"). The earlier ChecksumErrorInControlPoint text has no such
                // ending.
                case PollingLogCategory.ChecksumDifferencePcToControlPoint:
                    result = "Checksumforskel i k-punkt, opdateres automatisk";
                    break;
                case PollingLogCategory.RamNotInstalled:
                    result = "RAM-modul mangler";
                    break;
                case PollingLogCategory.TooManyItems:
                    result = "Maks. antal overskredet";
                    break;
                case PollingLogCategory.DatabaseBackup:
                    result = "Backup af database";
                    break;
                case PollingLogCategory.DelayedDatabaseBackup:
                    result = "Backup af database udskudt";
                    break;
                // PersonValidityPeriodChanged reports only that the validity changed. The new
                // period is not part of the text, because nothing from the entry besides its
                // category is used.
                case PollingLogCategory.PersonValidityPeriodChanged:
                    result = "Persons gyldighed ændret";
                    break;
                case PollingLogCategory.ChecksumErrorInPc:
                    result = "Checksumfejl i pc, opdateres automatisk";
                    break;
                case PollingLogCategory.KeysChangedInControlPoint:
                    result = "Nøgler ændres i k-punkt";
                    break;
                case PollingLogCategory.SendingToControlPoint:
                    result = "Sender til k-punkt";
                    break;
                case PollingLogCategory.PollerServiceStarted:
                    result = "PollerService startet";
                    break;
                case PollingLogCategory.PollerServiceStopped:
                    result = "PollerService stoppet";
                    break;
                case PollingLogCategory.PollingStarted:
                    result = "Polling startet";
                    break;
                case PollingLogCategory.PollingStopped:
                    result = "Polling stoppet";
                    break;
                // The gateway polling texts match the operator locality polling texts without the
                // "af operatør" suffix. The plain PollingStarted and PollingStopped cases above
                // name no k-punkt or lokalitet at all.
                case PollingLogCategory.PollingStartedGateway:
                    result = "Polling af lokalitet startet";
                    break;
                case PollingLogCategory.PollingStoppedGateway:
                    result = "Polling af lokalitet stoppet";
                    break;
                case PollingLogCategory.ConnectionError:
                    result = "Kan ikke åbne forbindelse til lokalitet";
                    break;
                // GatewayGoneOffline and GatewayGoneOnline use "gået" for the change of state,
                // just as the ControlPointOnline and ControlPointOffline texts do.
                case PollingLogCategory.GatewayGoneOffline:
                    result = "Lokalitet gået off-line";
                    break;
                case PollingLogCategory.GatewayGoneOnline:
                    result = "Lokalitet gået on-line";
                    break;
                case PollingLogCategory.GatewayOffline:
                    result = "Lokalitet off-line";
                    break;
                case PollingLogCategory.AutomaticAlarmReset:
                    result = "Alarmer afstillet automatisk";
                    break;
                case PollingLogCategory.PcTimeAdjusted:
                    result = "Computerens tidspunkt er blevet ændret";
                    break;
                case PollingLogCategory.SystemResourcesLow:
                    result = "Systemressourcer lave";
                    break;
                // DatabaseDetached and DatabaseAttached share their texts with the operator
                // database cases above. An entry from either source reads the same to a user.
                case PollingLogCategory.DatabaseDetached:
                    result = "Database frakoblet";
                    break;
                case PollingLogCategory.DatabaseAttached:
                    result = "Database tilkoblet";
                    break;
                case PollingLogCategory.LogDatabaseCleanupDone:
                    result = "Database oprydning afsluttet";
                    break;
                case PollingLogCategory.LogDatabaseCleanupStarted:
                    result = "Database oprydning startet";
                    break;
                // LicenseState always returns "Licens ændret", whatever the state carried by the
                // entry is. That state does not appear in the text.
                case PollingLogCategory.LicenseState:
                    result = "Licens ændret";
                    break;
                // Success gives "Opdatering af enhed" and failure adds "fejlede". The category
                // name FirmwareUpdateSucess is used exactly as it is spelled in
                // PollingLogCategory.
                case PollingLogCategory.FirmwareUpdateSucess:
                    result = "Opdatering af enhed";
                    break;
                case PollingLogCategory.FirmwareUpdateFailed:
                    result = "Opdatering af enhed fejlede";
                    break;
                // Webserver and WebAPI each have their own start, stop and failure texts. The
                // failure texts are "fejlede" for the webserver and "fejl" for the WebAPI.
                case PollingLogCategory.WebserverFailedToOpen:
                    result = "Webserver fejlede";
                    break;
                case PollingLogCategory.WebserverStartedSuccess:
                    result = "Webserver startet";
                    break;
                case PollingLogCategory.WebserverStoppedSuccess:
                    result = "Webserver stoppet";
                    break;
                case PollingLogCategory.WebApiStartupFailed:
                    result = "WebAPI fejl";
                    break;
                case PollingLogCategory.WebApiStartedSuccess:
                    result = "WebAPI startet";
                    break;
                case PollingLogCategory.WebApiStoppedSuccess:
                    result = "WebAPI stoppet";
                    break;
                // The expiring and expired certificate texts differ only by the added "fejl".
                // Neither text includes an expiry time, since no entry data other than the
                // category is used.
                case PollingLogCategory.WebApiCertificateExpiring:
                    result = "WebAPI certifikat";
                    break;
                case PollingLogCategory.WebApiCertificateExpired:
                    result = "WebAPI certifikat fejl";
                    break;
                // The area cases cover an anti-passback violation, a person arriving in or leaving
                // an area, and an expired stay time. They carry no person or area name, only the
                // event type.
                case PollingLogCategory.AreaAntipassbackViolationDetected:
                    result = "Anti-passback overtrådt";
                    break;
                case PollingLogCategory.PersonArrivedInArea:
                    result = "Person ankom i område";
                    break;
                case PollingLogCategory.PersonLeftArea:
                    result = "Person forlod område";
                    break;
                case PollingLogCategory.AreaStayTimeExpired:
                    result = "Opholdstid udløbet";
                    break;
                // ClientConnected and ClientDisconnected are worded as the client being started or
                // stopped on the pc. This describes what the user sees, not the connection itself.
                case PollingLogCategory.ClientConnected:
                    result = "Klient startet på pc";
                    break;
                case PollingLogCategory.ClientDisconnected:
                    result = "Klient stoppet på pc";
                    break;
                // The DataExchange cases have only an error text for export, but started, summary
                // and error texts for import. DataExchangeImportSummary shares "Import afsluttet"
                // with OperatorActionImportNoLicense.
                case PollingLogCategory.DataExchangeExportError:
                    result = "Eksport fejlede";
                    break;
                case PollingLogCategory.DataExchangeImportStarted:
                    result = "Import startet";
                    break;
                case PollingLogCategory.DataExchangeImportSummary:
                    result = "Import afsluttet";
                    break;
                case PollingLogCategory.DataExchangeImportError:
                    result = "Import fejlede";
                    break;
                // Any category without a case above leaves result as "N/A". This includes any
                // value GetPollingLogCategory returns that is not listed here. A new category
                // therefore needs its own case here, or its entries will show as "N/A".
                default:
                    break;
            }

            // The result is always one of the literals above or "N/A". It is never built from the
            // entry's own fields, so callers can show it as it is or compare it against these
            // fixed strings.
            return result;
        }
    }
}
