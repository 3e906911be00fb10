using System.ServiceModel;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Interfaces.ServiceContracts
{
    /// <summary>
    /// A client subscribes to the server's events; they come back through the
    /// <see cref="IULEventCallbackContract"/> callback of the duplex channel.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri, CallbackContract = typeof(IULEventCallbackContract))]
    public interface IULSubscriberContract : IULService
    {
        [OperationContract]
        bool Subscribe(ClientIdentity clientIdentity);

        [OperationContract]
        void Unsubscribe();

        [OperationContract]
        void ChangeOperator(dbSessionInfo sessionInfo);
    }

    /// <summary>
    /// Download of a new licence file by the server, asked for by a client; the result comes back
    /// as events.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri, CallbackContract = typeof(IULEventCallbackContract))]
    public interface IULEventLicenseFileContract : IULService
    {
        [OperationContract]
        void StartLicenseFileDownload();

        [OperationContract]
        void CancelLicenseFileDownload();

        [OperationContract]
        void UpdateLicenseFile(string licenseFilePath);
    }

    /// <summary>
    /// The server's event service (net.tcp://host:8734/services/events). Fire is the server's own
    /// entry to send an event to its clients and is no operation of the channel.
    /// </summary>
    [ServiceContract(Namespace = ServiceNamespace.ServiceContractUri, CallbackContract = typeof(IULEventCallbackContract))]
    public interface IEventService : IULSubscriberContract, IULEventLicenseFileContract
    {
        void Fire(ULNotificationType notificationType, ULPollerServerEventArgs eventArgs);
    }
}
