using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api
{
    /// <summary>
    /// contains all possible resource types
    /// </summary>
    public enum PronestorJsonResourceType
    {
        /// <summary>
        /// Numbers follow the remote API, which is why 2 and 3 are skipped.
        /// </summary>
        [EnumMember]
        Catering = 0,

        [EnumMember]
        Rooms = 1,

        [EnumMember]
        Other = 4,

        [EnumMember]
        Services = 5,
        // Other spellings and values that callers use.
        Room = Rooms,
    }
}
