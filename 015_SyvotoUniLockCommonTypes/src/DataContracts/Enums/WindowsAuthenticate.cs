using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Authentication mode used for a connection; serialized, so the numbers are part of the
    /// contract.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum WindowsAuthenticate
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Basic = 1,
        [EnumMember]
        Windows = 2,
        [EnumMember]
        WindowsCurrentUser = 3,
        // Other spellings that callers use for the members above: basic is the login with
        // user name and password, Windows the Windows login of a given user, and the current
        // user's the login of the account the program runs under.
        No = None,
        UsernamePassword = Basic,
        ADFS = Basic,
        True = Windows,
        Userbased = Windows,
        NtlmAuthentication = Windows,
        Yes = WindowsCurrentUser,
        CurrentWindowsAccount = WindowsCurrentUser
    }
}
