/*
 * Creates SignalR hubs by resolving the hub type from the shared Unity container, and uses
 * Activator.CreateInstance only when the container returns null. Any exception, including one for
 * a null descriptor, is logged and the method returns null instead of a hub.
 */
using System;
using Microsoft.AspNet.SignalR.Hubs;
using NLog;
using Unity;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.DependencyInjection
{
    public class UnityHubActivator : IHubActivator
    {
        private static Logger m_logger = LogManager.GetCurrentClassLogger();

        public IHub Create(HubDescriptor descriptor)
        {
            try
            {
                if (descriptor == null)
                {
                    throw new ArgumentNullException(nameof(descriptor));
                }

                if (descriptor.HubType == null)
                {
                    throw new ArgumentNullException(nameof(descriptor.HubType));
                }

                // The result is cast with as, so an object that does not implement IHub also comes
                // back as null.
                return (WebApiUnitySetup.Container.Resolve(descriptor.HubType) ??
                        Activator.CreateInstance(descriptor.HubType)) as IHub;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
            }
            return null;
        }
    }
}
