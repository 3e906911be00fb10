using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The numeric value of each level reads as two hex digits, so Level_12 is 0x12 = 18. A new
	/// level must follow the same pattern, and existing values must stay as they are because they
	/// travel as numbers.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SecurityLevelType
	{
		[EnumMember]
		Level_00 = 0,	// 0 decimal = 00 Hex
			
		[EnumMember]
		Level_01 = 1,	// 1 decimal = 01 Hex

		[EnumMember]
		Level_10 = 16,	// 16 decimal = 10 Hex

		[EnumMember]
		Level_11 = 17,	// 17 decimal = 11 Hex
		
		[EnumMember]
		Level_12 = 18,	// 18 decimal = 12 Hex

		[EnumMember]
		Level_20 = 32,	// 32 decimal = 20 Hex

		[EnumMember]
		Level_21 = 33,	// 33 decimal = 21 Hex

		[EnumMember]
		Level_22 = 34,	// 34 decimal = 22 Hex

		[EnumMember]
		Level_30 = 48,	// 48 decimal = 30 Hex

		[EnumMember]
		Level_31 = 49,	// 49 decimal = 31 Hex

		[EnumMember]
		Level_32 = 50,	// 50 decimal = 32 Hex

		[EnumMember]
		Level_40 = 64,	// 64 decimal = 40 Hex
		
		[EnumMember]
		Level_41 = 65,	// 65 decimal = 41 Hex
		// Other spellings that callers use for the members above.
		SikkerhedsNiveau_0 = Level_00,
		SikkerhedsNiveau_0_Advanced = Level_01,
		SikkerhedsNiveau_1 = Level_10,
		SikkerhedsNiveau_1_Advanced = Level_11,
		SikkerhedsNiveau_1_Advanced_Plus = Level_12,
		SikkerhedsNiveau_2 = Level_20,
		SikkerhedsNiveau_2_Advanced = Level_21,
		SikkerhedsNiveau_2_Advanced_Plus = Level_22,
		SikkerhedsNiveau_3 = Level_30,
		SikkerhedsNiveau_3_Advanced = Level_31,
		SikkerhedsNiveau_3_Advanced_Plus = Level_32,
		SikkerhedsNiveau_4 = Level_40,
		SikkerhedsNiveau_4_Advanced = Level_41,
		// Device levels that callers name by their hex number (HCS..._X<hex>).
		HCS1_NOT_USED_X20 = Level_20,
		HCS3_NOT_USED_X21 = Level_21,
		[EnumMember]
		HCS1_NOT_USED_X48 = 0x48,
		[EnumMember]
		HCS3_NOT_USED_X49 = 0x49,
		[EnumMember]
		HCS1_NOT_USED_X50 = 0x50,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ALARM = 81,
		[EnumMember]
		AccessDeniedWithoutKey = 82,
		[EnumMember]
		AlarmPhase = 83,
		[EnumMember]
		Allow = 84,
		[EnumMember]
		CODELESS = 85,
		[EnumMember]
		Closed = 87,
		[EnumMember]
		ClosedByGuard = 88,
		[EnumMember]
		Continuous = 89,
		[EnumMember]
		Emergency = 93,
		[EnumMember]
		HCS_ACTIVE_LOCKDOWN = 94,
		[EnumMember]
		HCS_INACTIVE_LOCKDOWN = 95,
		[EnumMember]
		HCS_MASTER_NOT_USED = 96,
		[EnumMember]
		HCS_SERVICE_C600REMOTE_NOT_USED = 97,
		[EnumMember]
		HCS_SERVICE_NOT_USED = 98,
		[EnumMember]
		NoEntry = 102,
		[EnumMember]
		None = 105,
		[EnumMember]
		Normal = 106,
		[EnumMember]
		OPEN = 108,
		Off = Level_41,
		[EnumMember]
		OpenGuard = 111,
		STcode1 = Level_31,
		STnormal = Level_11,
		STshopOpen = Level_21,
		STsleep = Level_00,
		SimpleCode1Online = Level_30,
		SimpleOnline = Level_10,
		SimpleShopOpenOnline = Level_20,
		[EnumMember]
		Trace = 119,
		[EnumMember]
		UL_LEVEL_EVENT_BIO_READ_VALID = 120,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_1_VALID = 121,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_1_VALID2_VALID = 122,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_1_VALID_BIO_READ_VALID = 123,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_1_VALID_PIN_VALID = 124,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_1_VALID_QUESTION_ANSWERED = 125,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_2_VALID2_VALID = 126,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_2_VALID_BIO_VALID = 127,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_2_VALID_PIN_VALID = 128,
		[EnumMember]
		UL_LEVEL_EVENT_CARD_2_VALID_QUESTION_ANSWERED = 129,
		[EnumMember]
		UL_LEVEL_EVENT_PIN_VALID = 130,
		[EnumMember]
		UL_LEVEL_EVENT_QUESTION_ANSWERED = 131,
		[EnumMember]
		UL_LEVEL_EVENT_UNLOCK_CARD = 132,
		[EnumMember]
		Undefined = 136,
		UniLESScode1 = Level_32,
		UniLESSnormal = Level_12,
		UniLESSshopOpen = Level_22,
		UniLESSsleep = Level_01,
		[EnumMember]
		V = 141,
		Video = Level_40,
		[EnumMember]
		WarningAlarmPhase = 143,
		[EnumMember]
		WarningIgnoredWarningPhase = 144,
		[EnumMember]
		WarningLongOpen = 145,
		[EnumMember]
		WarningNotReset = 146,
		[EnumMember]
		WarningPhase = 147,
		[EnumMember]
		WarningSequenceError = 148,
		// The levels a timetable strip draws, in the order the strip reads them: from the lowest line
		// (DoNotProcess) up to the highest (DisArmedOpenOnly), then CancelByIDLE above them all.
		[EnumMember]
		DoNotProcess = 149,
		[EnumMember]
		NotProcessed = 150,
		[EnumMember]
		NoLock = 151,
		[EnumMember]
		NoLockHomePosition = 152,
		[EnumMember]
		UnLock = 153,
		[EnumMember]
		UnLockHomePosition = 154,
		[EnumMember]
		UnLockHomePositionOpenOnly = 155,
		[EnumMember]
		LockAlarm = 156,
		[EnumMember]
		LockAlarmNoLockHomePosition = 157,
		[EnumMember]
		LockAlarmOpenOnly = 158,
		[EnumMember]
		DisArmed = 159,
		[EnumMember]
		DisArmedOpenOnly = 160,
		[EnumMember]
		CancelByIDLE = 161,
		// Other spellings that callers use for the members above.
		Open = OPEN,
	};




}
