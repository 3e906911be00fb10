/*
 * Extends the public factory with creation of the internal task engine.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    interface ITimedTaskFactoryInternal : ITimedTaskFactory
    {
        ITimedTaskEngine CreateTimedTaskEngine();
    }
}
