using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    /// <summary>
    /// Channel values are fixed at 1 to 4 so a channel number can be stored and compared as an int;
    /// 0 means no channel.
    /// </summary>
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeChannelNumber
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        ChannelA = 1,

        [EnumMember]
        ChannelB = 2,

        [EnumMember]
        ChannelC = 3,

        [EnumMember]
        ChannelD = 4
    }
}
