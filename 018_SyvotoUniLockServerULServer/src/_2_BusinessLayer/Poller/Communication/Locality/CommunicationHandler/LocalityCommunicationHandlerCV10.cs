/*
 * Handles CV10 localities by adding one step to the base polling handling: when a result is an
 * object event for this handler's OID and the live data is a CV10 locality, its LastUpdate is
 * stamped with the current local time, after the base handler has run.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    internal class LocalityCommunicationHandlerCV10 : LocalityCommunicationHandlerBase, ILocalityCommunicationHandler
    {
        public LocalityCommunicationHandlerCV10(IPollerDriverFactory factory, ILocalityLiveData liveData) 
            : base(factory, liveData)
        {
        }

        public override void OnPollingResult(IPollerEventDataContainer pollingResult)
        {
            base.OnPollingResult(pollingResult);

            IPollerObjectEventData objectEvent = pollingResult as IPollerObjectEventData;
            if (objectEvent != null && OID == objectEvent.OID)
            {
                ILDLocalityCV10 locality = Locality as ILDLocalityCV10;
                if (locality != null)
                {
                    locality.LastUpdate = System.DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Returns false in every case, whereas the CV61 handler asks its locality protocol.
        /// </summary>
        public override bool IsLocalityCheckable()
        {
            return false;
        }
    }
}
