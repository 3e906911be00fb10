// Stand-in for Unity.Wcf's UnityServiceHost: a ServiceHost whose service instances are resolved from
// a Unity container, so the service's constructor dependencies come from the container's registrations.
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Unity;

namespace Unity.Wcf
{
    public class UnityServiceHost : ServiceHost
    {
        public UnityServiceHost(IUnityContainer container, Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));

            Description.Behaviors.Add(new UnityInstanceProviderBehavior(container, serviceType));
        }

        private class UnityInstanceProviderBehavior : IServiceBehavior, IInstanceProvider
        {
            private readonly IUnityContainer m_Container;
            private readonly Type m_ServiceType;

            public UnityInstanceProviderBehavior(IUnityContainer container, Type serviceType)
            {
                m_Container = container;
                m_ServiceType = serviceType;
            }

            public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
                foreach (ChannelDispatcherBase channelDispatcherBase in serviceHostBase.ChannelDispatchers)
                {
                    if (channelDispatcherBase is ChannelDispatcher channelDispatcher)
                    {
                        foreach (EndpointDispatcher endpoint in channelDispatcher.Endpoints)
                        {
                            if (!endpoint.IsSystemEndpoint)
                                endpoint.DispatchRuntime.InstanceProvider = this;
                        }
                    }
                }
            }

            public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
            {
            }

            public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
            {
            }

            public object GetInstance(InstanceContext instanceContext)
            {
                return m_Container.Resolve(m_ServiceType);
            }

            public object GetInstance(InstanceContext instanceContext, Message message)
            {
                return GetInstance(instanceContext);
            }

            public void ReleaseInstance(InstanceContext instanceContext, object instance)
            {
                (instance as IDisposable)?.Dispose();
            }
        }
    }
}
