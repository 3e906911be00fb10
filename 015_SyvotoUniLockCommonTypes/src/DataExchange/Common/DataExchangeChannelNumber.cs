/*
 * Numbers the data exchange channels 1 to 4, with 0 for none, in a data contract enum where only
 * the five base members carry EnumMember.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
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
        ChannelD = 4,
        // Other spellings that callers use for the members above.
        None = Unknown,
        Unsupported = Unknown,
        Channel_NA = Unknown,
        Channel1 = ChannelA,
        Ch1 = ChannelA,
        One = ChannelA,
        Receiver1 = ChannelA,
        Channel2 = ChannelB,
        Ch2 = ChannelB,
        Two = ChannelB,
        Receiver2 = ChannelB,
        Channel3 = ChannelC,
        Ch3 = ChannelC,
        Three = ChannelC,
        Receiver3 = ChannelC,
        Channel4 = ChannelD,
        Ch4 = ChannelD,
        Four = ChannelD,
        Receiver4 = ChannelD,
    }
}
