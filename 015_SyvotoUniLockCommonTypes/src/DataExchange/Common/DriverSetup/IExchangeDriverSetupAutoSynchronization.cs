/*
 * Declares the automatic synchronization settings: an enabled flag, a DateTime and an int
 * interval, each marked as a data member.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public interface IExchangeDriverSetupAutoSynchronization
    {
        [DataMember]
        bool AutoSynchronizationEnabled { get; set; }

        [DataMember]
        DateTime AutoSynchronizationTime { get; set; }

        [DataMember]
        int AutoSynchronizationInterval { get; set; }
    }
}
