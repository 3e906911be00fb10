/*
 * Settable network credential settings: an enabled flag plus domain, user name and password
 * strings, all marked as data members.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeNetworkCredential
    {
        [DataMember]
        bool Enabled { get; set; }

        [DataMember]
        string Domain { get; set; }

        [DataMember]
        string Username { get; set; }

        [DataMember]
        string Password { get; set; }
    }
}
