using Syvoto.UniLock.Common.PollerCommunication.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    /// <summary>
    /// Finds the cached poller objects through every loader that PollerObjectsFinder implements.
    /// </summary>
    public interface IPollerObjectsFinder : IControlUnitLoader,
        ILiveDataLoader,
        IPersonLoader,
        IPLObjectsLoader,
        IDASGroupLoader,
        ILocalityConnectionLoader,
        ITimeTableLoader
    {
    }
}
