using System;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection
{
    /// <summary>
    /// DWLocalityConnectionBase er base klassen for Hayes og IP Polling Locality DetailWindow.
    /// Ingen HayesModem spefikke funktioner eller properties bør være i denne klasse.
    /// </summary>
    public class DWLocalityConnectionBase : DWLocalityBase
    {
        /// <summary>
        /// Raised with the locality OID so the host can start a call-up and update of every polled
        /// locality in the group.
        /// </summary>
        public event Action<long> UpdateAllLocalities; 

        protected void OnUpdateAllLocalities()
        {
            // No subscriber means the request is silently dropped.
            UpdateAllLocalities?.Invoke(ActiveOID);
        }

        public DWLocalityConnectionBase()
        {
        }
    }
}
