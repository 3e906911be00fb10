using System;
using System.Globalization;
using System.Resources;

namespace Syvoto.SharedLibrary.Globalization
{
    /// <summary>How a resource's manifest name is made from its namespace and name.</summary>
    public enum ResourceNamingFormat
    {
        /// <summary>namespace.name, as the compiler names a resx of that namespace.</summary>
        BaseName
    }

    /// <summary>A language resource that the program needs and its assembly does not hold.</summary>
    public class UTResourceException : Exception
    {
        public UTResourceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Loads the resources of the owner's assembly for the current UI culture (after the program
    /// has set its language), so the texts read afterwards come in that language.
    /// </summary>
    public class SyvotoGlobalizator
    {
        private readonly object m_Owner;

        public SyvotoGlobalizator(object owner)
        {
            m_Owner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        public ResourceManager ResourceManager { get; private set; }

        public ResourceSet Resources { get; private set; }

        public void ReloadResources(string resourceNamespace, string resourceName, ResourceNamingFormat namingFormat)
        {
            string baseName = string.IsNullOrEmpty(resourceNamespace) ? resourceName : resourceNamespace + "." + resourceName;
            var manager = new ResourceManager(baseName, m_Owner.GetType().Assembly);
            try
            {
                Resources = manager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            }
            catch (MissingManifestResourceException ex)
            {
                throw new UTResourceException(string.Format("Sprogressourcen '{0}' findes ikke.", baseName), ex);
            }

            ResourceManager = manager;
        }
    }
}
