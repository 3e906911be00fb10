using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// How much the web server allows without login; there is no member for zero, so a
    /// default-initialised value matches no named policy.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum WebServerPolicy
    {
        [EnumMember]
        RequireLogin = 1,
        [EnumMember]
        AllowViewing = 2,
        [EnumMember]
        AllowAll = 3,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AllUserMustBeAuthorized = 4,
        [EnumMember]
        AllowAccessWithoutLoginWebViewer = 5,
        [EnumMember]
        AlwaysAccessIsAllowed = 6,
        [EnumMember]
        AlwaysLogin = 7,
        [EnumMember]
        AnonymousAllowed = 8,
        [EnumMember]
        AnonymousGetsReadOnly = 9,
    }
}
