/*
 * Same shape as IPLPollingStatisticControlpoints, holding and receiving locality polling
 * statistics instead.
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLPollingStatisticLocalities
    {
        PLPollingStatistics PollingStatisticLocalities { get; }
        void OnUpdateStatisticsLocalities(PLPollingStatistics stats);
    }
}
