/*
 * Exposes the data service contract of a service client.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    public interface IULServiceClient
    {
        IDataService Data { get; }
    }
}
