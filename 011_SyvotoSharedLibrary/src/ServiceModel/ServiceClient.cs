using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.SharedLibrary.ServiceModel
{
    /// <summary>
    /// Common WCF service client implementation.
    /// </summary>
    public class ServiceClient<T_ServiceContract> : ClientBase<T_ServiceContract> where T_ServiceContract : class
    {
        //------------------------------------------------------------------------
        // Constructos
        
        public ServiceClient(
            InstanceContext CallbackInstance)
            : base(CallbackInstance)
        {
        }

        /// <summary>
        /// Every constructor passes its arguments unchanged to the matching ClientBase constructor.
        /// Configuration names refer to client endpoints in the application configuration file.
        /// </summary>
        public ServiceClient(
            string EndpointConfigurationName)
            : base(EndpointConfigurationName)
        {
        }

        /// <summary>
        /// A callback instance makes the client duplex, so the configured binding must support
        /// callbacks.
        /// </summary>
        public ServiceClient(
            InstanceContext CallbackInstance,
            string EndpointConfigurationName)
            : base(
            CallbackInstance,
            EndpointConfigurationName)
        {
        }

        /// <summary>
        /// Allow contract implementation creation with endpoint configration name parameter.
        /// </summary>
        /// <param name="EndPointConfigurationName">WCF client endpoint configuration name.</param>
        /// <param name="endpointAddress">WCF client end point address</param>
        public ServiceClient(
            string EndPointConfigurationName,
            string endpointAddress
        )
            : base(EndPointConfigurationName, endpointAddress)
        {
        }

        /// <summary>
        /// Allow contract implementation creation with endpoint configration name parameter.
        /// </summary>
        /// <param name="EndpointConfigurationName">WCF client endpoint configuration name.</param>
        /// <param name="endpointAddress">WCF client end point address</param>
        public ServiceClient(
            string EndpointConfigurationName,
            EndpointAddress endpointAddress
        )
            : base(EndpointConfigurationName, endpointAddress)
        {
        }

        /// <summary>
        /// Allow contract implementation creation with binding parameter.
        /// </summary>
        /// <param name="binding">WCF client endpoint configuration switches.</param>
        /// <param name="endpointAddress">WCF client end point address</param>
        public ServiceClient(
            Binding binding,
            EndpointAddress endpointAddress
        )
            : base(binding, endpointAddress)
        {
        }

        /// <summary>
        /// Binding and address are given in code, so no configuration entry is needed.
        /// </summary>
        public ServiceClient(
            InstanceContext callbackContext,
            Binding binding,
            EndpointAddress endpointAddress
        )
            : base(callbackContext, binding, endpointAddress)
        {
        }

        /// <summary>
        /// The address string takes the place of the address in the named configuration.
        /// </summary>
        public ServiceClient(
            InstanceContext callbackInstace, 
            string endpointConfigurationName, 
            string endpointAddress) : base(callbackInstace, endpointConfigurationName, endpointAddress)
        {
        }

        /// <summary>
        /// ClientBase keeps Channel protected. The first access creates the channel and opens the
        /// factory, so credentials and behaviors must be set before it.
        /// </summary>
        public T_ServiceContract Contract
        {
            get { return this.Channel; }
        }
    }
}
