/*
 * Keeps live data for a locality polled without a schedule: PollingType is Continuous, no next
 * planned polling time is computed, and the waiting text is the fixed word Pause. It wraps an
 * ILocality directly, or the Locality of another live-data object, or is built through
 * LocalityLiveDataBase from a Gateway record.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
    public class LDLocalityContinuous : LocalityLiveDataBase, ILocalityLiveData
    {
        /// <summary>
        /// Shares the other object's Locality reference; none of its polling state is copied.
        /// </summary>
        public LDLocalityContinuous(ILocalityLiveData locality) : this(locality.Locality)
        {
        }

        public LDLocalityContinuous(ILocality locality)
        {
            Locality = locality;
        }

        public LDLocalityContinuous(Gateway locality, GatewayConnector connection,
            DomainSecurityV2 security, IPollerObjectsChanged pollerObjectsChanged,
            IControlUnitContainer controlUnitContainer)
            : base(locality, connection, security, pollerObjectsChanged, controlUnitContainer, null)
        {
        }

        #region Implementation of ILocalityLiveData

        public PollingMethod PollingType
        {
            get { return PollingMethod.Continuous; }
        }

        public string GetAwaitingNextTask()
        {
            return "Pause";
        }

        public override void CalculateNextPlannedPollingTime()
        {
            // Do nothing
        }

        #endregion

        /// <summary>
        /// Shows the locality name followed by the OID in parentheses, for example Name (42).
        /// </summary>
        public override string ToString()
        {
            return Locality.Name + " (" + OID + ")";
        }
    }
}
