using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Started is the only non-final state; Timeout, Success and Failed end a run.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeSynchronizeStatus
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Started,

        [EnumMember]
        Timeout,

        [EnumMember]
        Success,

        [EnumMember]
        Failed
    }

    /// <summary>
    /// Validating is the in-progress state; Warning is listed apart from Success so a result can
    /// pass while still being reported.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeValidateStatus
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Validating,

        [EnumMember]
        Success,

        [EnumMember]
        Failed,

        [EnumMember]
        AccessDenied,

        [EnumMember]
        Warning
    }
}
