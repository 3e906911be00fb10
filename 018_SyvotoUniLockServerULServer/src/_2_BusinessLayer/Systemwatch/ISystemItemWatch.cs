using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.WatchDog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch
{
    /// <summary>
    /// One watched item of the system test: it runs its test on its own thread and reports the
    /// item's status (WatchUpdated) and its information (InformationUpdated).
    /// </summary>
    public interface ISystemItemWatch
    {
        event Action<UniLockSystemItem, SystemInfoItemStatus> WatchUpdated;

        event Action<UniLockSystemItem, SystemInformationItem> InformationUpdated;

        bool Enabled { get; set; }

        void Start();

        void Stop();

        void Restart();

        SystemInfoItemStatus Run();

        void ConnectNewDatabase();

        void SlowDown();

        void SpeedUp();
    }
}
