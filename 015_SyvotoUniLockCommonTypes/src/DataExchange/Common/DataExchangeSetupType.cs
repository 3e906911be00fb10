using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Unknown = 0 keeps a default value from being taken as a real setup kind.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeSetupType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Booking,

        [EnumMember]
        Accessor,

        [EnumMember]
        Synchronization,

        [EnumMember]
        OperatorGroup
    }
}
