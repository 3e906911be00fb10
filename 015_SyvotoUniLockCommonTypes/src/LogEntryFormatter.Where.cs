/*
 * Turns a stored log entry into the short text shown as where the entry came from, choosing the
 * source only by the entry's log number. The single method switches over the log number and sorts
 * the numbers into case lists. Each list copies one source into the result: the control point,
 * locality, area, computer or exchange channel name, a string value read from the entry by key, or
 * an empty string. Numbers outside every list keep a dash, while some listed numbers yield an
 * empty string, so callers can get two different "no location" results. It reads only the entry
 * passed in and keeps no state, so calls need no particular order.
 */
using Syvoto.UniLock.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;

namespace Syvoto.UniLock.Common.Types
{
    public static partial class LogEntryFormatter
    {
        /// <summary>
        /// Returns the location text for one entry. The entry must not be null, since log.LogNumber
        /// is read before any branch runs. Most branches copy a single field as it is; only the web
        /// API and client branches read a keyed string value, and only the client branch adds text
        /// of its own around it.
        /// </summary>
        public static string GetWhereFromLog(dbLogEntry log)
        {
            // Fallback for any log number that no case lists, including any enum member not placed
            // in a group below. It differs from the empty string given by the last group and by
            // the external web service case, so a "-" in the output marks a number with no mapping
            // here.
            string whereFrom = "-";
            // There is no default branch, so whereFrom is only overwritten for listed numbers. A
            // log number may appear in just one case list. Listing it twice, or listing two enum
            // members that share an underlying value, is a compile error. Moving a number to
            // another group therefore means removing it from its old list.
            switch (log.LogNumber)
            {
                // Events raised by or about a single control point report that control point's
                // name. These include door lock and unlock, rejected keys and PINs, star inputs,
                // DAS arming and prealarm changes, checksum and sending events, and area presence
                // and antipassback events.
                case PollingLogNumber.DoorUnlockedCommonPIN:
                case PollingLogNumber.DoorUnlockedKeyOrPIN:
                case PollingLogNumber.DoorUnlockedKey:
                case PollingLogNumber.DoorUnlockedKeyAndPIN:
                case PollingLogNumber.DoorUnlockedSecuritylevel:
                case PollingLogNumber.DoorUnlockedDAS:
                case PollingLogNumber.DoorLockedCommonPIN:
                case PollingLogNumber.DoorLockedKeyOrPIN:
                case PollingLogNumber.DoorLockedKey:
                case PollingLogNumber.DoorLockedKeyAndPIN:
                case PollingLogNumber.DoorLockedSecuritylevel:
                case PollingLogNumber.DoorLockedDAS:
                case PollingLogNumber.DoorUnlockedTimeCommonPIN:
                case PollingLogNumber.DoorUnlockedTimeKeyOrPIN:
                case PollingLogNumber.DoorUnlockedTimeKey:
                case PollingLogNumber.DoorUnlockedTimeKeyAndPIN:
                case PollingLogNumber.DoorUnlockedEgressButton:
                case PollingLogNumber.DoorUnlockedTimeKeyOrPINOutreader:
                case PollingLogNumber.SecuritylevelChangedWasUnlocked:
                case PollingLogNumber.SecuritylevelChangedWasLocked:
                case PollingLogNumber.LogcardDoorWasLocked:
                case PollingLogNumber.LogcardDoorWasUnlocked:
                case PollingLogNumber.LogcardDoorWasLockedOutreader:
                case PollingLogNumber.LogcardDoorWasUnlockedOutreader:
                case PollingLogNumber.AssaultcodeUsed:
                case PollingLogNumber.WrongPIN:
                case PollingLogNumber.WrongPINOutreader:
                case PollingLogNumber.WrongPINFiveTimes:
                case PollingLogNumber.WrongPINFiveTimesOutreader:
                case PollingLogNumber.KeyRejectedNoAccessDoorWasLocked:
                case PollingLogNumber.KeyRejectedNoAccessDoorWasUnlocked:
                case PollingLogNumber.KeyRejectedNoAccessDoorWasLockedOutreader:
                case PollingLogNumber.KeyRejectedNoAccessDoorWasUnlockedOutreader:
                case PollingLogNumber.KeyRejectedNoPINDoorWasLocked:
                case PollingLogNumber.KeyRejectedNoPINDoorWasUnlocked:
                case PollingLogNumber.KeyRejectedTimetableDoorWasLocked:
                case PollingLogNumber.KeyRejectedTimetableDoorWasUnlocked:
                case PollingLogNumber.KeyRejectedSecuritylevelDoorWasLocked:
                case PollingLogNumber.KeyRejectedSecuritylevelDoorWasUnlocked:
                case PollingLogNumber.KeyRejectedPINNotEnteredDoorWasLocked:
                case PollingLogNumber.KeyRejectedPINNotEnteredDoorWasUnlocked:
                case PollingLogNumber.KeyRejectedDoorWasUnlockedOutreader:
                case PollingLogNumber.KeyRejectedNotMasterKeyDoorWasLocked:
                case PollingLogNumber.KeyRejectedNotMasterKeyDoorWasUnlocked:
                case PollingLogNumber.DoorNotClosed:
                case PollingLogNumber.DoorClosedAfterAlarm:
                case PollingLogNumber.DoorForcedOpen:
                case PollingLogNumber.ChangedToPowerOperation:
                case PollingLogNumber.ChangedToBatteryOperation:
                case PollingLogNumber.DoorcomputerShutdown:
                case PollingLogNumber.TimeChanging:
                case PollingLogNumber.TimeChanged:
                case PollingLogNumber.TimeAdjustedToDST:
                case PollingLogNumber.TimeAdjustedToNormalTime:
                case PollingLogNumber.ChecksumErrorInControlPointKeys:
                case PollingLogNumber.ChecksumErrorInControlPointTimetables:
                case PollingLogNumber.ChecksumErrorInControlPointSecuritylevel:
                case PollingLogNumber.ChecksumErrorInControlPointOperation:
                case PollingLogNumber.ChecksumErrorInControlPointIDNumber:
                case PollingLogNumber.OverrunInLog:
                case PollingLogNumber.InputLevelLow:
                case PollingLogNumber.InputLevelHigh:
                case PollingLogNumber.StarInput:
                case PollingLogNumber.StarInputOutreader:
                case PollingLogNumber.StarStarInput:
                case PollingLogNumber.StarStarInputOutreader:
                case PollingLogNumber.DASUnarmedCommonPIN:
                case PollingLogNumber.DASUnarmedCommonPINExternal:
                case PollingLogNumber.DASUnarmedCommonPINExternalSubDAS:
                case PollingLogNumber.DASUnarmedKeyAndOrPIN:
                case PollingLogNumber.DASUnarmedKeyOrPINOutreader:
                case PollingLogNumber.DASUnarmedKeyAndOrPINExternal:
                case PollingLogNumber.DASUnarmedKeyAndOrPINExternalSubDAS:
                case PollingLogNumber.DASUnarmedByAlarm:
                case PollingLogNumber.DASUnarmedByAlarmExternal:
                case PollingLogNumber.DASUnarmedByAlarmExternalSubDAS:
                case PollingLogNumber.DASUnarmedWorkingHoursStarted:
                case PollingLogNumber.DASArmedStarNumber:
                case PollingLogNumber.DASArmedStarNumberOutreader:
                case PollingLogNumber.DASArmedStarNumberTotalArm:
                case PollingLogNumber.DASArmedStarNumberTotalArmOutreader:
                case PollingLogNumber.DASArmedStarNumberExternal:
                case PollingLogNumber.DASArmedStarNumberExternalTotalArm:
                case PollingLogNumber.DASArmedStarNumberExternalSuperDAS:
                case PollingLogNumber.DASArmedByAlarm:
                case PollingLogNumber.DASArmedByAlarmExternal:
                case PollingLogNumber.DASArmedByAlarmExternalSuperDAS:
                case PollingLogNumber.DASArmedAfterPrealarm:
                case PollingLogNumber.DASArmedSecuritylevelChanged:
                case PollingLogNumber.DASPrealarmStartedStarNumber:
                case PollingLogNumber.DASPrealarmStartedStarNumberOutreader:
                case PollingLogNumber.DASPrealarmStartedStarNumberTotalArm:
                case PollingLogNumber.DASPrealarmStartedStarNumberTotalArmOutreader:
                case PollingLogNumber.DASPrealarmStartedStarNumberExternal:
                case PollingLogNumber.DASPrealarmStartedStarNumberExternalTotalArm:
                case PollingLogNumber.DASPrealarmStartedStarNumberExternalSuperDAS:
                case PollingLogNumber.DASPrealarmStartedWorkingHoursEnded:
                case PollingLogNumber.DASPrealarmStartedBuyingTimeExpired:
                case PollingLogNumber.DASPrealarmStartedLibero:
                case PollingLogNumber.DASPrealarmStartedTimer:
                case PollingLogNumber.DASPrealarmStartedOverDASWorkingHoursEnded:
                case PollingLogNumber.DASPrealarmStartedOverDASLibero:
                case PollingLogNumber.DASTimerProgrammed:
                case PollingLogNumber.DASTimerProgrammedOutreader:
                case PollingLogNumber.DASTimerProgrammedTotalArm:
                case PollingLogNumber.DASTimerProgrammedTotalArmOutreader:
                case PollingLogNumber.DASTimerProgrammedExternal:
                case PollingLogNumber.DASTimerProgrammedExternalTotalArm:
                case PollingLogNumber.DASTimerProgrammedExternalSuperDAS:
                case PollingLogNumber.DASTimerArmsAt:
                case PollingLogNumber.DASTimerReset:
                case PollingLogNumber.DASBuyingTimeOutreaderDoesNotUnlock:
                case PollingLogNumber.DASInputAlarmArmed:
                case PollingLogNumber.DASInputAlarmUnarmed:
                case PollingLogNumber.ControlPointOnline:
                case PollingLogNumber.ControlPointOffline:
                case PollingLogNumber.ControlPointOfflinePollingStart:
                case PollingLogNumber.ChecksumDifferencePcToControlPointOperation:
                case PollingLogNumber.ChecksumDifferencePcToControlPointKeys:
                case PollingLogNumber.ChecksumDifferencePcToControlPointTimetables:
                case PollingLogNumber.ChecksumDifferencePcToControlPointSecurityLevel:
                case PollingLogNumber.NotEnoughRoomForKeys:
                case PollingLogNumber.TooManyTimeTablesInControlPoint:
                case PollingLogNumber.RAMNotInstalled:
                case PollingLogNumber.PersonAllDeletedInKPunkt:
                case PollingLogNumber.SendingTimetable:
                case PollingLogNumber.SendingSecuritylevelTimetable:
                case PollingLogNumber.SendingAllTimetables:
                case PollingLogNumber.SendingSpecialdayCalendar:
                case PollingLogNumber.SendingDrift:
                case PollingLogNumber.SendingAllKeys:
                case PollingLogNumber.ChecksumErrorInPcOperation:
                case PollingLogNumber.ChecksumErrorInPcTimetables:
                case PollingLogNumber.ChecksumErrorInPcSecurityLevel:
                case PollingLogNumber.ChecksumErrorInPcKeys:
                case PollingLogNumber.DeletingTimetable:
                case PollingLogNumber.SendDeleteAndAddTimeTable:
                case PollingLogNumber.KeysChangedInControlPoint:
                case PollingLogNumber.SendTimeTableException:
                case PollingLogNumber.SendSecurityLevelTimeTableException:
                case PollingLogNumber.AreaAntipassbackViolationDetected:
                case PollingLogNumber.PersonArrivedInArea:
                case PollingLogNumber.PersonLeftArea:
                    // Copied as stored. Unlike the exchange channel branch there is no null
                    // fallback, so whatever ControlPointName holds is returned unchanged.
                    whereFrom = log.ControlPointName;
                    break;
                // Events that concern a whole locality rather than one control point report the
                // locality name. These include connection errors, online and offline changes and
                // com server firmware updates.
                case PollingLogNumber.TooManyDasGroupsInLocality:
                case PollingLogNumber.ConnectionError:
                case PollingLogNumber.LocalityOffline:
                case PollingLogNumber.LocalityOnline:
                case PollingLogNumber.OBSOLETE_ConnectionInvalidEncryptionKey:
                case PollingLogNumber.ComServerFirmwareUpdateOK:
                case PollingLogNumber.ComServerFirmwareUpdateFailed:
				case PollingLogNumber.LocalityOfflinePollerStart:
				case PollingLogNumber.LocalityOfflineInTime:
				case PollingLogNumber.LocalityOfflineAtStartupInTime:
					whereFrom = log.LocalityName;
                    break;
                // Area stay time and DAS arming removal events are tied to an area, so the area
                // name is used instead of any control point name.
                case PollingLogNumber.AreaStayTimeExpired:
                case PollingLogNumber.AreaDasArmingRemovedPerson:
                    whereFrom = log.AreaName;
                    break;
                // Service, polling, backup, system resource, web server and operator action events
                // are reported with the computer name. This includes operator actions that target
                // a locality or a control point, such as starting polling of a control point. For
                // these the result names the computer, not that target.
                case PollingLogNumber.DatabaseBackup:
                case PollingLogNumber.DelayedDatabaseBackup:
                case PollingLogNumber.OperatorActionSendingUnlockDoor:
                case PollingLogNumber.PCTimeAdjusted:
                case PollingLogNumber.PersonValidityPeriodChangedAdd:
                case PollingLogNumber.PersonValidityPeriodChangedDelete:
                case PollingLogNumber.PersonValidityPeriodChangedAddAlreadyValid:
                case PollingLogNumber.PersonValidityPeriodChangedDeleteAlreadyInvalid:
                case PollingLogNumber.PollerServiceStarted:
                case PollingLogNumber.PollerServiceStopped:
                case PollingLogNumber.PollingStarted:
                case PollingLogNumber.PollingStopped:
                case PollingLogNumber.PollingStartedLocality:
                case PollingLogNumber.PollingStartedLocalityTimed:
                case PollingLogNumber.PollingStoppedLocality:
                case PollingLogNumber.SystemResourcesLowDrive:
                case PollingLogNumber.SystemResourcesLowDataDB:
                case PollingLogNumber.SystemResourcesLowLogDB:
                case PollingLogNumber.SystemResourcesLowBackupSourceDrive:
                case PollingLogNumber.SystemResourcesLowBackupTargetDrive:
                case PollingLogNumber.WebserverFailedToOpen:
                case PollingLogNumber.WebserverStartedSuccessfully:
                case PollingLogNumber.WebserverStoppedSuccessfully:
                case PollingLogNumber.OperatorActionLogIn:
                case PollingLogNumber.OperatorActionLogOut:
                case PollingLogNumber.OperatorActionObjectCreate:
                case PollingLogNumber.OperatorActionObjectUpdate:
                case PollingLogNumber.OperatorActionObjectDelete:
                case PollingLogNumber.OperatorActionDatabaseAttach:
                case PollingLogNumber.OperatorActionDatabaseDetach:
                case PollingLogNumber.OperatorActionDatabaseBackup:
                case PollingLogNumber.OperatorActionDatabaseMaintain:
                case PollingLogNumber.OperatorActionDatabaseEmpty:
                case PollingLogNumber.OperatorActionImportNoLicense:
                case PollingLogNumber.OperatorActionPollingStartedGeneral:
                case PollingLogNumber.OperatorActionPollingStoppedGeneral:
                case PollingLogNumber.OperatorActionPollerServiceStart:
                case PollingLogNumber.OperatorActionPollerServiceStop:
                case PollingLogNumber.OperatorActionPollerServiceUnload:
                case PollingLogNumber.OperatorActionFolderSharing:
                case PollingLogNumber.OperatorActionLicenseUpdateFromWeb:
                case PollingLogNumber.OperatorActionLicenseUpdateFromDisk:
                case PollingLogNumber.OperatorActionLicenseUpdate:
                case PollingLogNumber.OperatorActionLogDBCleanup:
                case PollingLogNumber.OperatorActionRecalculateChecksums:
                case PollingLogNumber.OperatorActionImportStarted:
                case PollingLogNumber.AutomaticBackupStarted:
                case PollingLogNumber.OperatorActionActivateOutput:
                case PollingLogNumber.OperatorActionDeactivateOutput:
                case PollingLogNumber.OperatorActionArmAlarm:
                case PollingLogNumber.OperatorActionArmAlarmTimed:
                case PollingLogNumber.OperatorActionUnarmAlarm:
                case PollingLogNumber.OperatorActionPersonAddedToArea:
                case PollingLogNumber.OperatorActionPersonRemovedFromArea:
                case PollingLogNumber.OperatorActionPersonAddedToGroup:
                case PollingLogNumber.OperatorActionPersonRemovedFromGroup:
                case PollingLogNumber.OperatorActionPersonAddedDirectlyToControlPoint:
                case PollingLogNumber.OperatorActionPersonRemovedFromDirectControlPointAccess:
                case PollingLogNumber.OperatorActionAddedControlPointToPersonGroup:
                case PollingLogNumber.OperatorActionRemovedControlPointFromPersonGroup:
                case PollingLogNumber.OperatorActionLogInFailed:
                case PollingLogNumber.OperatorActionPollingStartedOfLocality:
                case PollingLogNumber.OperatorActionPollingStoppedOfLocality:
                case PollingLogNumber.OperatorActionPollingStartedOfControlPoint:
                case PollingLogNumber.OperatorActionPollingStoppedOfControlPoint:
                    whereFrom = log.ComputerName;
                    break;
                // Web API startup, shutdown, port and certificate events take no name field of the
                // entry. They read the installation machine from the entry's keyed string values
                // instead.
                case PollingLogNumber.WebAPIStartupFailed:
                case PollingLogNumber.WebAPIStartedSuccessfully:
                case PollingLogNumber.WebAPIStoppedSuccessfully:
                case PollingLogNumber.WebAPICertificateExpiring:
                case PollingLogNumber.WebAPICertificateExpired:
                case PollingLogNumber.WebAPICertificateMissing:
                case PollingLogNumber.WebAPIPortAlreadyInUse:
                    // Passes an empty string as a second argument to GetStringValue, which the
                    // client branch below does not do.
                    whereFrom = log.GetStringValue(ElementStringValues.InstallationMachine, "");
                    break;
                // Client connect and disconnect events are located by the client's address rather
                // than by a name.
                case PollingLogNumber.ClientConnected:
                case PollingLogNumber.ClientDisconnected:
                    // Wraps the stored address in a prefix and quotes, so an address value v gives
                    // the text IP 'v'. If the lookup returns null, string concatenation treats it
                    // as empty and the result is IP ''.
                    whereFrom = "IP '" + log.GetStringValue(ElementStringValues.ClientMachineAddress) + "'";
                    break;
                // This number sits in its own case but gives the same empty string as the group at
                // the end of the switch.
                case PollingLogNumber.OBSOLETE_ExternalWebServiceConnectionError:
                    whereFrom = string.Empty;
                    break;
                // Data exchange, calendar web service, import, export and webhook events are
                // located by the exchange channel that produced them.
                case PollingLogNumber.OBSOLETE_ExchangeWebServiceImportStarted:
                case PollingLogNumber.OBSOLETE_ExchangeWebServiceImportEnded:
                case PollingLogNumber.ExchangeWebServiceNoConnection:
                case PollingLogNumber.ExchangeWebServiceRoomMissing:
                case PollingLogNumber.ExchangeWebServiceRoomsNotLoaded:
                case PollingLogNumber.ExchangeWebServiceAppointmentsNotLoaded:
                case PollingLogNumber.ConventusImportError:
                case PollingLogNumber.ConventusWebhookError:
                case PollingLogNumber.ConventusWebhookBadRequest:
                case PollingLogNumber.DataExchangeImportError:
                case PollingLogNumber.DataExchangeCleanupError:
                case PollingLogNumber.ExternalWebServiceHttpError:
                case PollingLogNumber.ExternalWebServiceAuthenticationError:
                case PollingLogNumber.ExportFileMaxSizeReached:
                case PollingLogNumber.DataExchangeImportStarted:
                case PollingLogNumber.DataExchangeImportSummary:
                case PollingLogNumber.DataExchangeExportError:
                case PollingLogNumber.DataExchangeExportAccessDenied:
                    // The null-coalescing fallback turns a missing channel name into an empty
                    // string. This group therefore never passes on a null channel name, unlike the
                    // name branches above.
                    whereFrom = log.ExchangeChannelName ?? "";
                    break;
                // Global events have no location, so they return an empty string rather than the
                // "-" fallback. These include license state, database and log attach and detach,
                // log cleanup and automatic alarm reset.
                case PollingLogNumber.AutomaticAlarmReset:
                case PollingLogNumber.LicenseState:
                case PollingLogNumber.DatabaseDetached:
                case PollingLogNumber.LogDetached:
                case PollingLogNumber.DatabaseAttached:
                case PollingLogNumber.LogAttached:
                case PollingLogNumber.LogDBCleanupDone:
                case PollingLogNumber.LogDBCleanupStarted:
                    whereFrom = string.Empty;
                    break;
            }

            // Returns either the initial dash or the value set by the matching branch. Branches
            // that copy a field without a fallback pass on null if that field holds null, and
            // callers receive it as is.
            return whereFrom;
        }
    }
}
