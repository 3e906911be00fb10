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
		Miliseconds
	}
}
