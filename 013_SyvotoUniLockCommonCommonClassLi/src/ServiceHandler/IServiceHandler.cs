/*
 * Opens, tests and disposes a service handler and exposes its WCF CommunicationState.
 */
using System.ServiceModel;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler
{
    public interface IServiceHandler
    {
        bool IsDisposed { get; }
        CommunicationState State { get; }

        void Open();
        /// <summary>
        /// Not IDisposable.Dispose, since the interface does not extend IDisposable.
        /// </summary>
        void Dispose(SystemStopReason reason = SystemStopReason.ClientClosed);
        bool Test();
        bool IsOpen();
    }
}
