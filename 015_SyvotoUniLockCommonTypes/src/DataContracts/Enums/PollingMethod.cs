using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Enum describing how polling proceeds after an iteration
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum PollingMethod
    {
        /// <summary>Continously poll localities until stoppage</summary>
        [EnumMember] Continuous = 0,

        /// <summary>Poll locality of time and stop passed an interval</summary>
        [EnumMember] TimeLimited = 1,
		// Other spellings that callers use for the members above.
		POLLING_CONTINUOUS = Continuous,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Always = 2,
		[EnumMember]
		AlwaysOnCycleClientDeviceReport = 3,
		[EnumMember]
		Call = 4,
		Continous = Continuous,
		[EnumMember]
		ControlPointList = 6,
		DIRECT = Continuous,
		[EnumMember]
		DialOut = 8,
		[EnumMember]
		Encrypt = 9,
		MODEM = TimeLimited,
		[EnumMember]
		Manual = 11,
		[EnumMember]
		None = 12,
		[EnumMember]
		OnlyPollIp = 13,
		[EnumMember]
		ProgrammedDelay = 14,
		[EnumMember]
		SINGLE_SHOT = 15,
		[EnumMember]
		Standard = 16,
		Timed = TimeLimited,
		[EnumMember]
		UniLockServer = 18,
    }
}
