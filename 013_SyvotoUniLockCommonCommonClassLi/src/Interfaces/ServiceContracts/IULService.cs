using System.ServiceModel;

using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// Base of every UniLock service contract: Ping lets a client test its channel (the server
    /// lets it through without authorization).
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri)]
    public interface IULService
    {
        [OperationContract]
        void Ping();
    }
}
