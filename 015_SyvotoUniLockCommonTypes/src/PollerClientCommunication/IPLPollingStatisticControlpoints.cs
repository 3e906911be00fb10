/*
 * Holds the current control point polling statistics and the callback that delivers new ones.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPollingStatisticControlpoints
    {
        PLPollingStatistics PollingStatisticControlpoints { get; }
        void OnUpdateStatisticsControlUnits(PLPollingStatistics stats);
    }
}
