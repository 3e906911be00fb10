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
        // Other spellings that callers use for the members above: the editor's setup panel
        // and the server's web authorization name the same three policies.
        AlwaysLogin = RequireLogin,
        AllUserMustBeAuthorized = RequireLogin,
        AllowAccessWithoutLoginWebViewer = AllowViewing,
        AnonymousGetsReadOnly = AllowViewing,
        AlwaysAccessIsAllowed = AllowAll,
        AnonymousAllowed = AllowAll,
    }
}
