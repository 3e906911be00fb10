namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// This enum is not a data contract, so it stays local. Hide = 0 is the default value.
	/// </summary>
	public enum TimePrecision
	{
		Hide,
		Seconds,
		Minutes,
		Miliseconds,
		// Values that callers use and the list above lacks.
		AutoSeconds = 4,
		Milliseconds = 5,
		NoTime = 6,
		// Other spellings that callers use for the members above.
		Second = Seconds,
	}
}
