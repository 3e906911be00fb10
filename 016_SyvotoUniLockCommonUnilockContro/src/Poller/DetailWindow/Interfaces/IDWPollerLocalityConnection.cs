/*
 * Locality connection view contract: on top of the locality binder it takes polling statistics for
 * the locality and for its control points, receives single polling events, raises
 * UpdateAllLocalities with a long id, and limits what it shows to a list of localities through
 * ApplyFilter.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerLocalityConnection : IDWPollerLocality
    {
        event Action<long> UpdateAllLocalities;
        void UpdateLocalityStatistics(PLPollingStatistics stats);
        void UpdateControlPointsStatistics(PLPollingStatistics stats);
        void OnPollingEvent(PLPollingEvent pollingEvent);

        void ApplyFilter(List<ITreeNodeInfoLocality> localityList);
    }
}
