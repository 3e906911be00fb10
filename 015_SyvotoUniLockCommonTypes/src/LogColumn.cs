namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Implicit numbering; ordinals shift if members are inserted before the last two.
  /// </summary>
  public enum LogColumn
  {
    Unknown,
    PcDateTime,
    ControlPointDateTime,
    What,
    Info,
    Where,
    CameraIcon,
    /// <summary>
    /// Person name, key number, operator login name, keypoint name, area name
    /// </summary>
    Who,

    SecurityLevel,
    
    AlarmDisarmTime,
    AlarmDisarmOperatorName,

    /// <summary>
    /// Boolean type
    /// </summary>
    ShowImage,
    OperatorName,
    ComputerName,

    /// <summary>
    /// Used by RKL
    /// </summary>
    KeyLastUsedDateTime,
    
    /// <summary>
    /// Used by RKL and IKL
    /// </summary>
    PersonName,

    /// <summary>
    /// Used by RKL
    /// </summary>
    NumberOfTimesKeyUsed,

    /// <summary>
    /// Used by IKL
    /// </summary>
    KeyState,

    ////*** MUST come last in the enum
    ////*** Used by Log database
    ControlPointOidString,
    /// <summary>
    /// Together with the member above it, this is required to stay at the end of the enum.
    /// </summary>
    ControlPointDateTimeString,

		// Values that callers use and the list above lacks.
		CredentialText = 21,
		FROM_VALUE = 25,
		KEY_OID = 27,
		KEY_SERIAL_NO = 28,
		OriginText = 31,
		RarelyUsedAreaNameText = 34,
		TO_VALUE = 37,
		// Other spellings that callers use for the members above: the log search prints read the
		// printable logs' columns under these names.
		PolledTimeText = PcDateTime,
		AccessTimeText = ControlPointDateTime,
		GateNameText = Where,
		EventText = What,
		PersonEntityText = Who,
		DisarmTimeText = AlarmDisarmTime,
		DATETIME = PcDateTime,
		MESSAGE = What,
		LOGGED_IN_USER = OperatorName,
		RarelyUsedUserNameText = PersonName,
		RarelyUsedNumOfTimesKeyHasBeenUsedText = NumberOfTimesKeyUsed,
  }
}
