// Stand-in for Unity.WebApi's UnityDependencyResolver: Web API asks the Unity container for its services
// and controllers; a type the container cannot build gives null (Web API then uses its default), and
// each request scope is a child container disposed with the request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Dependencies;

namespace Unity.WebApi
{
    public class UnityDependencyResolver : IDependencyResolver
    {
        private readonly IUnityContainer m_Container;

        public UnityDependencyResolver(IUnityContainer container)
        {
            m_Container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public object GetService(Type serviceType)
        {
            if (!m_Container.IsRegistered(serviceType) && (serviceType.IsInterface || serviceType.IsAbstract))
                return null;
            try
            {
                return m_Container.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            try
            {
                return m_Container.ResolveAll(serviceType).ToList();
            }
            catch (ResolutionFailedException)
            {
                return Enumerable.Empty<object>();
            }
        }

        public IDependencyScope BeginScope()
        {
            return new UnityDependencyResolver(m_Container.CreateChildContainer());
        }

        public void Dispose()
        {
            m_Container.Dispose();
        }
    }
}
