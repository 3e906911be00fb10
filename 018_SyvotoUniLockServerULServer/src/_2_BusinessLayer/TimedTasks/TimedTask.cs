/*
 * Declares TimedTask, a delegate that takes no parameters and returns nothing.
 */
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks
{
    public delegate void TimedTask();
}
