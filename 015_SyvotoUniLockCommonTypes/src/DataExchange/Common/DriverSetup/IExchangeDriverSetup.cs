/*
 * Declares the core exchange driver setup. It has read-only driver info, an active flag, and a
 * Convert that returns a dbDataExchange through an out parameter with a bool result. It also
 * reports its channel type as an int.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetup : IExchangeDriverSetupConvertItems
    {
        [DataMember]
        ExchangeDriverInfo Info { get; }

        [DataMember]
        bool Active { get; set; }
        
        bool Convert(out dbDataExchange dataExchange);

        int GetChannelType();
    }
}
