/*
 * Disposable tester that Start configures with a count and a delay. It reports receiver status as
 * Connected, NotConnected or TimeOut through its event.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public enum ExportReceiverConnectionStatusEnum
    {
        Connected,
        NotConnected,
        TimeOut
    }

    public interface IExportDriverTester : IDisposable
    {
        event Action<ExportReceiverConnectionStatusEnum> Connected;

        void Start(uint count, int delay);
        void Stop();
    }
}
