using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api
{
    /// <summary>
    /// contains all possible permissions for a corresponding pronestor user
    /// </summary>
    public enum PronestorJsonPermissionType
    {
        /// <summary>
        /// Numbers mirror the remote API values, so they must match it exactly and not be
        /// reordered.
        /// </summary>
        [EnumMember]
        NoPermission = 0,

        [EnumMember]
        View = 1,

        [EnumMember]
        BookAuth = 2,

        [EnumMember]
        Book = 3,

        [EnumMember]
        Alter = 4,

        [EnumMember]
        Administrator = 5
    }
}
