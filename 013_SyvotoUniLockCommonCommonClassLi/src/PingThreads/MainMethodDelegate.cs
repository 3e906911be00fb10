/*
 * Signature for a method that takes a service type and a sleep time.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.PingThreads
{
    public delegate void MainMethodDelegate(ULServiceType serviceType, int sleepTime);
}
