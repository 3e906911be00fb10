using System.ServiceModel;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// The server's ping service (net.tcp://host:8734/services/ping): the client's periodic
    /// system status request.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri)]
    public interface IPingService : IULService
    {
        /// <param name="hasPingSubscribers">True while a client window wants fast status updates.</param>
        [OperationContract]
        SystemStatusContainer GetSystemStatus(bool hasPingSubscribers);
    }
}
