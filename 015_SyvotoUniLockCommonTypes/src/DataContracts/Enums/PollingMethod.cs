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
    }
}
