/*
 * Groups the locality connection updater and the locality saver behind one accessor.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public interface IObjectUpdaterHandler
    {
        ILocalityConnectionUpdater LocalityConnection { get; }
        ILocalitySaver Locality { get; }
    }
}
