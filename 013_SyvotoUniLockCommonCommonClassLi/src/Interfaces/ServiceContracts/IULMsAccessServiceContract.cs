using System;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// The legacy data service that reads a local Microsoft Access database and log file instead
    /// of the server (the statistics client when it finds such a database).
    /// </summary>
    public interface IULMsAccessServiceContract
    {
        bool Connect();
        bool ConnectLog(String filename);
        void Disconnect();
        void DisconnectLog();
    }
}
