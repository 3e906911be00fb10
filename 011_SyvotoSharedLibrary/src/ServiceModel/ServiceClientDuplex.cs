/*
 * Wraps the WCF duplex client base class as a generic client whose constructors only forward their
 * arguments to DuplexClientBase. A callback object plus an endpoint, given as a configuration
 * name, an address string, an EndpointAddress or a Binding, sets up the client. Contract then
 * hands out the typed channel used to call the service, while calls from the service arrive at the
 * callback instance.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.SharedLibrary.ServiceModel
{
    public class ServiceClientDuplex<T_Channel> : DuplexClientBase<T_Channel> where T_Channel : class
    {
        /// <summary>
        /// Overloads taking a plain object leave it to the base class to wrap it in an
        /// InstanceContext; the InstanceContext overloads pass the context on as given.
        /// </summary>
        public ServiceClientDuplex(object callbackInstance) : base(callbackInstance)
        {
        }

        public ServiceClientDuplex(InstanceContext callbackInstance) : base(callbackInstance)
        {
        }

        public ServiceClientDuplex(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName)
        {
        }

        public ServiceClientDuplex(object callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName)
        {
        }

        public ServiceClientDuplex(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress)
        {
        }

        public ServiceClientDuplex(InstanceContext callbackInstance, string endpointConfigurationName, EndpointAddress remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClientDuplex(InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClientDuplex(object callbackInstance, Binding binding, EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress)
        {
        }

        public ServiceClientDuplex(object callbackInstance, string endpointConfigurationName, EndpointAddress remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        public ServiceClientDuplex(object callbackInstance, string endpointConfigurationName, string remoteAddress) : base(callbackInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Returns the base Channel, which the base class creates on first access.
        /// </summary>
        public T_Channel Contract
        {
            get { return this.Channel; }
        }
    }
}
