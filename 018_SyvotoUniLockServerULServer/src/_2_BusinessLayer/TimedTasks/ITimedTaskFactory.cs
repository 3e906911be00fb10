/*
 * Provides the timed task handler.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    public interface ITimedTaskFactory
    {
        ITimedTaskHandler GetTimedTaskHandler();
    }
}
