using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
    /// <summary>
    /// One polling thread of the engine: the localities it polls over one locality connection,
    /// started and stopped by the engine.
    /// </summary>
    public interface IPollerThreadBase
    {
        long OID { get; }

        string ThreadName { get; }

        LocalityConnectionType ConnectionType { get; }

        bool IsStopped { get; }

        void Start();

        void Stop();

        bool ObjectDeleted(long objectID);

        bool ThreadHasKPunkt(long kPunktOID);
    }
}
