/*
 * Declares the internal resource kinds, where SiaAccount (1) is the only one besides Unknown, and
 * the element kinds of such a resource.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common
{
    [DataContract(Namespace = Globals.XmlNamespace)]
    public enum DataExchangeResourceType
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        SiaAccount
    }

    /// <summary>
    /// Unknown, AccountNumber and EncryptionKey take 0, 1 and 2 implicitly.
    /// </summary>
    public enum DataExchangeResourceElementType
    {
        [EnumMember]
        Unknown,

        [EnumMember]
        AccountNumber,

        [EnumMember]
        EncryptionKey
    }
}
