/*
 * Holds one service address, binding and name, and produces configured WCF clients, duplex clients
 * or channel factories for a service contract. The constructor stamps the address with four
 * client-identifying address headers, so every client created from the same instance sends the
 * same install flag, computer name, Windows user name and session GUID. Each Create method builds
 * its object from the stored binding and address, passes the given credential to the Credentials
 * helper and raises the serializer's object-graph limit; the client variants also set a
 * five-minute operation timeout.
 */
using System.Net;
using System.Windows.Forms;
using System.ServiceModel;
using System.Security.Principal;
using System.ServiceModel.Channels;
using Syvoto.SharedLibrary.WCF;

namespace Syvoto.SharedLibrary.ServiceModel
{
    /// <summary>
    /// Cmmon implementation of the WCF service end point.
    /// </summary>
    public class ServiceEndpoint<TServiceContract> where TServiceContract : class
    {        
        /// <summary>
        /// Service end point name.
        /// </summary>
        public string EndPointDescriptionName { get; private set; }

        /// <summary>
        /// Service binding configuration.
        /// </summary>
        public System.ServiceModel.Channels.Binding BindingConfiguration { get; private set; }

        /// <summary>
        /// Service end point address.
        /// </summary>
        public EndpointAddress Address { get; private set; }

        /// <summary>
        /// Service contract.
        /// </summary>
        public TServiceContract ServiceContract { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceEndpoint{TServiceContract}"/>
        /// </summary>
        /// <param name="description">Description.</param>
        /// <param name="bindingConfig">Binding config.</param>
        /// <param name="endpointAddress">Endpoint address.</param>
        public ServiceEndpoint(string description, System.ServiceModel.Channels.Binding bindingConfig, EndpointAddress endpointAddress, bool isInstallPc, string sessionGuid)
        {
            // Set to null here because the contract type is a class; nothing else in this class
            // assigns it.
            this.ServiceContract = default(TServiceContract);
            this.EndPointDescriptionName = description;
            this.BindingConfiguration = bindingConfig;
            // Only the Uri of endpointAddress is kept, and its own headers and identity are
            // replaced by the four below. All four share the header name
            // AddressHeader_UniLockClient and differ only by namespace, so a reader must match
            // both. The values are captured once, when the endpoint is built.
            this.Address = new EndpointAddress(
                endpointAddress.Uri,
                new[]
                {
                    AddressHeader.CreateAddressHeader(WcfUtils.AddressHeader_UniLockClient, WcfUtils.NameSpace_IsInstallPc, isInstallPc),
                    AddressHeader.CreateAddressHeader(WcfUtils.AddressHeader_UniLockClient, WcfUtils.NameSpace_ComputerName, SystemInformation.ComputerName),
                    AddressHeader.CreateAddressHeader(WcfUtils.AddressHeader_UniLockClient, WcfUtils.NameSpace_WindowsUsername, ServiceEndpoint<TServiceContract>.GetWindowsIdentityName()),
                    AddressHeader.CreateAddressHeader(WcfUtils.AddressHeader_UniLockClient, WcfUtils.NameSpace_SessionGuid, sessionGuid), 
                });
        }

        /// <summary>
        /// Gets the name of the windows identity username.
        /// </summary>
        /// <returns>The windows identity username.</returns>
        private static string GetWindowsIdentityName()
        {
            // Falls back to an empty string, not null, when no current Windows identity is
            // returned, so the header always carries a string.
            string userIdentityFullName = string.Empty;

            WindowsIdentity userIdentity = WindowsIdentity.GetCurrent();

            if (userIdentity != null)
            {
                userIdentityFullName = userIdentity.Name;
            }

            return userIdentityFullName;
        }  
        
        /// <summary>
        /// Creates the service client.
        /// </summary>
        /// <returns>The client.</returns>
        public ServiceClient<TServiceContract> CreateClient(int maxObjectsInGraph, NetworkCredential credential)
        {
            // The client is built from the stored binding and the header-bearing address, so the
            // headers set in the constructor travel with its calls.
            ServiceClient<TServiceContract> client = new ServiceClient<TServiceContract>(this.BindingConfiguration, this.Address);

            ChannelFactory factory = client.ChannelFactory;

            Credentials.AddUsernameAndPasswordToChannelCredentials(factory.Credentials, credential);

            ServiceClientUtils<TServiceContract>.IncreaseObjectGraphSize(ref factory, maxObjectsInGraph);

            // The timeout step comes last because reading the client's inner channel creates the
            // channel, and changes to the factory made after that no longer take effect. With this
            // value a request may run up to five minutes before timing out.
            ServiceClientUtils<TServiceContract>.IncreaseOperationTimeout(client, System.TimeSpan.FromMinutes(5));

            return client;
        }

        /// <summary>
        /// Creates the service client duplex.
        /// </summary>
        /// <returns>The client duplex.</returns>
        public ServiceClientDuplex<TServiceContract> CreateClientDuplex(object callbackInstance, int maxObjectsInGraph, NetworkCredential credential)
        {
            // Same steps as CreateClient, but the duplex base class wraps the callback object so
            // the service can call back into it over this client.
            ServiceClientDuplex<TServiceContract> client = new ServiceClientDuplex<TServiceContract>(callbackInstance, this.BindingConfiguration, this.Address);

            ChannelFactory factory = client.ChannelFactory;

            Credentials.AddUsernameAndPasswordToChannelCredentials(factory.Credentials, credential);

            ServiceClientUtils<TServiceContract>.IncreaseObjectGraphSize(ref factory, maxObjectsInGraph);

            ServiceClientUtils<TServiceContract>.IncreaseOperationTimeout(client, System.TimeSpan.FromMinutes(5));

            return client;
        }

        /// <summary>
        /// Creates the service client duplex.
        /// </summary>
        /// <returns>The client.</returns>
        public ServiceClientDuplex<TServiceContract> CreateClientDuplex(InstanceContext callbackInstance, int maxObjectsInGraph, NetworkCredential credential)
        {
            // Variant for a caller that already holds an InstanceContext, which goes to the base
            // class unchanged.
            ServiceClientDuplex<TServiceContract> client = new ServiceClientDuplex<TServiceContract>(callbackInstance, this.BindingConfiguration, this.Address);

            ChannelFactory factory = client.ChannelFactory;

            Credentials.AddUsernameAndPasswordToChannelCredentials(factory.Credentials, credential);

            ServiceClientUtils<TServiceContract>.IncreaseObjectGraphSize(ref factory, maxObjectsInGraph);

            ServiceClientUtils<TServiceContract>.IncreaseOperationTimeout(client, System.TimeSpan.FromMinutes(5));

            return client;
        }

        /// <summary>
        /// Creates the channel factory.
        /// </summary>
        /// <returns>The channel factory.</returns>
        public ChannelFactory<TServiceContract> CreateFactory(int maxObjectsInGraph, NetworkCredential credential)
        {
            // A bare factory gets the credential and the object-graph limit but no operation
            // timeout, since there is no client channel to set it on; channels created from it
            // keep the default timeout.
            ChannelFactory<TServiceContract> clientFactory = new ChannelFactory<TServiceContract>(this.BindingConfiguration, this.Address);

            // The typed factory is viewed through the non-generic ChannelFactory type that the
            // helpers take; both variables refer to the same object.
            ChannelFactory factory = clientFactory;

            Credentials.AddUsernameAndPasswordToChannelCredentials(factory.Credentials, credential);

            ServiceClientUtils<TServiceContract>.IncreaseObjectGraphSize(ref factory, maxObjectsInGraph);

            return clientFactory;
        }
    }
}
