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
		AccessTimeText = 20,
		CredentialText = 21,
		DATETIME = 22,
		DisarmTimeText = 23,
		EventText = 24,
		FROM_VALUE = 25,
		GateNameText = 26,
		KEY_OID = 27,
		KEY_SERIAL_NO = 28,
		LOGGED_IN_USER = 29,
		MESSAGE = 30,
		OriginText = 31,
		PersonEntityText = 32,
		PolledTimeText = 33,
		RarelyUsedAreaNameText = 34,
		RarelyUsedNumOfTimesKeyHasBeenUsedText = 35,
		RarelyUsedUserNameText = 36,
		TO_VALUE = 37,
  }
}
