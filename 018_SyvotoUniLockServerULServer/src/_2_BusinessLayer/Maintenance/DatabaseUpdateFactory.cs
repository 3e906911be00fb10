/*
 * Builds the update list for one database type by reflection. Every concrete class implementing
 * IDatabaseUpdate that lives in the same assembly and namespace as a given marker type is
 * instantiated and handed the business-layer factory. It is kept only if it has a real revision
 * date. Subclasses choose the database type and marker type through the protected constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal abstract class DatabaseUpdateFactory : IDatabaseUpdateFactory
    {
        private readonly Type m_DatabaseUpdateType;
        private readonly IBusinessLayerFactory m_BizLayerFactory;

        protected DatabaseUpdateFactory(DatabaseType databaseType, Type databaseUpdateType, IBusinessLayerFactory bizLayerFactory)
        {
            DatabaseType = databaseType;
            m_DatabaseUpdateType = databaseUpdateType;
            m_BizLayerFactory = bizLayerFactory;
        }

        public DatabaseType DatabaseType { get; }

        public DatabaseUpdateContainer Get()
        {
            // The marker type's namespace decides which types count as updates. The comparison
            // below ignores case.
            var databaseUpdateNamespace = m_DatabaseUpdateType.Namespace;
            var updateContainer = new DatabaseUpdateContainer(DatabaseType);

            try
            {
                // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
                // load. That is why the whole scan sits in the try block.
                var concreteUpdates = m_DatabaseUpdateType.Assembly.GetTypes()
                    .Where(u => string.Equals(u.Namespace, databaseUpdateNamespace, StringComparison.InvariantCultureIgnoreCase)
                    && u.IsClass && !u.IsAbstract && typeof(IDatabaseUpdate).IsAssignableFrom(u));
                
                foreach (var concreteUpdateType in concreteUpdates)
                {
                    // This needs a public parameterless constructor. A failure here is not a
                    // ReflectionTypeLoadException, so it escapes the catch below.
                    var concreteUpdate = (IDatabaseUpdate)Activator.CreateInstance(concreteUpdateType);
                    concreteUpdate.SetDependencies(m_BizLayerFactory);

                    // A revision of DateTime.MinValue (the default for an unset date) marks the
                    // update as unusable. It is traced and skipped rather than aborting the load.
                    // For example, an update whose Revision was never assigned is dropped.
                    if (concreteUpdate.Revision > DateTime.MinValue)
                    {
                        updateContainer.Add(concreteUpdate);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Update '{concreteUpdate.GetType().Name}' not included due to illigal revision date: {concreteUpdate.Revision}");
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Each loader exception is joined on its own line so the trace shows every type
                // that failed. The bare throw then rethrows the original exception with its stack
                // intact.
                var message = string.Join("\n", ex.LoaderExceptions.Select(le => le.ToString()));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString() + " Loader LoaderExceptions:\n" + message);
                throw;
            }

            // The container is empty when no matching types exist.
            return updateContainer;
        }
    }
}
