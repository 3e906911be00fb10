/*
 * Settable login data held as strings: the user name, the password and the server URI, each marked
 * as a data member.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeLoginInfo
    {
        [DataMember]
        string Username { get; set; }

        [DataMember]
        string Password { get; set; }

        [DataMember]
        string ServerUri { get; set; }
    }
}
