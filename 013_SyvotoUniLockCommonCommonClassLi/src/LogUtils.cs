/*
 * Supplies display text for poller status events, builds LogSearchSetupParameter filter entries
 * from typed values and finds them again in a parameter list. It also maps each poller log search
 * category to a resource-string description and the ushort log numbers that category covers. That
 * map is one static dictionary that EnsureLogNrDictionary fills on the first call to either public
 * lookup over it, so GetLogNrListForPollerSearch and GetLogNrDescriptionList share the same data
 * whichever is called first. The CreateSearchParameter overloads decide which value slot (Long1,
 * String1 or Datetime1) is filled and which TypeID tag is set, either from the argument's static
 * type or from an explicit tag. GetLogParameter and IsDefaultOIDBase read those entries back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// All members are static; the only state is the lazily built category map, shared by every
    /// caller in the process.
    /// </summary>
    public static class LogUtils
    {
        /// <summary>
        /// Keyed by search category; each value pairs the description shown for the category (Key)
        /// with the log numbers it matches (Value). Stays null until EnsureLogNrDictionary runs,
        /// and nothing here rebuilds or clears it afterwards.
        /// </summary>
        private static Dictionary<PollerLogTypeSearchNames, KeyValuePair<string, List<ushort>>> _logNumberMap;

        /// <summary>
        /// Appends the node name in single quotes after the base text, except for StatusNone, which
        /// names no node. Example: StatusAreaPoller with nodeName "Door1" gives "Poller k-punkt
        /// 'Door1'"; StatusNone gives only its base text whatever nodeName is. String.Format turns
        /// a null nodeName into an empty string, giving "Poller k-punkt ''".
        /// </summary>
        public static string GetEventText(PollerEventNumber eventNumber, string nodeName)
        {
            return eventNumber == PollerEventNumber.StatusNone ? String.Format("{0}", GetEventText(eventNumber)) : String.Format("{0} '{1}'", GetEventText(eventNumber), nodeName);
        }

         /// <summary>
         /// Maps each handled event number to a fixed literal text; any value not listed falls to
         /// the default text rather than throwing. These texts are written inline here, not read
         /// from the resource class that the category map uses.
         /// </summary>
         public static string GetEventText(PollerEventNumber eventNumber)
         {
             switch (eventNumber)
             {
                 case PollerEventNumber.StatusAreaChecker: return "Checker k-punkt";
                 case PollerEventNumber.StatusAreaChecker2: return "Checker lokalitet";
                 case PollerEventNumber.StatusAreaPoller: return "Poller k-punkt";
                 case PollerEventNumber.StatusNone: return "Venter på næste opgave";
                 case PollerEventNumber.StatusClockSetTime: return "Sender PC tid til";
                 case PollerEventNumber.ContolPointWrongEncryptionKey: return "Forkert krypteringsnøgle i";
                 case PollerEventNumber.ContolPointWrongPassword: return "Forkert adgangskode i";
                 default: return "Ukendt handling";
             }
         }

        /// <summary>
        /// Looks up the entry whose LogParameterID equals paramType and reports whether one was
        /// found. On a null list the result is false, yet parm holds a new empty instance; when the
        /// list has no match, SingleOrDefault yields null, so parm is null and the result is false.
        /// </summary>
        public static bool GetLogParameter(this List<LogSearchSetupParameter> param, LogSearchFieldKind paramType, out LogSearchSetupParameter parm)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // early return for a null list.
            parm = new LogSearchSetupParameter();
            try
            {
                // Returns before the query, so a null list reports false instead of
                // SingleOrDefault throwing ArgumentNullException.
                if (param == null) return false;
                parm = param.SingleOrDefault(i => i.LogParameterID == paramType);
            }
            catch { }
            return parm != null;
        }

        /// <summary>
        /// Non-out form for callers that only need the entry. It returns whatever the out overload
        /// leaves in parm: the match, null when nothing matches, or an empty new instance when the
        /// list itself is null.
        /// </summary>
        public static LogSearchSetupParameter GetLogParameter(this List<LogSearchSetupParameter> param, LogSearchFieldKind parmType)
        {
            try { LogSearchSetupParameter parm; GetLogParameter(param, parmType, out parm); return parm; }
            catch { return null; }
        }

        /// <summary>
        /// The integer overloads (uint?, uint, long, long?) all store the number in Long1 and tag
        /// it ftInt; a null nullable argument leaves Long1 null. Overload choice follows the
        /// argument's static type at compile time, so an int argument does not land here but in the
        /// int overload further down.
        /// </summary>
        public static  LogSearchSetupParameter CreateSearchParameter(uint? value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftInt, Active = active };
        }

        public static LogSearchSetupParameter CreateSearchParameter(uint value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftInt, Active = active };
        }
        /// <summary>
        /// Chosen for long arguments; the value is stored in Long1 unchanged.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(long value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftInt, Active = active };
        }

        public static LogSearchSetupParameter CreateSearchParameter(long? value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftInt, Active = active };
        }
 
        /// <summary>
        /// Unlike the other integer overloads, this one tags the entry ftBool, the same tag the
        /// bool overload uses. So an int argument such as 1 yields Long1 = 1 with TypeID ftBool.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(int value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftBool, Active = active };
        }

        /// <summary>
        /// Stores the flag as a number: Convert.ToInt32 turns true into 1 and false into 0, so the
        /// entry has the same shape as one made by the int overload.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(bool value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Long1 = Convert.ToInt32(value), LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftBool, Active = active };
        }

        /// <summary>
        /// Text goes in String1 with tag ftText; this initializer sets neither Long1 nor Datetime1.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(string value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { String1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftText, Active = active };
        }

        /// <summary>
        /// DateTime values go in Datetime1 with tag ftDateTime; no numeric or text slot is set.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(DateTime value, LogSearchFieldKind parameterType, bool active)
        {
            return new LogSearchSetupParameter { Datetime1 = value, LogParameterID = parameterType, TypeID = LogSearchFieldSystemType.ftDateTime, Active = active };
        }

        /// <summary>
        /// Builds an entry when the value arrives as object and the caller names its type tag. The
        /// value is cast according to sysType, so its runtime type must already match: a boxed
        /// DateTime for ftDateTime, a boxed int for ftBool, and a string or null for ftText. Tags
        /// without a case here, ftInt included, leave every value slot unset while TypeID still
        /// records the tag.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(object value, LogSearchFieldKind searchKind, bool active, LogSearchFieldSystemType sysType)
        {
            var parm = new LogSearchSetupParameter();
            switch (sysType)
            {
                case LogSearchFieldSystemType.ftDateTime:
                    parm.Datetime1 = (DateTime)value;
                    break;
                case LogSearchFieldSystemType.ftBool:
                    // An unboxing cast needs the exact boxed type, so a boxed bool or long here
                    // throws InvalidCastException instead of converting.
                    parm.Long1 = (int)value;
                    break;
                case LogSearchFieldSystemType.ftText:
                    parm.String1 = (string)value;
                    break;
            }
            // Tag, kind and active flag are set after the switch so they apply whichever branch
            // ran, including when no case matched.
            parm.TypeID = sysType;
            parm.LogParameterID = searchKind;
            parm.Active = active;
            return parm;                  
        }

        /// <summary>
        /// Fills both Long1 and String1, with the caller choosing the tag, for entries that carry a
        /// text and a number together. The long is first narrowed to int; in the default unchecked
        /// context a value outside the int range wraps, e.g. 4294967297 (2^32 + 1) becomes 1 and
        /// 2147483648 becomes -2147483648.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(string string1, long oidValue, LogSearchFieldKind searchKind, bool active, LogSearchFieldSystemType sysType)
        {            
            return new LogSearchSetupParameter
            {
                TypeID = sysType,
                LogParameterID = searchKind,
                Active = active,
                Long1 = (int)oidValue,
                String1 = string1
            };
        }

        /// <summary>
        /// Same as the long overload above but without narrowing: the nullable value is stored as
        /// given, so null leaves Long1 null and large values keep their full range.
        /// </summary>
        public static LogSearchSetupParameter CreateSearchParameter(string string1, long? oidValue, LogSearchFieldKind searchKind, bool active, LogSearchFieldSystemType sysType)
        {
            return new LogSearchSetupParameter
            {
                TypeID = sysType,
                LogParameterID = searchKind,
                Active = active,
                Long1 = oidValue,
                String1 = string1
            };
        }


        /// <summary>
        /// Casts both Long1 and the numeric value of objType to uint before comparing, so the
        /// result is true only when they agree after that cast, e.g. Long1 = 5 against an objType
        /// whose value is 5. A null Long1 always gives false.
        /// </summary>
        public static bool IsDefaultOIDBase(this LogSearchSetupParameter parm, UniLockObjectType objType)
        {
            if (parm.Long1.HasValue) return ((uint)parm.Long1.Value == (uint)objType);
            return false;
        }

        /// <summary>
        /// Returns the ushort log numbers filed under searchNameID. The list handed back is the
        /// instance held in the map, not a copy, so changes made to it are seen by every later
        /// caller. A name that was never added, such as StateMachine, makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static List<ushort> GetLogNrListForPollerSearch(PollerLogTypeSearchNames searchNameID)
        {
            // Building here means neither public lookup depends on the other having been called
            // first.
            EnsureLogNrDictionary();
            return _logNumberMap[searchNameID].Value;
        }

        /// <summary>
        /// Lists every category with its description for display, sorted by the enum's numeric
        /// value rather than by the order the entries were added. Example:
        /// DoorUnlockedBySecurityLevel is added before DoorUnlockedByDAS, but DoorUnlockedByDAS has
        /// value 4 and DoorUnlockedBySecurityLevel value 5, so DAS comes first in the result.
        /// </summary>
        public static List<KeyValuePair<PollerLogTypeSearchNames, string>> GetLogNrDescriptionList()
        {
            EnsureLogNrDictionary();
            return (from q in _logNumberMap.OrderBy(q => q.Key) select new KeyValuePair<PollerLogTypeSearchNames, string>(q.Key, q.Value.Key)).ToList();
        }

        /// <summary>
        /// Fills the map on first use; after that the null check makes every call return at once.
        /// Each category may be added only once, because Dictionary.Add throws ArgumentException on
        /// a repeated key. A log number, by contrast, may appear under several categories, so one
        /// log entry can match more than one search. Descriptions are read from the resource class
        /// once, at build time, and kept.
        /// </summary>
        private static void EnsureLogNrDictionary()
        {
            if (_logNumberMap == null)
            {
                // The field is created before any entry is added because AddLogNrType writes
                // straight into it.
                _logNumberMap = new Dictionary<PollerLogTypeSearchNames, KeyValuePair<string, List<ushort>>>();
                AddLogNrType(PollerLogTypeSearchNames.DoorLockedByKeyOrPin, UnilockResources.POLLER_LOG_DOORLOCKED_BY_KEYORPIN, PollingLogNumber.PollingLogNumber_LockOpenByKey, PollingLogNumber.PollingLogNumber_LockOpenByPincode1, PollingLogNumber.PollingLogNumber_LockOpenByPincode2, PollingLogNumber.PollingLogNumber_LockOpenByPincode3, PollingLogNumber.PollingLogNumber_LockOpenByEscortKey);
                AddLogNrType(PollerLogTypeSearchNames.DoorLockedByDAS, UnilockResources.POLLER_LOG_DOORLOCKED_BY_DAS, PollingLogNumber.PollingLogNumber_LockClosedByNetwork);
                AddLogNrType(PollerLogTypeSearchNames.DoorLockedBySecurityLevel, UnilockResources.POLLER_LOG_DOORLOCKED_BY_SECURITYLEVEL, PollingLogNumber.PollingLogNumber_LockClosedByTimeZone);
                AddLogNrType(PollerLogTypeSearchNames.DoorUnlockedByKeyOrPin, UnilockResources.POLLER_LOG_DOORUNLOCKED_BY_KEYORPIN, PollingLogNumber.PollingLogNumber_LockOpenPrivacyTimerKey, PollingLogNumber.PollingLogNumber_LockOpenPrivacyTimerPincode1, PollingLogNumber.PollingLogNumber_LockOpenPrivacyTimerPincode2, PollingLogNumber.PollingLogNumber_LockOpenPrivacyTimerPincode3, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpenKey, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpenPincode1, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpenPincode2, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpenPincode3, PollingLogNumber.PollingLogNumber_LockOpenPrivacyTimerEscortKey);
                AddLogNrType(PollerLogTypeSearchNames.DoorUnlockedBySecurityLevel, UnilockResources.POLLER_LOG_DOORUNLOCKED_BY_SECURITYLEVEL, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpen);
                AddLogNrType(PollerLogTypeSearchNames.DoorUnlockedByDAS, UnilockResources.POLLER_LOG_DOORUNLOCKED_BY_DAS, PollingLogNumber.PollingLogNumber_LockOpenByNetwork);
                AddLogNrType(PollerLogTypeSearchNames.DoorUnlockedByEgressButton, UnilockResources.POLLER_LOG_DOORUNLOCKED_BY_PASSINGOUT, PollingLogNumber.PollingLogNumber_LockOpenPassingOutSuccessful);
                AddLogNrType(PollerLogTypeSearchNames.DoorForcedOpen, UnilockResources.POLLER_LOG_DOOR_FORCEDOPEN, PollingLogNumber.DoorLockAlarmSetForcedDoorOpen, PollingLogNumber.DoorLockAlarmResetForcedOpenDoor);
                AddLogNrType(PollerLogTypeSearchNames.DoorNotClosed, UnilockResources.POLLER_LOG_DOOR_NOTCLOSED, PollingLogNumber.DoorLockAlarmAlarmSetDoorNotClosed);
                AddLogNrType(PollerLogTypeSearchNames.ChecksumMismatch, UnilockResources.POLLER_LOG_CHECKSUM_MISMATCH, PollingLogNumber.PollingLogNumber_LockChecksumMismatch_MasterKeyChecksum, PollingLogNumber.PollingLogNumber_LockChecksumMismatch_SetupKeyChecksum, PollingLogNumber.PollingLogNumber_LockChecksumMismatch_CommonPincodeChecksum, PollingLogNumber.PollingLogNumber_LockChecksumMismatch_MasterpincodeChecksum, PollingLogNumber.PollingLogNumber_LockChecksumMismatch_DatabaseChecksum, PollingLogNumber.PollingLogNumber_ControlPointChecksumMismatch, PollingLogNumber.PollingLogNumber_ControlPointChecksumMismatch_PINCodeDatabase, PollingLogNumber.PollingLogNumber_ControlPointChecksumMismatch_SetupKey, PollingLogNumber.PollingLogNumber_ControlPointChecksumMismatch_MasterKey, PollingLogNumber.PollingLogNumber_AreaReaderChecksumMismatch_MasterKeyChecksum, PollingLogNumber.PollingLogNumber_AreaReaderChecksumMismatch_SetupKeyChecksum, PollingLogNumber.PollingLogNumber_AreaReaderChecksumMismatch_CommonPincode_Checksum, PollingLogNumber.PollingLogNumber_AreaReaderChecksumMismatch_MasterPincode_Checksum);
                AddLogNrType(PollerLogTypeSearchNames.ClockSet, UnilockResources.POLLER_LOG_CLOCKSET, PollingLogNumber.PollingLogNumber_LockClockSynchronised_HourGlassOn, PollingLogNumber.PollingLogNumber_LockClockSynchronised_HourGlassOff, PollingLogNumber.PollingLogNumber_LockClockSetWithoutNetwork_HourGlassOn, PollingLogNumber.PollingLogNumber_LockClockSetWithoutNetwork_HourGlassOff, PollingLogNumber.PollingLogNumber_AreaReaderClockSynch);
                // Besides the setup-write numbers, this list holds LockClosedByNetwork and
                // LockOpenByNetwork, which are also the sole members of DoorLockedByDAS and
                // DoorUnlockedByDAS, so those log entries match both kinds of search.
                AddLogNrType(PollerLogTypeSearchNames.DASFunction, UnilockResources.POLLER_LOG_DAS_FUNCTION, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_M32P2DT, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetFreeOpenAndPassingOut, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetFixedSecurityLevel, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetClockSynchronisationTime, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetSafetyReset, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetMasterPincodes, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetControlPointsPIN, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetComment, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetTimeFormat, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetTimeZone, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetTimeMaster, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetTimeControl, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetTimeControlEnh, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAuxFunction, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetYaleNT, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetModeCheck, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetCommonPincodeActivity, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalDelay, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalRead, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPollingIntervalWrite, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPollingTime, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode1, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode2, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode3, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode4, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode5, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode6, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode7, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAccessoryMode8, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPlannedTime, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPowerSaveModeWaitTimeBeforeSleep, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPowerSaveModeWaitTimeBeforePowerDown, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOut, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetFunctionKeys, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetConnectTypeUSBorBattery, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetFunction20, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPersnummerLokalitet, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPersonIDLockerwithSchedule, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutTime, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutPinCode, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmIPAddress, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmPort, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetPassingOutAlarmplugID, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderClockSynch, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderPollingIntervalWorkingHour, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderPollingIntervalOffHour, PollingLogNumber.PollingLogNumber_LockClosedByNetwork, PollingLogNumber.PollingLogNumber_LockOpenByNetwork, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderSetupKey, PollingLogNumber.PollingLogNumber_DAS_WriteSetupToLock_SetAreaReaderUMSReaderInputFunction);
                // default(PollingLogNumber) is the enum's zero value, so this category's list
                // holds the single number 0 rather than being empty.
                AddLogNrType(PollerLogTypeSearchNames.OutputUsed, UnilockResources.POLLER_LOG_OUTPUT_USED, default(PollingLogNumber));
                AddLogNrType(PollerLogTypeSearchNames.InputHigh, UnilockResources.POLLER_LOG_INPUT_HIGH, PollingLogNumber.PollingLogNumber_InputHigh);
                AddLogNrType(PollerLogTypeSearchNames.InputLow, UnilockResources.POLLER_LOG_INPUT_LOW, PollingLogNumber.PollingLogNumber_InputLow);
                AddLogNrType(PollerLogTypeSearchNames.KeyBlockedUsed, UnilockResources.POLLER_LOG_KEY_BLOCKEDUSED, PollingLogNumber.PollingLogNumber_BlockedKey, PollingLogNumber.PollingLogNumber_BlockedEscortKey1, PollingLogNumber.PollingLogNumber_BlockedKeyClockSynchronise, PollingLogNumber.PollingLogNumber_BlockedEscortKeyClockSynchronise);
                AddLogNrType(PollerLogTypeSearchNames.KeyInvalidPincode, UnilockResources.POLLER_LOG_KEY_INVALID_PINCODE, PollingLogNumber.PollingLogNumber_InvalidPincode, PollingLogNumber.PollingLogNumber_invalidPrivacyTimerPincode);
                AddLogNrType(PollerLogTypeSearchNames.KeyInvalidPincode5, UnilockResources.POLLER_LOG_KEY_INVALID_PINCODE_5, PollingLogNumber.PollingLogNumber_InvalidPincodeOneLeftBeforeBlocking, PollingLogNumber.PollingLogNumber_PincodeBlockedKey);
                AddLogNrType(PollerLogTypeSearchNames.KeyRejected, UnilockResources.POLLER_LOG_KEY_REJECTED, PollingLogNumber.PollingLogNumber_RejectedKey, PollingLogNumber.PollingLogNumber_RejectedKeyMasterKeyChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedKeyMasterKeyInvalidSetup, PollingLogNumber.PollingLogNumber_RejectedKeyCommonPincodeChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedKeyCommonPincodeInvalidSetup, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode1ChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode1InvalidSetup, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode2ChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode2InvalidSetup, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode3ChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedKeyMasterPincode3InvalidSetup, PollingLogNumber.PollingLogNumber_RejectedMasterKeyDatabaseChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedMasterPincode1DatabaseChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedMasterPincode2DatabaseChecksumMismatch, PollingLogNumber.PollingLogNumber_RejectedMasterPincode3DatabaseChecksumMismatch);
                AddLogNrType(PollerLogTypeSearchNames.PCError, UnilockResources.POLLER_LOG_PC_ERROR, PollingLogNumber.PollingLogNumber_PC_DatabaseMenuEditing, PollingLogNumber.PollingLogNumber_PC_DatabaseMenuExit, PollingLogNumber.PollingLogNumber_AreaChrashed);
                AddLogNrType(PollerLogTypeSearchNames.LogOverrun, UnilockResources.POLLER_LOG_LOGOVERRUN, PollingLogNumber.PollingLogNumber_LogOverrun);
                // As with OutputUsed, the list holds only the zero value of PollingLogNumber.
                AddLogNrType(PollerLogTypeSearchNames.LogUnknowndata, UnilockResources.POLLER_LOG_LOG_UNKOWNDATA, default(PollingLogNumber));
                // Reuses LockClosedByTimeZone and LockOpenModeFreeOpen, which are also the sole
                // members of DoorLockedBySecurityLevel and DoorUnlockedBySecurityLevel, so such
                // log entries match all three searches.
                AddLogNrType(PollerLogTypeSearchNames.SecurityLevelChanged, UnilockResources.POLLER_LOG_SECURITYLEVEL_CHANGED, PollingLogNumber.PollingLogNumber_LogSecurityLevelChanged, PollingLogNumber.PollingLogNumber_LogSecurityLevelChangedByFreeOpen, PollingLogNumber.PollingLogNumber_LockClosedByTimeZone, PollingLogNumber.PollingLogNumber_LockOpenModeFreeOpen);
                AddLogNrType(PollerLogTypeSearchNames.ChangedToNetOrBattery, UnilockResources.POLLER_LOG_VCC_CHANGE_NETORBATTERY, PollingLogNumber.PollingLogNumber_VccChangeToNetVoltage, PollingLogNumber.PollingLogNumber_VccChangeToBatteryVoltage);
                AddLogNrType(PollerLogTypeSearchNames.ControlPointReset, UnilockResources.POLLER_LOG_LOCKCOMPUTER_OFF, PollingLogNumber.PollingLogNumber_ControlPointReset);
                AddLogNrType(PollerLogTypeSearchNames.StarFunction, UnilockResources.POLLER_LOG_X_FUNCTION, PollingLogNumber.PollingLogNumber_StarFunction1, PollingLogNumber.PollingLogNumber_StarFunction2);
                AddLogNrType(PollerLogTypeSearchNames.StarStarFunction, UnilockResources.POLLER_LOG_XX_FUNCTION, PollingLogNumber.PollingLogNumber_StarStarFunction1, PollingLogNumber.PollingLogNumber_StarStarFunction2);
                AddLogNrType(PollerLogTypeSearchNames.OnlineOrOffline, UnilockResources.POLLER_LOG_ONLINE_OFFLINE, PollingLogNumber.PollingLogNumber_AdviserConnect, PollingLogNumber.PollingLogNumber_AdviserDisconnect, PollingLogNumber.PollingLogNumber_NetworkConnectionRestored);
                AddLogNrType(PollerLogTypeSearchNames.CallLocation, UnilockResources.POLLER_LOG_LOCATION_CALL, PollingLogNumber.PollingLogNumber_LocationUtilityConfigChanged, PollingLogNumber.PollingLogNumber_LocationServiceDeleted, PollingLogNumber.PollingLogNumber_LocationServiceCreated, PollingLogNumber.Database_Updated);
                AddLogNrType(PollerLogTypeSearchNames.CallLocationError, UnilockResources.POLLER_LOG_LOCATION_CALLERROR, PollingLogNumber.PollingLogNumber_LocationServiceCantDeleteService, PollingLogNumber.PollingLogNumber_LocationServiceCantDeleteManufactore, PollingLogNumber.PollingLogNumber_LocationUtilityLogFilePathInvalid, PollingLogNumber.PollingLogNumber_LocationUtilityConfigInvalid, PollingLogNumber.PollingLogNumber_LocationServiceCantCreateService, PollingLogNumber.PollingLogNumber_LocationUtilityConfigused);
                AddLogNrType(PollerLogTypeSearchNames.DatabaseChanged, UnilockResources.POLLER_LOG_DB_CHANGED, PollingLogNumber.PollerServiceDatabaseRun_ProgramStoppedOk, PollingLogNumber.PollerServiceDatabaseRun_ProgramStoppedWithError, PollingLogNumber.PollerServiceDatabaseRun_ProgramStartedWithError, PollingLogNumber.PollerServiceDatabaseRun_ProgramStartedwoutError, PollingLogNumber.ADFilewatcher_ProgramStarted, PollingLogNumber.ADFilewatcher_ProgramStopped, PollingLogNumber.UserpinLog_ProgramStarted, PollingLogNumber.UserpinLog_ProgramStopped);
                AddLogNrType(PollerLogTypeSearchNames.ProgramStartedOrStopped, UnilockResources.POLLER_LOG_PROGRAM_START_OR_STOP, PollingLogNumber.PollingLogNumber_ProgramStoppedOk, PollingLogNumber.PollingLogNumber_ProgramStoppedWithError, PollingLogNumber.PollingLogNumber_ProgramStartedWithError, PollingLogNumber.PollingLogNumber_ProgramStartedwoutError, PollingLogNumber.PollingLogNumber_LocationUtility_ProgramStoppedOk, PollingLogNumber.PollingLogNumber_LocationUtility_ProgramStoppedWithError, PollingLogNumber.PollingLogNumber_LocationUtility_ProgramStartedwoutError, PollingLogNumber.PollingLogNumber_LocationUtility_ProgramStarted, PollingLogNumber.PollingLogNumber_LocationUtility_ProgramStopped);
                AddLogNrType(PollerLogTypeSearchNames.AreaAntiPassbackViolation, UnilockResources.POLLER_LOG_ANTIPASSBACK_VIOLATION, PollingLogNumber.Database_AntiPassbackViolation);
                AddLogNrType(PollerLogTypeSearchNames.AreaStayTimeExpired, UnilockResources.LogUtils_EnsureLogNrDictionary_Opholdstid_udløbet, PollingLogNumber.Database_StayTimeExpired);
                AddLogNrType(PollerLogTypeSearchNames.AreaLogs, UnilockResources.LogUtils_EnsureLogNrDictionary_Områdelogninger, PollingLogNumber.Database_Area_ProgramStarted, PollingLogNumber.AreaLogNewDataAdded, PollingLogNumber.LOG_ROLLOVER, PollingLogNumber.Database_InvalidPincode, PollingLogNumber.Database_InvalidLockId);
                AddLogNrType(PollerLogTypeSearchNames.LicenseUpdate, UnilockResources.POLLER_LOG_LICENSE_UPDATE, PollingLogNumber.PollingLogNumber_LicenseUpdated);
                AddLogNrType(PollerLogTypeSearchNames.SystemResources, UnilockResources.SYSTEM_RESOURCES, PollingLogNumber.Resource_DiskSpace_Low, PollingLogNumber.Resource_Memory_Low, PollingLogNumber.Resource_CPU_Utilization_High, PollingLogNumber.Resource_DiskSpace_Low_Cancel, PollingLogNumber.Resource_Memory_Low_Cancel);
                AddLogNrType(PollerLogTypeSearchNames.Import, UnilockResources.IMPORT, PollingLogNumber.Import_ProgramStarted, PollingLogNumber.Import_ProgramStopped, PollingLogNumber.ImportGateway_EntryStatus_Started, PollingLogNumber.ImportGateway_EntryStatus_Stopped, PollingLogNumber.ImportGateway_ExitStatus_Started, PollingLogNumber.ImportGateway_ExitStatus_Stopped, PollingLogNumber.Area_ImportStarted, PollingLogNumber.Area_ImportStopped, PollingLogNumber.Area_ImportWatchFolder, PollingLogNumber.Area_ImportSeriel_Port, PollingLogNumber.Area_ImportError, PollingLogNumber.ACAIMPORT_Started, PollingLogNumber.ACAIMPORT_Stopped, PollingLogNumber.ACAIMPORT_ConfigError, PollingLogNumber.ACAIMPORT_ConfigCompleted);
                AddLogNrType(PollerLogTypeSearchNames.SendingToControlUnit, UnilockResources.SENDING_TO_CONTROLUNIT, PollingLogNumber.ControlPointOutbox);
                AddLogNrType(PollerLogTypeSearchNames.Webserver, UnilockResources.WEBSERVER, PollingLogNumber.WebserverLogWriter);
                AddLogNrType(PollerLogTypeSearchNames.WebAPI, UnilockResources.WEBAPI, PollingLogNumber.WebApi_ProgramStarted, PollingLogNumber.WebApi_ProgramStopped, PollingLogNumber.WebApi_Login, PollingLogNumber.WebApi_LoginFailed, PollingLogNumber.WebApi_Request, PollingLogNumber.WebApi_RequestFailed, PollingLogNumber.WebApi_Error, PollingLogNumber.WebApi_ConfigError);
                AddLogNrType(PollerLogTypeSearchNames.AutomaticEvents, UnilockResources.AUTOMATIC_EVENTS, PollingLogNumber.LockInNACMode, PollingLogNumber.Area_LastEvent);
            }
        }

        /// <summary>
        /// Narrows each enum value to ushort in the order given; duplicates are kept, and an empty
        /// argument list yields an empty list.
        /// </summary>
        private static List<ushort> CreateSearchList(params PollingLogNumber[] lognumbers)
        {
            var list = new List<ushort>();
            foreach (var i in lognumbers) list.Add((ushort)i);
            return list;
        }

        /// <summary>
        /// Stores the description and the converted log numbers under searchNameType. It adds to
        /// the field directly, so it must run only while EnsureLogNrDictionary is building, after
        /// the field has been created.
        /// </summary>
        private static void AddLogNrType(PollerLogTypeSearchNames searchNameType, string description, params PollingLogNumber[] values)
        {
            _logNumberMap.Add(searchNameType, new KeyValuePair<string, List<ushort>>(description, CreateSearchList(values)));
        }

        /// <summary>
        /// Values are explicit at four points, so the numbers 13, 17, 33 and 36 are unused. The
        /// numeric value also sets the order used by GetLogNrDescriptionList, so inserting or
        /// moving a member changes that order and the values of every member after it.
        /// </summary>
        public enum PollerLogTypeSearchNames
        {
            DoorLockedByKeyOrPin,
            DoorLockedByDAS,
            DoorLockedBySecurityLevel,
            DoorUnlockedByKeyOrPin,
            DoorUnlockedByDAS,
            DoorUnlockedBySecurityLevel,
            DoorUnlockedByEgressButton,
            DoorForcedOpen,
            DoorNotClosed,
            KeyRejected,
            KeyBlockedUsed,
            KeyInvalidPincode,
            KeyInvalidPincode5,
            OutputUsed = 14,
            InputHigh,
            InputLow,
            DASFunction = 18,
            SecurityLevelChanged,
            ChangedToNetOrBattery,
            LogUnknowndata,
            StarFunction,
            StarStarFunction,
            CallLocation,
            CallLocationError,
            ControlPointReset,
            ClockSet,
            ChecksumMismatch,
            LogOverrun,
            ProgramStartedOrStopped,
            PCError,
            DatabaseChanged,
            OnlineOrOffline = 34,
            LicenseUpdate,
            SystemResources = 37,
            Import,
            SendingToControlUnit,
            Webserver,
            AutomaticEvents,
            AreaAntiPassbackViolation,
            AreaStayTimeExpired,
            AreaLogs,
            WebAPI,
            // A log type that the poller log search never includes.
            StateMachine
             
        }
     }
}
