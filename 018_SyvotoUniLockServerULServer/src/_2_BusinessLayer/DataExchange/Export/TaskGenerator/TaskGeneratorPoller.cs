/*
 * Gives poller-backed generators the poller factory and an ExportTaskFactory built over a
 * PollerFactoryProvider that wraps that same factory, so task building and direct poller access
 * share one source. Both are set only in the constructor.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public abstract class TaskGeneratorPoller : TaskGeneratorInformer
    {
        protected TaskGeneratorPoller(IPollerFactory pollerFactory)
        {
            PollerFactory = pollerFactory;
            ExportTaskFactory = new ExportTaskFactory(new PollerFactoryProvider(pollerFactory));
        }
        protected IPollerFactory PollerFactory { get; private set; }

        protected IExportTaskFactory ExportTaskFactory { get; private set; }
    }
}
