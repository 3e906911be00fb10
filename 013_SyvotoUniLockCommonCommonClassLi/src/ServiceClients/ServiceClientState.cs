/*
 * Lifecycle states of a service client, from creating to disposed.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    public enum ServiceClientState
    {
        Creating,
        Created,
        Disposing,
        Disposed
    }
}
