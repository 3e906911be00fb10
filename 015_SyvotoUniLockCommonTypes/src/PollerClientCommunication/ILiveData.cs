using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Combines the live data base type, the object identity and security for a unit the poller
    /// polls.
    /// </summary>
    public interface ILiveData :
        ILDBaseType,
        IUniLockObject,
        IUnitWithSecurity
    {
        /// <summary>
        /// The polling item used for the poller GUI view
        /// </summary>
        IObjectOnlineStatus OnlineStatus { get; set; }

        /// <summary>
        /// Indicates that the timer is running
        /// </summary>
        bool PollingAktiv { get; }

        ConnectionStatus ConnectStatus { get; set; }
        ModemResponse LastModemResponse { get; set; }

        /// <summary>
        /// The caller passes the current time rather than the implementation reading the clock.
        /// </summary>
        void HandleFailedToOpenConnection(System.DateTime now);
    }
}
