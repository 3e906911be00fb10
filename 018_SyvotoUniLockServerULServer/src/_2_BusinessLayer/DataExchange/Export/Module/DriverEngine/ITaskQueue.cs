/*
 * A queue of export tasks with enqueue, dequeue and peek, plus removal by count or removal of
 * another whole queue.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine
{
    public interface ITaskQueue
    {
        int Count { get; }

        void Enqueue(IExportTask task);
        IExportTask Dequeue();
        IExportTask Peek();
        ITaskQueue GetTaskQueue();
        bool Remove(ITaskQueue removeQueue);

        void Clear();

        void Remove(int removedCount);
    }
}
