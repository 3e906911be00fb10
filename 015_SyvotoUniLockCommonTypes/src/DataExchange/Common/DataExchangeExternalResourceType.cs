/*
 * Data contract enum of external resource kinds. Unknown is 0 and the five kinds follow as 1 to 5
 * in declaration order.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeExternalResourceType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        MsExchangeServerResource,

        [EnumMember]
        ConventusUnit,

        [EnumMember]
        WinkasResource,

        [EnumMember]
        ActiveDirectoryGroup,

        [EnumMember]
        PronestorRoom
    }
}
