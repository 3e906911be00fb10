/*
 * Maps each fine-grained PollingLogNumber event code to a coarser PollingLogCategory group through
 * one stateless lookup. The single method is a switch that returns as soon as a label matches.
 * Many numbers share one category. Any value that matches no label leaves the switch and becomes
 * Unsupported. Nothing is stored between calls, so the result depends on the argument alone and
 * calls may come in any order.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.ActivityLog
{
    /// <summary>
    /// Has no fields and no instance state. Its one static member needs no setup before it is
    /// called.
    /// </summary>
    public static class ActivityLogUtils
    {

        /// <summary>
        /// Returns the category for one log number and never throws from its own code. The mapping
        /// is many-to-one: DoorLockedKey and DoorLockedDAS both return DoorLocked. The input's
        /// variant (reader, credential, reason) is kept only by the number itself, not by the
        /// category. Undefined and Unsupported are different results: Undefined comes from an
        /// explicit label, and Unsupported is the fallback after the switch.
        /// </summary>
        public static PollingLogCategory GetPollingLogCategory(PollingLogNumber logNumber)
        {
            // There is no default label. Every section ends in return, so only a value that
            // matches none of the labels leaves the switch. C# does not check classic switch
            // statements for exhaustiveness. A new PollingLogNumber member therefore compiles
            // without a case here and is returned as Unsupported until one is added. Listing the
            // same member twice, or two members with the same underlying value, is a compile
            // error.
            switch(logNumber)
            {
                // Undefined keeps its own category, separate from the Unsupported fallback at the
                // end. Callers can therefore tell an explicitly undefined number apart from one
                // this method has no label for.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.Undefined: return PollingLogCategory.Undefined;
                // The unlock numbers for each credential path (common PIN, key or PIN, key, key
                // and PIN, security level, DAS) share one section. The variant only decides which
                // label matches, and all six return DoorUnlocked. For example,
                // DoorUnlockedKeyAndPIN and DoorUnlockedDAS give the same result.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedCommonPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedKeyOrPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedKey:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedKeyAndPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedSecuritylevel:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedDAS: return PollingLogCategory.DoorUnlocked;
                // This section mirrors the unlock group above with the six Locked variants, and
                // each returns DoorLocked. Any new locked variant needs its own label here, or it
                // returns Unsupported.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedCommonPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedKeyOrPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedKey:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedKeyAndPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedSecuritylevel:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorLockedDAS: return PollingLogCategory.DoorLocked;
                // This second, separate section also returns DoorUnlocked, for the timed unlocks,
                // the egress button and the timed outreader variant. DoorUnlocked is therefore
                // reached from two sections. A change to how unlocks are grouped has to cover
                // both, since DoorUnlockedEgressButton and DoorUnlockedKey end in the same
                // category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedTimeCommonPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedTimeKeyOrPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedTimeKey:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedTimeKeyAndPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedEgressButton:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorUnlockedTimeKeyOrPINOutreader: return PollingLogCategory.DoorUnlocked;
                // AssaultcodeUsed maps one-to-one onto its own category and shares it with no
                // other number.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.AssaultcodeUsed: return PollingLogCategory.AssaultcodeUsed;
                // Both security level change numbers return SecuritylevelChanged, whatever the
                // prior door state was. DASArmedSecuritylevelChanged further down returns the same
                // category, so SecuritylevelChanged has two separate sources in this switch.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SecuritylevelChangedWasUnlocked: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SecuritylevelChangedWasLocked: return PollingLogCategory.SecuritylevelChanged;
                // The four Logcard numbers, with the door locked or unlocked and on either reader,
                // return KeyRejected. This is the same category as the rejected-key section
                // further down. A consumer grouping by category sees them together with rejected
                // keys and can separate them only by the original number.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogcardDoorWasLocked: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogcardDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogcardDoorWasLockedOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogcardDoorWasUnlockedOutreader: return PollingLogCategory.KeyRejected;
                // Single wrong PIN entries, from the main reader or the outreader, return
                // WrongPin. The five-times variants in the next section keep their own category,
                // WrongPinFiveTimes, instead of being folded into this one.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.WrongPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.WrongPINOutreader: return PollingLogCategory.WrongPin;
                // The five-times variants, on either reader, share WrongPinFiveTimes. A filter on
                // WrongPin alone will not include them.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.WrongPINFiveTimes:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.WrongPINFiveTimesOutreader: return PollingLogCategory.WrongPinFiveTimes;
                // These fifteen labels cover every refusal reason listed (no access, no PIN,
                // timetable, security level, PIN not entered, not master key), with the door
                // locked or unlocked and on either reader. All of them return KeyRejected, so the
                // reason is dropped. For example, KeyRejectedTimetableDoorWasUnlocked and
                // KeyRejectedNoPINDoorWasLocked give the same category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoAccessDoorWasLocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoAccessDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoAccessDoorWasLockedOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoAccessDoorWasUnlockedOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoPINDoorWasLocked: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNoPINDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedTimetableDoorWasLocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedTimetableDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedSecuritylevelDoorWasLocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedSecuritylevelDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedPINNotEnteredDoorWasLocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedPINNotEnteredDoorWasUnlocked:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedDoorWasUnlockedOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNotMasterKeyDoorWasLocked: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeyRejectedNotMasterKeyDoorWasUnlocked: return PollingLogCategory.KeyRejected;
                // The door-state alarms, power source changes, door computer shutdown and log
                // overrun each map one-to-one onto a category of the same name. None of these
                // categories is shared with another number.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorNotClosed: return PollingLogCategory.DoorNotClosed;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorClosedAfterAlarm: return PollingLogCategory.DoorClosedAfterAlarm;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorForcedOpen: return PollingLogCategory.DoorForcedOpen;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChangedToPowerOperation: return PollingLogCategory.ChangedToPowerOperation;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChangedToBatteryOperation: return PollingLogCategory.ChangedToBatteryOperation;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DoorcomputerShutdown: return PollingLogCategory.DoorcomputerShutdown;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OverrunInLog: return PollingLogCategory.OverrunInLog;
                // The five control point checksum errors (keys, timetables, security level,
                // operation, ID number) collapse into ChecksumErrorInControlPoint. The PC-side
                // checksum errors further down return ChecksumErrorInPc instead. The
                // PC-to-control-point differences return a third category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInControlPointKeys:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInControlPointTimetables:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInControlPointSecuritylevel:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInControlPointOperation:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInControlPointIDNumber: return PollingLogCategory.ChecksumErrorInControlPoint;
                // Low and high input levels are kept apart as two categories, so the level
                // survives the mapping.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.InputLevelLow: return PollingLogCategory.InputLevelLow;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.InputLevelHigh: return PollingLogCategory.InputLevelHigh;
                // StarInput and its outreader variant share StarInput, so the reader is dropped.
                // StarStarInput and its outreader variant likewise share their own category in the
                // next section.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.StarInput:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.StarInputOutreader: return PollingLogCategory.StarInput;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.StarStarInput:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.StarStarInputOutreader: return PollingLogCategory.StarStarInput;
                // Moving to daylight saving time and back both return TimeAdjusted, so the
                // category alone does not show which way the clock moved. TimeChanged and
                // TimeChanging, just below, each keep a category of their own.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TimeAdjustedToDST:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TimeAdjustedToNormalTime: return PollingLogCategory.TimeAdjusted;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TimeChanged: return PollingLogCategory.TimeChanged;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TimeChanging: return PollingLogCategory.TimeChanging;
                // These eleven DAS unarm numbers, by PIN, key, alarm, external or sub-DAS source,
                // or by working hours starting, all return DasUnarmed. The arm, prealarm, timer
                // and input-alarm sections further down map to their own categories.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedCommonPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedCommonPINExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedCommonPINExternalSubDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedKeyAndOrPIN:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedKeyOrPINOutreader: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedKeyAndOrPINExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedKeyAndOrPINExternalSubDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedByAlarm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedByAlarmExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedByAlarmExternalSubDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASUnarmedWorkingHoursStarted: return PollingLogCategory.DasUnarmed;
                // ControlPointOnline and ControlPointOffline map one-to-one.
                // ControlPointOfflinePollingStart keeps a category separate from
                // ControlPointOffline, so a filter on ControlPointOffline does not include it.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ControlPointOnline :  return PollingLogCategory.ControlPointOnline;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ControlPointOffline : return PollingLogCategory.ControlPointOffline;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ControlPointOfflinePollingStart: return PollingLogCategory.ControlPointOfflinePollingStart;
                // The four PC-to-control-point checksum differences (operation, keys, timetables,
                // security level) return ChecksumDifferencePcToControlPoint. This is distinct from
                // both checksum error categories.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumDifferencePcToControlPointOperation:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumDifferencePcToControlPointKeys:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumDifferencePcToControlPointTimetables:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumDifferencePcToControlPointSecurityLevel: return PollingLogCategory.ChecksumDifferencePcToControlPoint;
                // RAMNotInstalled maps to RamNotInstalled. The enum names differ only in case, and
                // both are used as declared.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.RAMNotInstalled: return PollingLogCategory.RamNotInstalled;
                // Three capacity limits share TooManyItems: room for keys, timetables per control
                // point, and DAS groups per locality. The category does not say which limit was
                // hit.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.NotEnoughRoomForKeys:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TooManyTimeTablesInControlPoint:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.TooManyDasGroupsInLocality: return PollingLogCategory.TooManyItems;
                // DatabaseBackup and DelayedDatabaseBackup keep two separate categories. In
                // contrast, AutomaticBackupStarted further down is folded into
                // OperatorActionDatabaseBackup.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DatabaseBackup: return PollingLogCategory.DatabaseBackup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DelayedDatabaseBackup: return PollingLogCategory.DelayedDatabaseBackup;
                // These eleven arming numbers return DasArmed: by star number, total arm,
                // external, super-DAS, by alarm, or after prealarm. DASArmedSecuritylevelChanged
                // has the same prefix but is handled in the next section and returns
                // SecuritylevelChanged, not DasArmed.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumber:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberTotalArmOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberExternalTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedStarNumberExternalSuperDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedByAlarm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedByAlarmExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedByAlarmExternalSuperDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedAfterPrealarm: return PollingLogCategory.DasArmed;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASArmedSecuritylevelChanged: return PollingLogCategory.SecuritylevelChanged;
                // All thirteen prealarm start numbers return DasPrealarmStarted. These include the
                // star number and total arm variants, working hours ended, buying time expired,
                // Libero, the timer, and the over-DAS variants. Which trigger started the prealarm
                // is not kept in the category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumber:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberTotalArmOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberExternalTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedStarNumberExternalSuperDAS:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedWorkingHoursEnded:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedBuyingTimeExpired:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedLibero:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedTimer:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedOverDASWorkingHoursEnded:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASPrealarmStartedOverDASLibero: return PollingLogCategory.DasPrealarmStarted;
                // The seven timer-programming variants (outreader, total arm, external, super-DAS)
                // return DasTimerProgrammed. DASTimerArmsAt and DASTimerReset, just below, each
                // keep a category of their own.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammed:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedTotalArmOutreader:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedExternal:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedExternalTotalArm:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerProgrammedExternalSuperDAS: return PollingLogCategory.DasTimerProgrammed;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerArmsAt: return PollingLogCategory.DasTimerArmsAt;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASTimerReset: return PollingLogCategory.DasTimerReset;
                // DASBuyingTimeOutreaderDoesNotUnlock maps one-to-one. It is not grouped with the
                // prealarm numbers that mention buying time.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASBuyingTimeOutreaderDoesNotUnlock: return PollingLogCategory.DasBuyingTimeOutreaderDoesNotUnlock;
                // The DAS input alarm, armed or unarmed, returns one category, DasInputAlarm.
                // Unlike DasArmed and DasUnarmed above, this pair is not split by state, so the
                // state is lost in the mapping.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASInputAlarmArmed:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DASInputAlarmUnarmed: return PollingLogCategory.DasInputAlarm;
                // Most operator actions from here on map one-to-one onto an OperatorAction
                // category with a matching name.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionSendingUnlockDoor: return PollingLogCategory.OperatorActionSendingUnlockDoor;
                // AutomaticBackupStarted has no OperatorAction prefix, but it returns
                // OperatorActionDatabaseBackup. OperatorActionDatabaseBackup further down returns
                // the same category, so this category has two sources.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.AutomaticBackupStarted: return PollingLogCategory.OperatorActionDatabaseBackup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionActivateOutput: return PollingLogCategory.OperatorActionActivateOutput;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDeactivateOutput: return PollingLogCategory.OperatorActionDeactivateOutput;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionArmAlarm: return PollingLogCategory.OperatorActionArmAlarm;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionArmAlarmTimed: return PollingLogCategory.OperatorActionArmAlarmTimed;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionUnarmAlarm: return PollingLogCategory.OperatorActionUnarmAlarm;
                // Removing a person from an area by operator action returns
                // OperatorActionPersonRemovedFromArea. AreaDasArmingRemovedPerson, further down,
                // returns the same category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonRemovedFromArea: return PollingLogCategory.OperatorActionPersonRemovedFromArea;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonAddedToArea: return PollingLogCategory.OperatorActionPersonAddedToArea;
                // Log in, log out and failed log in each keep a separate category, so failed
                // attempts can be filtered on their own.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLogIn: return PollingLogCategory.OperatorActionLogIn;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLogOut: return PollingLogCategory.OperatorActionLogOut;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLogInFailed: return PollingLogCategory.OperatorActionLogInFailed;
                // Create, update and delete of objects map to three matching categories. Which
                // object changed is not part of the category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionObjectCreate: return PollingLogCategory.OperatorActionObjectCreate;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionObjectUpdate: return PollingLogCategory.OperatorActionObjectUpdate;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionObjectDelete: return PollingLogCategory.OperatorActionObjectDelete;
                // These operator-driven database actions are separate from the system-side
                // DatabaseAttached and DatabaseDetached categories near the end of the switch. For
                // example, OperatorActionDatabaseAttach and DatabaseAttached never share a result.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDatabaseAttach: return PollingLogCategory.OperatorActionDatabaseAttach;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDatabaseDetach: return PollingLogCategory.OperatorActionDatabaseDetach;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDatabaseBackup: return PollingLogCategory.OperatorActionDatabaseBackup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDatabaseMaintain: return PollingLogCategory.OperatorActionDatabaseMaintain;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionDatabaseEmpty: return PollingLogCategory.OperatorActionDatabaseEmpty;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionImportNoLicense: return PollingLogCategory.OperatorActionImportNoLicense;
                // Operator starts and stops of polling keep separate categories for each scope:
                // general, one control point, or one locality. They are also distinct from the
                // system-side PollingStarted and PollingStopped categories further down.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStartedGeneral: return PollingLogCategory.OperatorActionPollingStartedGeneral;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStoppedGeneral: return PollingLogCategory.OperatorActionPollingStoppedGeneral;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStartedOfControlPoint: return PollingLogCategory.OperatorActionPollingStartedOfControlPoint;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStoppedOfControlPoint: return PollingLogCategory.OperatorActionPollingStoppedOfControlPoint;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStartedOfLocality: return PollingLogCategory.OperatorActionPollingStartedOfLocality;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollingStoppedOfLocality: return PollingLogCategory.OperatorActionPollingStoppedOfLocality;
                // Operator start, stop and unload of the poller service map to their own
                // categories. These differ from PollerServiceStarted and PollerServiceStopped
                // further down.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollerServiceStart: return PollingLogCategory.OperatorActionPollerServiceStart;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollerServiceStop: return PollingLogCategory.OperatorActionPollerServiceStop;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPollerServiceUnload: return PollingLogCategory.OperatorActionPollerServiceUnload;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionFolderSharing: return PollingLogCategory.OperatorActionFolderSharing;
                // License updates from the web, from disk and in general keep three separate
                // categories. LicenseState near the end maps to yet another category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLicenseUpdateFromWeb: return PollingLogCategory.OperatorActionLicenseUpdateFromWeb;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLicenseUpdateFromDisk: return PollingLogCategory.OperatorActionLicenseUpdateFromDisk;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLicenseUpdate: return PollingLogCategory.OperatorActionLicenseUpdate;
                // OperatorActionLogDBCleanup returns OperatorActionLogDbCleanup, with the
                // capitalisation of each name as declared in its enum. This is separate from the
                // system-side cleanup started and done categories near the end.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionLogDBCleanup: return PollingLogCategory.OperatorActionLogDbCleanup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionRecalculateChecksums: return PollingLogCategory.OperatorActionRecalculateChecksums;
                // The person-to-group, direct control point access and control-point-to-group
                // changes each map one-to-one. Adding and removing keep distinct categories.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonAddedToGroup: return PollingLogCategory.OperatorActionPersonAddedToGroup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonRemovedFromGroup: return PollingLogCategory.OperatorActionPersonRemovedFromGroup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonAddedDirectlyToControlPoint: return PollingLogCategory.OperatorActionPersonAddedDirectlyToControlPoint;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionPersonRemovedFromDirectControlPointAccess: return PollingLogCategory.OperatorActionPersonRemovedFromDirectControlPointAccess;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionAddedControlPointToPersonGroup: return PollingLogCategory.OperatorActionAddedControlPointToPersonGroup;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionRemovedControlPointFromPersonGroup: return PollingLogCategory.OperatorActionRemovedControlPointFromPersonGroup;

                // These eleven transmission numbers return SendingToControlPoint. They include the
                // delete-type numbers PersonAllDeletedInKPunkt, DeletingTimetable and
                // SendDeleteAndAddTimeTable. A category of SendingToControlPoint therefore does
                // not say whether data was added or removed.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingTimetable:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingSecuritylevelTimetable:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingAllTimetables:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingSpecialdayCalendar:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingDrift: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PersonAllDeletedInKPunkt: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendingAllKeys: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendTimeTableException: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DeletingTimetable: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendDeleteAndAddTimeTable: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SendSecurityLevelTimeTableException: return PollingLogCategory.SendingToControlPoint;

                // All four validity period changes return PersonValidityPeriodChanged. This covers
                // adds and deletes, and the cases where the person was already valid or already
                // invalid.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PersonValidityPeriodChangedAdd:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PersonValidityPeriodChangedDelete:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PersonValidityPeriodChangedAddAlreadyValid:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PersonValidityPeriodChangedDeleteAlreadyInvalid: return PollingLogCategory.PersonValidityPeriodChanged;
                // The four PC-side checksum errors (operation, timetables, security level, keys)
                // return ChecksumErrorInPc. This keeps them apart from the control point and
                // difference categories above.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInPcOperation: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInPcTimetables: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInPcSecurityLevel: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ChecksumErrorInPcKeys: return PollingLogCategory.ChecksumErrorInPc;
                // KeysChangedInControlPoint maps one-to-one and is not part of the
                // SendingToControlPoint group.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.KeysChangedInControlPoint: return PollingLogCategory.KeysChangedInControlPoint;
                // These are the system-side poller service and polling events, each mapped
                // one-to-one. Their categories are separate from the operator-action ones above.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollerServiceStarted: return PollingLogCategory.PollerServiceStarted;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollerServiceStopped: return PollingLogCategory.PollerServiceStopped;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollingStarted: return PollingLogCategory.PollingStarted;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollingStopped: return PollingLogCategory.PollingStopped;
                // Locality numbers are reported under Gateway categories. Starting polling for a
                // locality, timed or not, returns PollingStartedGateway, and stopping returns
                // PollingStoppedGateway.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollingStartedLocality: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollingStartedLocalityTimed: return PollingLogCategory.PollingStartedGateway;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.PollingStoppedLocality: return PollingLogCategory.PollingStoppedGateway;
                // From here on, many labels use the short enum name, which resolves through the
                // using directive. It is the same PollingLogNumber type as the fully qualified
                // labels, so the compile-time duplicate-label check covers both spellings
                // together.
                case PollingLogNumber.ConnectionError: return PollingLogCategory.ConnectionError;
                // LocalityOffline and LocalityOfflineInTime return GatewayGoneOffline.
                // LocalityOnline returns GatewayGoneOnline. The two offline-at-startup numbers
                // return a different category, GatewayOffline. A filter on GatewayGoneOffline will
                // therefore not include them.
                case PollingLogNumber.LocalityOffline:
                case PollingLogNumber.LocalityOfflineInTime: return PollingLogCategory.GatewayGoneOffline;
                case PollingLogNumber.LocalityOnline: return PollingLogCategory.GatewayGoneOnline;
                case PollingLogNumber.LocalityOfflinePollerStart:
                case PollingLogNumber.LocalityOfflineAtStartupInTime: return PollingLogCategory.GatewayOffline;

                // The area violation, arrival, departure and stay-time events each map one-to-one
                // onto categories with matching names.
                case PollingLogNumber.AreaAntipassbackViolationDetected: return PollingLogCategory.AreaAntipassbackViolationDetected;
                case PollingLogNumber.PersonArrivedInArea: return PollingLogCategory.PersonArrivedInArea;
                case PollingLogNumber.PersonLeftArea: return PollingLogCategory.PersonLeftArea;
                case PollingLogNumber.AreaStayTimeExpired: return PollingLogCategory.AreaStayTimeExpired;
                // AreaDasArmingRemovedPerson returns the operator category
                // OperatorActionPersonRemovedFromArea. A person removed when the area is armed is
                // grouped with manual operator removals.
                case PollingLogNumber.AreaDasArmingRemovedPerson: return PollingLogCategory.OperatorActionPersonRemovedFromArea;

                // AutomaticAlarmReset maps one-to-one. PCTimeAdjusted returns PcTimeAdjusted,
                // which is kept apart from the TimeAdjusted category used for daylight saving
                // changes.
                case PollingLogNumber.AutomaticAlarmReset: return PollingLogCategory.AutomaticAlarmReset;
                case PollingLogNumber.PCTimeAdjusted: return PollingLogCategory.PcTimeAdjusted;

                // LicenseState maps one-to-one and is separate from the three operator license
                // update categories.
                case PollingLogNumber.LicenseState: return PollingLogCategory.LicenseState;

                // Low resources on the drive, the data database, the log database, the backup
                // source drive and the backup target drive all return SystemResourcesLow. Which
                // resource ran low is not in the category.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SystemResourcesLowDrive:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SystemResourcesLowDataDB: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SystemResourcesLowLogDB: 
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SystemResourcesLowBackupSourceDrive:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.SystemResourcesLowBackupTargetDrive: return PollingLogCategory.SystemResourcesLow;

                // Detaching the database or the log returns DatabaseDetached. Attaching either
                // returns DatabaseAttached. Both are distinct from the operator attach and detach
                // categories above.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DatabaseDetached:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogDetached: return PollingLogCategory.DatabaseDetached;

                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DatabaseAttached:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogAttached: return PollingLogCategory.DatabaseAttached;
                // Log database cleanup done and started map to separate categories, so the start
                // and end of a cleanup can be matched.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogDBCleanupDone: return PollingLogCategory.LogDatabaseCleanupDone;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.LogDBCleanupStarted: return PollingLogCategory.LogDatabaseCleanupStarted;

                // The firmware update outcome maps to a success category and a failure category,
                // with each category name used as declared.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ComServerFirmwareUpdateOK: return PollingLogCategory.FirmwareUpdateSucess;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ComServerFirmwareUpdateFailed: return PollingLogCategory.FirmwareUpdateFailed;

                // The webserver failing to open, starting and stopping each map to their own
                // category.
                case PollingLogNumber.WebserverFailedToOpen: return PollingLogCategory.WebserverFailedToOpen;
                case PollingLogNumber.WebserverStartedSuccessfully: return PollingLogCategory.WebserverStartedSuccess;
                case PollingLogNumber.WebserverStoppedSuccessfully: return PollingLogCategory.WebserverStoppedSuccess;
                // A general startup failure and a port already in use both return
                // WebApiStartupFailed, so the cause is not kept in the category.
                case PollingLogNumber.WebAPIStartupFailed:
                case PollingLogNumber.WebAPIPortAlreadyInUse: return PollingLogCategory.WebApiStartupFailed;
                case PollingLogNumber.WebAPIStartedSuccessfully: return PollingLogCategory.WebApiStartedSuccess;
                case PollingLogNumber.WebAPIStoppedSuccessfully: return PollingLogCategory.WebApiStoppedSuccess;
                // An expiring certificate has its own category. An expired certificate and a
                // missing one both return WebApiCertificateExpired, so a missing certificate is
                // reported under the expired category.
                case PollingLogNumber.WebAPICertificateExpiring: return PollingLogCategory.WebApiCertificateExpiring;
                case PollingLogNumber.WebAPICertificateExpired:
                case PollingLogNumber.WebAPICertificateMissing: return PollingLogCategory.WebApiCertificateExpired;

                // Client connect and disconnect map one-to-one.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ClientConnected: return PollingLogCategory.ClientConnected;
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ClientDisconnected: return PollingLogCategory.ClientDisconnected;

                // The export error, a maximum file size reached and access denied on export all
                // return DataExchangeExportError.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeExportError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExportFileMaxSizeReached:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeExportAccessDenied: return PollingLogCategory.DataExchangeExportError;
                // An operator-started import, a data exchange import and the number marked
                // OBSOLETE all return DataExchangeImportStarted. Because the obsolete number is
                // still labelled here, it does not fall through to Unsupported.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OperatorActionImportStarted:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeImportStarted:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.OBSOLETE_ExchangeWebServiceImportStarted: return PollingLogCategory.DataExchangeImportStarted;
                // The import summary keeps its own category, separate from the started and error
                // groups around it.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeImportSummary: return PollingLogCategory.DataExchangeImportSummary;
                // These eleven numbers return DataExchangeImportError. They include the Exchange
                // web service connection and loading failures, the Conventus import and webhook
                // errors, DataExchangeCleanupError, and the external web service HTTP and
                // authentication errors.
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeImportError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExchangeWebServiceNoConnection:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExchangeWebServiceRoomMissing:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExchangeWebServiceRoomsNotLoaded:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExchangeWebServiceAppointmentsNotLoaded:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ConventusImportError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ConventusWebhookError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ConventusWebhookBadRequest:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.DataExchangeCleanupError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExternalWebServiceHttpError:
                case Syvoto.UniLock.Common.Types.DataContracts.Enums.PollingLogNumber.ExternalWebServiceAuthenticationError: return PollingLogCategory.DataExchangeImportError;
            }

            // This line is reached only when the argument matches no label above. That happens for
            // a member the switch does not list, or for an integer cast to PollingLogNumber that
            // names no member at all. Both cases return Unsupported instead of throwing.
            return PollingLogCategory.Unsupported;
        }
    }
}
