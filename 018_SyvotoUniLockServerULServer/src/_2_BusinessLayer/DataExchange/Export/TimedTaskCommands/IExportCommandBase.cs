/*
 * Export timed-task commands expose only a read-only Active flag.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands
{
    public interface IExportCommandBase
    {
        bool Active { get; }
    }
}
