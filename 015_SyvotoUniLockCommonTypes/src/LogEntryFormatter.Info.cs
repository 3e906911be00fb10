/*
 * Turns one stored log entry into the short detail text shown beside it, picked by the entry's log
 * number. GetInfoFromLog is one switch over PollingLogNumber. Each case reads only the dbLogEntry
 * fields it needs, such as timer bytes, names, checksums or element values looked up by key, and
 * builds its text from them. Numbers without a case keep the placeholder "-", while a group of
 * cases sets an empty string instead. After the switch, every path reaches one shared step that
 * appends the entry's security level text, if it has any, in parentheses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.Types
{
	public static partial class LogEntryFormatter
	{
		/// <summary>
		/// Turns off the analyzer rule for switches that miss cases. The switch below lists only
		/// some PollingLogNumber values, and any other value skips every case, so the method
		/// returns the starting placeholder plus any security suffix.
		/// </summary>
		[SuppressMessage("Style", "IDE0010:Mangler tilfælde i switchdeklaration", Justification = "<Afventer>")]
		public static string GetInfoFromLog(dbLogEntry log)
		{
			// "-" marks a log number that has no case. It stays different from the empty string
			// that many cases set, so the result tells "no case" apart from "nothing to add".
			var ret = "-";

			// Reading LogNumber on a null log throws a NullReferenceException before any case is
			// chosen.
			switch (log.LogNumber)
			{
				// The DAS cases give each arm, prealarm and unarm cause a fixed text. Several
				// numbers share the same text, for example DASArmedStarNumber and
				// DASPrealarmStartedStarNumber. The text alone therefore does not identify the log
				// number; the main log message has to do that.
				case PollingLogNumber.DASArmedAfterPrealarm:
					ret = "Efter pre-alarm";
					break;
				case PollingLogNumber.DASArmedByAlarm:
					ret = "Af tyverialarm";
					break;
				case PollingLogNumber.DASArmedByAlarmExternal:
					ret = "Af tyverialarm eksternt fra";
					break;
				case PollingLogNumber.DASArmedByAlarmExternalSuperDAS:
					ret = "Af tyverialarm eksternt fra over-DAS";
					break;
				case PollingLogNumber.DASArmedSecuritylevelChanged:
					ret = "Sikkerhedsniveautidstabel, DAS var tilkoblet";
					break;
				case PollingLogNumber.DASArmedStarNumber:
					ret = "Med stjernetal";
					break;
				case PollingLogNumber.DASArmedStarNumberExternal:
					ret = "Med stjernetal eksternt fra";
					break;
				case PollingLogNumber.DASArmedStarNumberExternalSuperDAS:
					ret = "Med stjernetal eksternt fra over-DAS";
					break;
				case PollingLogNumber.DASArmedStarNumberExternalTotalArm:
					ret = "Med stjernetal for total tilkobling eksternt fra";
					break;
				case PollingLogNumber.DASArmedStarNumberOutreader:
					ret = "Med stjernetal i udlæser";
					break;
				case PollingLogNumber.DASArmedStarNumberTotalArm:
					ret = "Med stjernetal for total tilkobling";
					break;
				case PollingLogNumber.DASArmedStarNumberTotalArmOutreader:
					ret = "Med stjernetal for total tilkobling i udlæser";
					break;
				case PollingLogNumber.DASBuyingTimeOutreaderDoesNotUnlock:
					ret = "I udlæser. Dør oplåses ikke";
					break;
				case PollingLogNumber.DASInputAlarmArmed:
					ret = "Tyverialarm er tilkoblet";
					break;
				case PollingLogNumber.DASInputAlarmUnarmed:
					ret = "Tyverialarm er frakoblet";
					break;
				case PollingLogNumber.DASPrealarmStartedBuyingTimeExpired:
					ret = "Købetid udløbet";
					break;
				case PollingLogNumber.DASPrealarmStartedLibero:
					ret = "Bagstoppertidstabel udløbet";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumber:
					ret = "Med stjernetal";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberExternal:
					ret = "Med stjernetal eksternt fra";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberExternalSuperDAS:
					ret = "Med stjernetal eksternt fra over-DAS";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberExternalTotalArm:
					ret = "Med stjernetal for total tilkobling eksternt fra";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberOutreader:
					ret = "Med stjernetal i udlæser";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberTotalArm:
					ret = "Med stjernetal for total tilkobling";
					break;
				case PollingLogNumber.DASPrealarmStartedStarNumberTotalArmOutreader:
					ret = "Med stjernetal for total tilkobling i udlæser";
					break;
				case PollingLogNumber.DASPrealarmStartedTimer:
					ret = "Prealarmtid udløbet";
					break;
				case PollingLogNumber.DASPrealarmStartedOverDASWorkingHoursEnded:
					ret = "Arbejdstid slut i over-DAS";
					break;
				case PollingLogNumber.DASPrealarmStartedOverDASLibero:
					ret = "Bagstoppertidstabel udløbet i over-DAS";
					break;
				case PollingLogNumber.DASPrealarmStartedWorkingHoursEnded:
					ret = "Arbejdstid slut";
					break;
				case PollingLogNumber.DASTimerArmsAt:
					// DASTimerTime holds two bytes. The high byte, taken by shifting right 8 bits
					// and masking with 0xff, goes before the colon, and the low byte goes after
					// it. Each is printed as two lowercase hex digits, so 0x0830 gives 08:30 and
					// 0x1745 gives 17:45.
					ret = string.Format("Tilkoblingstidspunkt kl. {0:x2}:{1:x2}", ((log.DASTimerTime >> 8) & 0xff), (log.DASTimerTime & 0xff));
					break;
				case PollingLogNumber.DASTimerReset:
					// Uses the same byte split and hex format as the DASTimerArmsAt case, with a
					// different lead text.
					ret = string.Format("Tilkoblingstidspunkt var kl. {0:x2}:{1:x2}", ((log.DASTimerTime >> 8) & 0xff), (log.DASTimerTime & 0xff));
					break;
				case PollingLogNumber.DASTimerProgrammedOutreader:
					ret = "I udlæser";
					break;
				case PollingLogNumber.DASTimerProgrammedTotalArm:
					ret = "Stjernetal for total tilkobling";
					break;
				case PollingLogNumber.DASTimerProgrammedTotalArmOutreader:
					ret = "Stjernetal for total tilkobling i udlæser";
					break;
				case PollingLogNumber.DASTimerProgrammedExternal:
					ret = "DAS timer programmeret (eksternt fra)";
					break;
				case PollingLogNumber.DASTimerProgrammedExternalTotalArm:
					ret = "Eksternt fra med stjernetal for total tilkobling";
					break;
				case PollingLogNumber.DASTimerProgrammedExternalSuperDAS:
					ret = "Eksternt fra over-DAS";
					break;
				case PollingLogNumber.DASUnarmedByAlarm:
					ret = "Af tyverialarm";
					break;
				case PollingLogNumber.DASUnarmedByAlarmExternal:
					ret = "Af tyverialarm eksternt fra";
					break;
				case PollingLogNumber.DASUnarmedByAlarmExternalSubDAS:
					ret = "Af tyverialarm eksternt fra under-DAS";
					break;
				case PollingLogNumber.DASUnarmedCommonPIN:
					ret = "Fælles PIN-kode";
					break;
				case PollingLogNumber.DASUnarmedCommonPINExternal:
					ret = "Fælles PIN-kode eksternt fra";
					break;
				case PollingLogNumber.DASUnarmedCommonPINExternalSubDAS:
					ret = "Fælles PIN-kode eksternt fra under-DAS";
					break;
				case PollingLogNumber.DASUnarmedKeyAndOrPIN:
					ret = "Nøgle og/eller PIN-kode";
					break;
				case PollingLogNumber.DASUnarmedKeyAndOrPINExternal:
					ret = "Nøgle og/eller PIN-kode eksternt fra";
					break;
				case PollingLogNumber.DASUnarmedKeyAndOrPINExternalSubDAS:
					ret = "Nøgle og/eller PIN-kode eksternt fra under-DAS";
					break;
				case PollingLogNumber.DASUnarmedKeyOrPINOutreader:
					ret = "Nøgle eller PIN-kode i udlæser";
					break;
				case PollingLogNumber.DASUnarmedWorkingHoursStarted:
					ret = "Arbejdstid start";
					break;
				// The door locked and unlocked cases name how the state change happened. Lock and
				// unlock numbers for the same method share the same text.
				case PollingLogNumber.DoorClosedAfterAlarm:
					ret = "Efter alarm";
					break;
				case PollingLogNumber.DoorLockedCommonPIN:
					ret = "Fælles PIN-kode";
					break;
				case PollingLogNumber.DoorLockedDAS:
					ret = "DAS-tilkobling";
					break;
				case PollingLogNumber.DoorLockedKey:
					ret = "Nøgle";
					break;
				case PollingLogNumber.DoorLockedKeyAndPIN:
				// AssaultcodeUsed falls through to the key-plus-PIN lock text, so both log numbers
				// produce the same detail.
				case PollingLogNumber.AssaultcodeUsed:
					ret = "Nøgle + PIN-kode (+1)";
					break;
				case PollingLogNumber.DoorLockedKeyOrPIN:
					ret = "Nøgle eller PIN-kode";
					break;
				case PollingLogNumber.DoorLockedSecuritylevel:
					ret = "Skift af sikkerhedsniveau";
					break;
				// These thirteen numbers give an empty result. When the entry has a security
				// level, the final text is just that level in parentheses.
				case PollingLogNumber.DoorNotClosed:
				case PollingLogNumber.DoorForcedOpen:
				case PollingLogNumber.ChangedToPowerOperation:
				case PollingLogNumber.ChangedToBatteryOperation:
				case PollingLogNumber.DoorcomputerShutdown:
				case PollingLogNumber.DASTimerProgrammed:
				case PollingLogNumber.ControlPointOnline:
				case PollingLogNumber.ControlPointOffline:
				case PollingLogNumber.PollerServiceStopped:
				case PollingLogNumber.PollingStarted:
				case PollingLogNumber.PollingStopped:
				case PollingLogNumber.LocalityOffline:
				case PollingLogNumber.LocalityOnline:
					// Do nothing - keep standard message
					ret = string.Empty;
					break;
				case PollingLogNumber.DoorUnlockedCommonPIN:
					ret = "Fælles PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedDAS:
					ret = "DAS-frakobling (gruppe DAS)";
					break;
				case PollingLogNumber.DoorUnlockedEgressButton:
					ret = "Udpasseringstryk";
					break;
				case PollingLogNumber.DoorUnlockedKey:
					ret = "Nøgle";
					break;
				case PollingLogNumber.DoorUnlockedTimeKey:
					ret = "I tid med nøgle";
					break;
				case PollingLogNumber.DoorUnlockedKeyAndPIN:
					ret = "Nøgle + PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedTimeKeyAndPIN:
					ret = "I tid med nøgle + PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedKeyOrPIN:
					ret = "Nøgle eller PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedSecuritylevel:
					ret = "Skift af sikkerhedsniveau";
					break;
				case PollingLogNumber.DoorUnlockedTimeCommonPIN:
					ret = "I tid med fælles PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedTimeKeyOrPIN:
					ret = "I tid med nøgle eller PIN-kode";
					break;
				case PollingLogNumber.DoorUnlockedTimeKeyOrPINOutreader:
					ret = "I tid med nøgle eller PIN-kode i udlæser";
					break;
				case PollingLogNumber.OverrunInLog:
					// Only the low 16 bits of the overrun counter are printed. A stored 0x10005
					// shows as 5 lost entries.
					ret = string.Format("{0} logninger mistet", (log.KPunktLogNumberOfOverruns & 0xffff));
					break;
				case PollingLogNumber.ChecksumErrorInControlPointKeys:
					ret = "Nøgler";
					break;
				case PollingLogNumber.ChecksumErrorInControlPointTimetables:
					ret = "Tidstabeller og specialdagskalender";
					break;
				case PollingLogNumber.ChecksumErrorInControlPointSecuritylevel:
					ret = "Sikkerhedsniveautidstabeller";
					break;
				case PollingLogNumber.ChecksumErrorInControlPointOperation:
					ret = "Driftparametre";
					break;
				case PollingLogNumber.ChecksumErrorInControlPointIDNumber:
					ret = "ID-nummer(selvoprettende)";
					break;
				case PollingLogNumber.InputLevelLow:
				case PollingLogNumber.InputLevelHigh:
					// The input name comes from the entry's keyed string values. When it is null
					// or empty, only the input number is shown.
					string name = log.GetStringValue(ElementStringValues.InputName);

					if (!string.IsNullOrEmpty(name))
					{
						// Masking with 0xf keeps the low four bits, so the input number always
						// prints as 0 to 15. A stored 0x23 prints as 3.
						ret = string.Format("Indgang {0} ({1})", (log.KPunktLogInputNumber & 0xf), name);
					}
					else
					{
						ret = string.Format("Indgang {0}", (log.KPunktLogInputNumber & 0xf));
					}
					break;
				// The rejected-key cases combine a reason with the door state at that moment:
				// locked or unlocked, and whether the out-reader was involved.
				case PollingLogNumber.KeyRejectedDoorWasUnlockedOutreader:
					ret = "Dør var oplåst (udlæser)";
					break;
				case PollingLogNumber.KeyRejectedNotMasterKeyDoorWasLocked:
					ret = "Ikke masternøgle. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedNotMasterKeyDoorWasUnlocked:
					ret = "Ikke masternøgle. Dør var oplåst";
					break;
				case PollingLogNumber.KeyRejectedNoAccessDoorWasLocked:
					ret = "Ikke oprettet i k-punkt. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedNoAccessDoorWasLockedOutreader:
					ret = "Ikke oprettet i k-punkt. Dør var låst (udlæser)";
					break;
				case PollingLogNumber.KeyRejectedNoAccessDoorWasUnlocked:
					ret = "Ikke oprettet i k-punkt. Dør var oplåst";
					break;
				case PollingLogNumber.KeyRejectedNoAccessDoorWasUnlockedOutreader:
					ret = "Ikke oprettet i k-punkt. Dør var oplåst (udlæser)";
					break;
				case PollingLogNumber.KeyRejectedNoPINDoorWasLocked:
					ret = "Nøgle uden PIN-kode. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedNoPINDoorWasUnlocked:
					ret = "Nøgle uden PIN-kode. Dør var oplåst";
					break;
				case PollingLogNumber.KeyRejectedPINNotEnteredDoorWasLocked:
					ret = "PIN-kode ikke indtastet. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedPINNotEnteredDoorWasUnlocked:
					ret = "PIN-kode ikke indtastet. Dør var oplåst";
					break;
				case PollingLogNumber.KeyRejectedSecuritylevelDoorWasLocked:
					ret = "Ingen adgang pga. sikkerhedsniveau. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedSecuritylevelDoorWasUnlocked:
					ret = "Ingen adgang pga. sikkerhedsniveau. Dør var oplåst";
					break;
				case PollingLogNumber.KeyRejectedTimetableDoorWasLocked:
					ret = "Ingen adgang pga. tidstabel. Dør var låst";
					break;
				case PollingLogNumber.KeyRejectedTimetableDoorWasUnlocked:
					ret = "Ingen adgang pga. tidstabel. Dør var oplåst";
					break;
				case PollingLogNumber.LogcardDoorWasLocked:
					ret = "Spærret nøgle. Dør var låst";
					break;
				case PollingLogNumber.LogcardDoorWasLockedOutreader:
					ret = "Spærret nøgle. Dør var låst (udlæser)";
					break;
				case PollingLogNumber.LogcardDoorWasUnlocked:
					ret = "Spærret nøgle. Dør var oplåst";
					break;
				case PollingLogNumber.LogcardDoorWasUnlockedOutreader:
					ret = "Spærret nøgle. Dør var oplåst (udlæser)";
					break;
				case PollingLogNumber.SecuritylevelChangedWasLocked:
					ret = "Sikkerhedsniveautidstabel, dør var låst";
					break;
				case PollingLogNumber.SecuritylevelChangedWasUnlocked:
					ret = "Sikkerhedsniveautidstabel, dør var oplåst";
					break;
				case PollingLogNumber.StarInput:
				case PollingLogNumber.StarStarInput:
					// With no star number, ret keeps "-" for these two log numbers instead of
					// becoming empty. The 0xff mask keeps the low byte, so 0x1FF prints as 255.
					var starNbr = log.StarNumber;
					if (starNbr != null)
					{
						ret = string.Format("Stjernetal: {0}", (log.StarNumber & 0xff));
					}
					break;
				case PollingLogNumber.StarInputOutreader:
				case PollingLogNumber.StarStarInputOutreader:
					// starNbr is declared in the previous case section. All sections of a switch
					// share one scope, so it is only reassigned here, and this section assigns it
					// before any read.
					starNbr = log.StarNumber;
					if (starNbr != null)
					{
						// After the 0xff mask the value already fits a byte, so the cast does not
						// change the printed number.
						ret = string.Format("Stjernetal i udlæser: {0}", (byte)(log.StarNumber & 0xff));
					}
					break;
				case PollingLogNumber.TimeAdjustedToDST:
					ret = "Sommertid (+1 time)";
					break;
				case PollingLogNumber.TimeAdjustedToNormalTime:
					ret = "Normaltid (-1 time)";
					break;
				case PollingLogNumber.TimeChanging:
				case PollingLogNumber.TimeChanged:
					ret = "Via kommunikationsbus";
					break;
				// WrongPIN and WrongPINFiveTimes share one text, and so do their out-reader forms.
				// Only the log number tells them apart.
				case PollingLogNumber.WrongPIN:
					ret = "PIN-kode";
					break;
				case PollingLogNumber.WrongPINFiveTimes:
					ret = "PIN-kode";
					break;
				case PollingLogNumber.WrongPINFiveTimesOutreader:
					ret = "PIN-kode i udlæser";
					break;
				case PollingLogNumber.WrongPINOutreader:
					ret = "PIN-kode i udlæser";
					break;
				case PollingLogNumber.OperatorActionSendingUnlockDoor:
					// The control point name is joined as it is. A null name turns into nothing
					// between the quotes, because string concatenation treats null as empty.
					ret = "Dør '" + log.ControlPointName + "'";
					break;
				case PollingLogNumber.OperatorActionActivateOutput:
				case PollingLogNumber.OperatorActionDeactivateOutput:
					// The output name is added only when it is non-empty. This gives either number
					// plus control point, or number, quoted name and control point. The number is
					// always read through GetSafeValue.
					if (string.IsNullOrEmpty(log.OutputName))
					{
						ret = string.Format(
							"Udgang {0} i k-punkt '{1}'", log.GetSafeValue(log.OutputNumber), log.ControlPointName);
					}
					else
					{
						ret = string.Format(
							"Udgang {0} '{1}' i k-punkt '{2}'", log.GetSafeValue(log.OutputNumber), log.OutputName, log.ControlPointName);
					}
					break;
				case PollingLogNumber.OperatorActionArmAlarm:
					// ObjectName is read through GetSafeValue before it goes into the quotes, the
					// same way in all three alarm operator actions.
					ret = "DAS '" + log.GetSafeValue(log.ObjectName) + "' tilkoblet";
					break;
				case PollingLogNumber.OperatorActionArmAlarmTimed:
					// "--:--" is shown when ArmTime is null.
					string armTime = "--:--";
					if (log.ArmTime != null)
					{
						// ArmTime is treated as a minute count. Dividing by 60 gives the hours and
						// the remainder gives the minutes, so 510 gives 08:30, and d2 pads each
						// part to two decimal digits.
						armTime = string.Format("{0:d2}:{1:d2}", log.ArmTime.Value / 60, log.ArmTime.Value % 60);
					}
					ret = "'" + log.GetSafeValue(log.ObjectName) + "' tidsforskudt tilkobling kl. " + armTime;
					break;
				case PollingLogNumber.OperatorActionUnarmAlarm:
					ret = "DAS '" + log.GetSafeValue(log.ObjectName) + "' frakoblet";
					break;
				case PollingLogNumber.OperatorActionPersonRemovedFromArea:
					// The area name comes from the keyed string values, with "N/A" when it is
					// missing.
					ret = "'" + log.PersonName + "' flyttet ud af område: '" + log.GetStringValue(ElementStringValues.Area, "N/A") + "'";
					break;
				case PollingLogNumber.OperatorActionPersonAddedToArea:
					ret = "'" + log.PersonName + "' flyttet ind i område: '" + log.GetStringValue(ElementStringValues.Area, "N/A") + "'";
					break;
				case PollingLogNumber.OperatorActionLogInFailed:
					// An authentication type that is missing (null becomes 0) or equal to 0 gets
					// the plain user-name-or-password text. Any other type goes to the directory
					// texts below.
					if ((log.GetNumberValue(ElementNumberValues.OperatorLoginAuthenticationType) ?? 0) == 0)
					{
						ret = "Fejl i brugernavn eller adgangskode.";
					}
					else
					{
						// A missing parsed error code becomes 0 before the cast to
						// OperatorLoginErrorCodes.
						var code = (OperatorLoginErrorCodes)(log.GetNumberValue(ElementNumberValues.OperatorLoginParsedErrorCode) ?? 0);
						// Comparing the nullable flag with true counts a missing ServerIsDown
						// value as false.
						var isDown = (log.GetBoolValue(ElementBoolValues.ServerIsDown) == true);

						// The checks run in this order. A server that does not answer comes first,
						// whatever the error code. Next, a known code is turned into text by
						// GetOperatorLoginErrorMessage. Only an Unknown code falls back to the raw
						// error information stored with the entry.
						if (isDown)
						{
							ret = "Active Directory i domænet ’" + log.GetStringValue(ElementStringValues.OperatorLoginDomainName) + "’ svarer ikke.";
						}
						else if (code != OperatorLoginErrorCodes.Unknown)
						{
							ret = "Active Directory i domænet ’" + log.GetStringValue(ElementStringValues.OperatorLoginDomainName) + "’ svarer: login '" + log.GetStringValue(ElementStringValues.OperatorLoginUserName) +
								"' afvist (" + GetOperatorLoginErrorMessage(code) + ").";
						}
						else
						{
							ret = "Active Directory i domænet ’" + log.GetStringValue(ElementStringValues.OperatorLoginDomainName) + "’ svarer: login '" + log.GetStringValue(ElementStringValues.OperatorLoginUserName) +
								"' afvist (" + log.GetStringValue(ElementStringValues.OperatorLoginRawErrorInformation) + ").";
						}
					}
					break;
				case PollingLogNumber.OperatorActionLogIn:
				case PollingLogNumber.OperatorActionLogOut:
					// Login and logout show only the operator group name, joined as it is.
					ret = "Operatørgruppe '" + log.OperatorGroupName + "'";
					break;
				case PollingLogNumber.OperatorActionDatabaseAttach:
				case PollingLogNumber.OperatorActionDatabaseDetach:
				case PollingLogNumber.OperatorActionDatabaseMaintain:
				case PollingLogNumber.OperatorActionDatabaseEmpty:
				case PollingLogNumber.OperatorActionPollerServiceStart:
				case PollingLogNumber.OperatorActionPollerServiceStop:
				case PollingLogNumber.OperatorActionPollerServiceUnload:
				case PollingLogNumber.OperatorActionLicenseUpdateFromWeb:
				case PollingLogNumber.OperatorActionLicenseUpdateFromDisk:
				case PollingLogNumber.OperatorActionLicenseUpdate:
					// These administrative operator actions carry no detail, so ret becomes empty.
					ret = "";
					break;
				case PollingLogNumber.OperatorActionObjectCreate:
					// With no object name, only the quoted type name is returned. With a name, the
					// unquoted type name is followed by the quoted object name. Every
					// GetObjectTypeName call in this method passes false as its second argument.
					string objectName = log.ObjectName;
					if (string.IsNullOrEmpty(objectName))
					{
						ret = "'" + UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + "'";
					}
					else
					{
						ret = UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + " '" + objectName + "'";
					}
					break;
				// Update builds the same two forms as create, but in the named branch it reads
				// ObjectName through GetSafeValue.
				case PollingLogNumber.OperatorActionObjectUpdate:
					if (string.IsNullOrEmpty(log.ObjectName))
					{
						ret = "'" + UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + "'";
					}
					else
					{
						ret = UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + " '" + log.GetSafeValue(log.ObjectName) + "'";
					}
					break;
				// Delete follows the same two forms as update.
				case PollingLogNumber.OperatorActionObjectDelete:
					if (string.IsNullOrEmpty(log.ObjectName))
					{
						ret = "'" + UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + "'";
					}
					else
					{
						ret = UniLockObjectInfo.GetObjectTypeName((UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType), false) + " '" + log.GetSafeValue(log.ObjectName) + "'";
					}
					break;
				case PollingLogNumber.OperatorActionDatabaseBackup:
					ret = "Operatør har startet manuel backup";
					break;
				case PollingLogNumber.AutomaticBackupStarted:
					ret = "Automatisk backup startet";
					break;
				case PollingLogNumber.OperatorActionImportNoLicense:
					ret = "Import uden licens";
					break;
				case PollingLogNumber.OperatorActionPollingStartedGeneral:
				case PollingLogNumber.OperatorActionPollingStoppedGeneral:
				case PollingLogNumber.OperatorActionPollingStartedOfLocality:
				case PollingLogNumber.OperatorActionPollingStoppedOfLocality:
				case PollingLogNumber.OperatorActionPollingStartedOfControlPoint:
				case PollingLogNumber.OperatorActionPollingStoppedOfControlPoint:
					// The object type decides the text. Polling gives an empty result, and any
					// other type gives its type name plus the quoted object name.
					var type = (UniLockObjectType)log.GetSafeValue(log.OperatorLogObjectType);

					if (type != UniLockObjectType.Polling)
					{
						ret = UniLockObjectInfo.GetObjectTypeName(type, false) + " '" + log.GetSafeValue(log.ObjectName) + "'";
					}
					else
					{
						ret = string.Empty;     // Use standard text
					}
					break;
				case PollingLogNumber.OperatorActionFolderSharing:
					ret = "Deling af UniLock installationsmappe ændret til '" + log.GetStringValue(ElementStringValues.SharedFolderName, "N/A") + "'";
					break;
				case PollingLogNumber.OperatorActionLogDBCleanup:
					// A stored LogCount is used when present. Otherwise the number in the text is
					// taken from ObjectName.
					if (log.LogCount != null)
					{
						ret = string.Format("Fra log-database slettes {0} logninger", log.LogCount);
					}
					else
					{
						ret = "Fra log-database slettes " + log.ObjectName + " logninger";
					}
					break;
				case PollingLogNumber.OperatorActionRecalculateChecksums:
					ret = "Pc checksummer for k-punkter genberegnes";
					break;
				case PollingLogNumber.AreaStayTimeExpired:
					// A stay time that ran out produces the same text as an operator removing the
					// person from the area.
					ret = "'" + log.PersonName + "' flyttet ud af område: '" + log.GetStringValue(ElementStringValues.Area, "N/A") + "'";
					break;
				case PollingLogNumber.AreaDasArmingRemovedPerson:
					// Same move-out text as above, with a suffix naming DAS arming as the cause.
					ret = "'" + log.PersonName + "' flyttet ud af område: '" + log.GetStringValue(ElementStringValues.Area, "N/A") + "' pga. DAS tilkobling";
					break;
				case PollingLogNumber.OperatorActionPersonAddedToGroup:
				case PollingLogNumber.OperatorActionPersonRemovedFromGroup:
					// Person and group names are joined directly, so a null name shows as empty
					// quotes.
					ret = "Person '" + log.PersonName + "' i gruppe '" + log.PersonGroupName + "'";
					break;
				case PollingLogNumber.OperatorActionPersonAddedDirectlyToControlPoint:
				case PollingLogNumber.OperatorActionPersonRemovedFromDirectControlPointAccess:
					ret = "Person '" + log.PersonName + "' i k-punkt '" + log.ControlPointName + "'";
					break;
				case PollingLogNumber.OperatorActionAddedControlPointToPersonGroup:
				case PollingLogNumber.OperatorActionRemovedControlPointFromPersonGroup:
					ret = "K-punkt '" + log.ControlPointName + "' i gruppe '" + log.PersonGroupName + "'";
					break;
				case PollingLogNumber.ControlPointOfflinePollingStart:
					ret = "Ved start af polling";
					break;
				case PollingLogNumber.ChecksumDifferencePcToControlPointOperation:
					// Both checksums print as four uppercase hex digits after a literal "$", and a
					// missing one prints as 0000. For example, 0x1A2B and null give K-punkt=$1A2B
					// PC=$0000. The three cases below use the same format.
					ret = string.Format("Driftparametre: K-punkt=${0:X4} PC=${1:X4}", log.ChecksumControlPoint ?? 0, log.ChecksumPc ?? 0);
					break;
				case PollingLogNumber.ChecksumDifferencePcToControlPointKeys:
					ret = string.Format("Nøgler: K-punkt=${0:X4} PC=${1:X4}", log.ChecksumControlPoint ?? 0, log.ChecksumPc ?? 0);
					break;
				case PollingLogNumber.ChecksumDifferencePcToControlPointTimetables:
					ret = string.Format("Tidstabeller og specialdagskalender: K-punkt=${0:X4} PC=${1:X4}", log.ChecksumControlPoint ?? 0, log.ChecksumPc ?? 0);
					break;
				case PollingLogNumber.ChecksumDifferencePcToControlPointSecurityLevel:
					ret = string.Format("Sikkerhedsniveau-tidstabel: K-punkt=${0:X4} PC=${1:X4}", log.ChecksumControlPoint ?? 0, log.ChecksumPc ?? 0);
					break;
				case PollingLogNumber.RAMNotInstalled:
					ret = "K-punkt er konfigureret til at have RAM-modul";
					break;
				case PollingLogNumber.NotEnoughRoomForKeys:
					ret = "Nøgler";
					break;
				case PollingLogNumber.TooManyTimeTablesInControlPoint:
					// The limits 50 and 63 appear only in the text. Nothing here checks them.
					ret = "Tidstabeller (maksimalt 50)";
					break;
				case PollingLogNumber.TooManyDasGroupsInLocality:
					ret = "DAS-grupper (maksimalt 63 per lokalitet)";
					break;
				case PollingLogNumber.DatabaseBackup:
					// ret is cleared first, so an entry with no backup result ends empty rather
					// than "-".
					ret = string.Empty;     // Use standard text

					var result = log.BackupProgressResult;

					if (result != null)
					{
						var opResult = (DatabaseOperation.Result)result;

						// OK gets a fixed text. Any other result is turned into text by
						// DatabaseOperation.GetResultString.
						if (opResult == DatabaseOperation.Result.OK)
						{
							ret = "Backup afsluttet OK";
						}
						else
						{
							ret = DatabaseOperation.GetResultString(opResult);
						}
					}
					break;
				case PollingLogNumber.DelayedDatabaseBackup:
					string scheduledTimeStr = log.GetStringValue(ElementStringValues.DelayedBackupTimeStr);

					// The scheduled time is added in parentheses only when it is non-empty.
					// Otherwise the same sentence is used without it.
					if (!string.IsNullOrEmpty(scheduledTimeStr))
					{
						ret = "PollerService kørte ikke på backup-tidspunktet (" + scheduledTimeStr + "). Backup startes om 5 minutter";
					}
					else
					{
						ret = "PollerService kørte ikke på backup-tidspunktet. Backup startes om 5 minutter";
					}
					break;
				case PollingLogNumber.PersonValidityPeriodChangedAdd:
					ret = "Skiftet til gyldig";
					break;
				case PollingLogNumber.PersonValidityPeriodChangedDelete:
					ret = "Skiftet til ugyldig";
					break;
				case PollingLogNumber.PersonValidityPeriodChangedAddAlreadyValid:
					ret = "Skiftet til gyldig, var allerede gyldig";
					break;
				case PollingLogNumber.PersonValidityPeriodChangedDeleteAlreadyInvalid:
					ret = "Skiftet til ugyldig, var allerede ugyldig";
					break;
				case PollingLogNumber.ChecksumErrorInPcOperation:
					// Before and after checksums use the same four-digit uppercase hex form, taken
					// straight from the entry with no ?? fallback.
					ret = string.Format("Driftparametre. Før: ${0:X4} Efter: ${1:X4}", log.ChecksumValueBefore, log.ChecksumValueAfter);
					break;
				case PollingLogNumber.ChecksumErrorInPcTimetables:
					ret = string.Format("Tidstabeller og specialdagskalender. Før: ${0:X4} Efter: ${1:X4}", log.ChecksumValueBefore, log.ChecksumValueAfter);
					break;
				case PollingLogNumber.ChecksumErrorInPcSecurityLevel:
					ret = string.Format("Sikkerhedsniveau-tidstabel,  Før: ${0:X4} Efter: ${1:X4}", log.ChecksumValueBefore, log.ChecksumValueAfter);
					break;
				case PollingLogNumber.ChecksumErrorInPcKeys:
					ret = string.Format("Nøgler.  Før: ${0:X4} Efter: ${1:X4}", log.ChecksumValueBefore, log.ChecksumValueAfter);
					break;
				case PollingLogNumber.KeysChangedInControlPoint:
					var keys = log.GetNumberValue(ElementNumberValues.KeysChangedInControlPoint);
					// A count of exactly 1 gets the singular text, and any other count, 0
					// included, gets the plural text with the number. A missing count gets a text
					// with no number.
					if (keys != null)
					{
						if (keys == 1)
						{
							ret = "1 nøgle ændres i k-punkt";
						}
						else
						{
							ret = string.Format("{0} nøgler ændres i k-punkt", keys);
						}
					}
					else
					{
						ret = "Nøgler ændres i k-punkt";
					}
					break;
				case PollingLogNumber.PersonAllDeletedInKPunkt:
					ret = "Alle nøgler fjernes";
					break;
				case PollingLogNumber.SendingTimetable:
					ret = "Tidstabel '" + log.TimeTableName + "'";
					break;
				case PollingLogNumber.SendTimeTableException:
					ret = "Undtagelser for tidstabel '" + log.TimeTableName + "'";
					break;
				case PollingLogNumber.SendingSecuritylevelTimetable:
					ret = "Sikkerhedsniveau-tidstabel '" + log.SecurityLevelTimeTableName + "'";
					break;
				case PollingLogNumber.SendSecurityLevelTimeTableException:
					ret = "Undtagelser for sikkerhedsniveautidstabel '" + log.SecurityLevelTimeTableName + "'";
					break;
				case PollingLogNumber.SendingAllTimetables:
					ret = "Alle tidstabeller";
					break;
				case PollingLogNumber.SendingSpecialdayCalendar:
					ret = "Specialdagskalender";
					break;
				case PollingLogNumber.SendingDrift:
					ret = "Driftparametre";
					break;
				case PollingLogNumber.SendingAllKeys:
					ret = "Alle nøgler";
					break;
				case PollingLogNumber.DeletingTimetable:
					ret = "Sletter tidstabel '" + log.DeleteTimeTableName + "'";
					break;
				case PollingLogNumber.SendDeleteAndAddTimeTable:
					ret = "Sletter tidstabel '" + log.DeleteTimeTableName + "' og opretter tidstabel '" + log.TimeTableName + "'";
					break;
				case PollingLogNumber.PollerServiceStarted:
					// Each of the three version parts falls back to
					// UnilockResources.DEFAULT_TEXT_NOT_FOUND when missing, so the line always
					// shows all three labels. The version goes through
					// ConvertUtil.ConvertToHexString, while the build prints as a plain decimal
					// number.
					string revision = log.ProgramRevision ?? UnilockResources.DEFAULT_TEXT_NOT_FOUND;
					long? buildValue = log.GetNumberValue(ElementNumberValues.ProgramBuild);
					string build = buildValue.HasValue ? buildValue.ToString() : UnilockResources.DEFAULT_TEXT_NOT_FOUND;
					long? versionValue = log.GetNumberValue(ElementNumberValues.ProgramVersion);
					string version = versionValue.HasValue ? ConvertUtil.ConvertToHexString(versionValue.Value, 1, ".", false, 0) : UnilockResources.DEFAULT_TEXT_NOT_FOUND;
					ret = "Version: " + version + "  Build: " + build + "  Revision: " + revision;
					break;
				case PollingLogNumber.PollingStartedLocality:
					ret = "Kontinuerlig polling af lokalitet '" + log.LocalityName + "'";
					break;
				case PollingLogNumber.PollingStartedLocalityTimed:
					ret = "Tidsstyret polling af lokalitet '" + log.LocalityName + "'";
					break;
				case PollingLogNumber.PollingStoppedLocality:
					ret = "Lokalitet '" + log.LocalityName + "'";
					break;
				case PollingLogNumber.ConnectionError:
				// A connection error and the obsolete invalid-key number share the locality text.
				case PollingLogNumber.OBSOLETE_ConnectionInvalidEncryptionKey:
					ret = "Lokalitet '" + log.LocalityName + "'";
					break;
				case PollingLogNumber.LocalityOfflinePollerStart:
					ret = "Ved start af polling";
					break;
				case PollingLogNumber.LocalityOfflineInTime:
					// Minutes is inserted as it is. The at-startup case below adds a lead text to
					// the same sentence.
					ret = string.Format("Intet svar i {0} minutter", log.Minutes);
					break;
				case PollingLogNumber.LocalityOfflineAtStartupInTime:
					ret = string.Format("Ved start af polling. Intet svar i {0} minutter", log.Minutes);
					break;
				case PollingLogNumber.AutomaticAlarmReset:
					// MaxAlarms fills the first placeholder and DisarmedAlarms the second.
					ret = string.Format("Over {0} alarmer. De {1} ældste alarmer afstillet automatisk.", log.MaxAlarms, log.DisarmedAlarms);
					break;
				case PollingLogNumber.PCTimeAdjusted:
					ret = "Af operativsystemet";
					break;
				case PollingLogNumber.SystemResourcesLowDrive:
					// The free space comes from the keyed string values, with "N/A" when it is
					// missing. All the low-resource cases add it the same way.
					ret = "'" + log.DriveLetter + "' drevet er ved at være fuld, ledig plads " + log.GetStringValue(ElementStringValues.MemorySpace, "N/A");
					break;
				case PollingLogNumber.SystemResourcesLowDataDB:
					ret = "Data-database er ved at være fuld, ledig plads " + log.GetStringValue(ElementStringValues.MemorySpace, "N/A");
					break;
				case PollingLogNumber.SystemResourcesLowLogDB:
					ret = "Log-databasen er ved at være fuld, ledig plads " + log.GetStringValue(ElementStringValues.MemorySpace, "N/A");
					break;
				case PollingLogNumber.SystemResourcesLowBackupSourceDrive:
				case PollingLogNumber.SystemResourcesLowBackupTargetDrive:
					ret = "Det er ikke muligt at foretage backup, '" + log.DriveLetter + "' drevet er ved at være fuld, ledig plads " + log.GetStringValue(ElementStringValues.MemorySpace, "N/A");
					break;
				case PollingLogNumber.DatabaseDetached:
					ret = "Data-database er frakoblet databaseserveren";
					break;
				case PollingLogNumber.LogDetached:
					ret = "Log-database er frakoblet databaseserveren";
					break;
				case PollingLogNumber.DatabaseAttached:
					ret = "Data-database er tilkoblet databaseserveren";
					break;
				case PollingLogNumber.LogAttached:
					ret = "Log-database er tilkoblet databaseserveren";
					break;
				case PollingLogNumber.LogDBCleanupDone:
					// ret starts empty, and only a LogCount above 0 replaces it. A null or 0 count
					// leaves just the security suffix, if there is one.
					ret = string.Empty;
					if (log.LogCount != null)
					{
						if (log.LogCount > 0)
						{
							ret = string.Format("{0} logninger slettet fra log-databasen", log.LogCount);
						}
					}
					break;
				case PollingLogNumber.LogDBCleanupStarted:
					ret = "Log-database oprydning startet";
					break;
				case PollingLogNumber.LicenseState:
					// A LicenseState of 0 gives the activated text. Every other value builds a
					// deactivated text followed by a reason.
					if (log.LicenseState == 0L)
					{
						ret = "Aktiveret";
					}
					else
					{
						var reason = string.Empty;
						// Only the state codes 2, 8 and 16 have their own reason here. Any other
						// nonzero code leaves reason empty at this point.
						switch (log.LicenseState)
						{
							case 2:
								reason = "Ugyldig licens kode";
								break;
							case 8:
								reason = "Licensen dækker ikke denne program revision";
								break;
							case 16:
								reason = "Demoperiode udløbet";
								break;
						}

						// Try and get the demo reason code
						var reasonValue = log.GetNumberValue(ElementNumberValues.LicenseDemoReason);

						// A stored demo reason replaces the state-based reason, but only when one
						// of the listed flags is set. The flags are tested in a fixed order and
						// the first match wins. A value with both UserChoseDemo and
						// NoLicenseNumber set gives the operator-choice text.
						if (reasonValue != null)
						{
							// The null check above guarantees a value when the nullable number is
							// cast to DemoReasonFlags.
							var flags = (DemoReasonFlags)reasonValue;

							if (flags.HasFlag(DemoReasonFlags.UserChoseDemo))
							{
								reason = "Operatør valg";
							}
							else if (flags.HasFlag(DemoReasonFlags.NoLicenseNumber))
							{
								reason = "Intet licensnummer";
							}
							else if (flags.HasFlag(DemoReasonFlags.TooManyWorkstations))
							{
								reason = "Der er flere åbne arbejdsstationer end der er licens til";
							}
							else if (flags.HasFlag(DemoReasonFlags.TooManyGateways))
							{
								reason = "Der er ikke licens til \"Ekstra lokaliteter\", og der er oprettet mere end én lokalitet";
							}
							else if (flags.HasFlag(DemoReasonFlags.TooManyControlPoints))
							{
								reason = "Der er oprettet flere K-punkter, end der er licens til";
							}
							else if (flags.HasFlag(DemoReasonFlags.InvalidCfgFile))
							{
								reason = "Cfg-filen er ikke en gyldig UniLock cfg-fil";
							}
							else if (flags.HasFlag(DemoReasonFlags.TooManyOperators))
							{
								reason = "Der er ikke licens til \"Operatører\", og der er oprettet mere end to operatører";
							}
							else if (flags.HasFlag(DemoReasonFlags.TooManySpecialDayCalendars))
							{
								reason = "Der er ikke licens til \"Flere specialdagskalendere\", og der er oprettet mere end én specialdagskalender";
							}
						}

						// When there is neither a known state code nor a matching flag, the reason
						// becomes "Ukendt". The result therefore never ends in an empty reason
						// after the dash.
						if (string.IsNullOrEmpty(reason))
						{
							reason = "Ukendt";
						}

						ret = "Deaktiveret - " + reason;
					}
					break;
				case PollingLogNumber.ComServerFirmwareUpdateOK:
					// ProgramRevision is appended to both firmware update texts as it is.
					ret = "Enhed opdateret med ny firmware " + log.ProgramRevision;
					break;
				case PollingLogNumber.ComServerFirmwareUpdateFailed:
					ret = "Enhed kunne ikke opdateres med ny firmware " + log.ProgramRevision;
					break;
				case PollingLogNumber.WebserverFailedToOpen:
					ret = string.Format("Webserver kunne ikke startes på port {0}", log.WebserverPort);
					break;
				case PollingLogNumber.WebserverStartedSuccessfully:
					ret = string.Format("Webserver startet på port {0}", log.WebserverPort);
					break;
				case PollingLogNumber.WebserverStoppedSuccessfully:
					ret = string.Format("Webserver stoppet på port {0}", log.WebserverPort);
					break;
				case PollingLogNumber.WebAPIStartupFailed:
					// The WebAPI port comes from the keyed number values. A missing port prints as
					// nothing, because string.Format renders a null argument as an empty string.
					ret = string.Format("WebAPI kunne ikke starte på port {0}", log.GetNumberValue(ElementNumberValues.WebAPIPort));
					break;
				case PollingLogNumber.WebAPIPortAlreadyInUse:
					ret = string.Format("WebAPI kunne ikke starte på port {0}, porten var optaget", log.GetNumberValue(ElementNumberValues.WebAPIPort));
					break;
				case PollingLogNumber.WebAPIStartedSuccessfully:
					ret = string.Format("WebAPI startet på port {0}", log.GetNumberValue(ElementNumberValues.WebAPIPort));
					break;
				case PollingLogNumber.WebAPIStoppedSuccessfully:
					ret = string.Format("WebAPI stoppet på port {0}", log.GetNumberValue(ElementNumberValues.WebAPIPort));
					break;
				case PollingLogNumber.WebAPICertificateMissing:
					ret = "Certifikat '" + log.GetStringValue(ElementStringValues.WebAPICertificateName) + "' ikke fundet på installations-pc";
					break;
				case PollingLogNumber.WebAPICertificateExpiring:
					// The null-conditional call leaves the date out when no expiry date is stored,
					// because joining a null adds nothing. A stored date prints in the yyyy-MM-dd
					// HH:mm:ss pattern.
					ret = "Certifikat '" + log.GetStringValue(ElementStringValues.WebAPICertificateName) + "' udløber " + log.GetDatetimeValue(ElementDatetimeValues.WebAPICertificateExpireDate)?.ToString("yyyy-MM-dd HH:mm:ss");
					break;
				case PollingLogNumber.WebAPICertificateExpired:
					ret = "Certifikat '" + log.GetStringValue(ElementStringValues.WebAPICertificateName) + "' udløbet " + log.GetDatetimeValue(ElementDatetimeValues.WebAPICertificateExpireDate)?.ToString("yyyy-MM-dd HH:mm:ss");
					break;
				// The three area events below all show only the quoted area name.
				case PollingLogNumber.AreaAntipassbackViolationDetected:
					ret = "Område '" + log.AreaName + "'";
					break;
				case PollingLogNumber.PersonArrivedInArea:
					ret = "Område '" + log.AreaName + "'";
					break;
				case PollingLogNumber.PersonLeftArea:
					ret = "Område '" + log.AreaName + "'";
					break;
				case PollingLogNumber.OBSOLETE_ExchangeWebServiceImportStarted:
				case PollingLogNumber.OBSOLETE_ExternalWebServiceConnectionError:
					ret = string.Empty;     // Use standard text
					break;
				case PollingLogNumber.OperatorActionImportStarted:
					ret = string.Empty;     // Use standard text
					break;
				case PollingLogNumber.DataExchangeImportStarted:
					// The import path becomes the whole detail text as it is.
					ret = log.ImportPath;
					break;
				case PollingLogNumber.DataExchangeImportSummary:
					// The handled, error and warning counts fill the three placeholders in that
					// order.
					ret = string.Format("{0} behandlet - {1} fejl - {2} advarsler", log.NumberOfImportHandled, log.NumberOfImportErrors, log.NumberOfImportWarnings);
					break;
				case PollingLogNumber.ExportFileMaxSizeReached:
					ret = "Maksimal tilladt størrelse for eksportfil er nået";
					break;
				case PollingLogNumber.OBSOLETE_ExchangeWebServiceImportEnded:
					ret = "Import fra Exchange Web Service afsluttet";
					break;
				case PollingLogNumber.ExchangeWebServiceNoConnection:
					ret = "Kunne ikke forbinde til Exchange Web Service";
					break;
				case PollingLogNumber.ExchangeWebServiceRoomMissing:
					ret = "Exchange Web Service returnerede ikke data for lokale";
					break;
				case PollingLogNumber.ExchangeWebServiceRoomsNotLoaded:
					ret = "Kunne ikke hente lokaler fra Exchange Web Service";
					break;
				case PollingLogNumber.ExchangeWebServiceAppointmentsNotLoaded:
					ret = "Kunne ikke hente lokalets aftaler fra Exchange Web Service";
					break;
				case PollingLogNumber.ConventusImportError:
					// Each Conventus case appends the count text built by
					// GetConventusErrorCountString from the same entry.
					ret = "Kunne ikke importere fra Conventus Web Service " + GetConventusErrorCountString(log);
					break;
				case PollingLogNumber.ConventusWebhookError:
					ret = "Web Service hos Conventus svarer: Conventus svarer ikke " + GetConventusErrorCountString(log);
					break;
				case PollingLogNumber.ConventusWebhookBadRequest:
					ret = "Conventus svarer: Ikke indstillet til at tillade synkronisering " + GetConventusErrorCountString(log);
					break;
				case PollingLogNumber.ExternalWebServiceHttpError:
					ret = "HTTP error modtaget fra ekstern webservice";
					break;
				case PollingLogNumber.DataExchangeImportError:
					ret = string.Empty;     // Brug standard besked
					break;
				case PollingLogNumber.DataExchangeCleanupError:
					ret = "Oprydning fejlede";
					break;
				case PollingLogNumber.ExternalWebServiceAuthenticationError:
					ret = "HTTP godkendelsesfejl modtaget fra ekstern webservice";
					break;
				case PollingLogNumber.DataExchangeExportError:
					// The stored exchange information becomes the whole detail text. The
					// access-denied case below puts a lead text before it.
					ret = log.GetStringValue(ElementStringValues.ExchangeInfo);
					break;
				case PollingLogNumber.DataExchangeExportAccessDenied:
					ret = "Adgang nægtet, " + log.GetStringValue(ElementStringValues.ExchangeInfo);
					break;
				case PollingLogNumber.ClientConnected:
				case PollingLogNumber.ClientDisconnected:
					// The Windows user name is read with an empty default, so a missing name
					// leaves only the security suffix, if any.
					ret = log.GetStringValue(ElementStringValues.WindowsUser, string.Empty);
					break;
			}

			// The security level is added after the switch for every log number, including ones
			// without a case. An empty ret gives "(X)". Anything else, even the "-" placeholder,
			// gives "ret. (X)", for example "-. (X)" or "Nøgle. (X)".
			var security = log.GetSecurityLevelString();

			if (!string.IsNullOrEmpty(security))
			{
				if (string.IsNullOrEmpty(ret))
				{
					ret = "(" + security + ")";
				}
				else
				{
					ret = ret + ". (" + security + ")";
				}
			}

			return ret;
		}
	}
}
