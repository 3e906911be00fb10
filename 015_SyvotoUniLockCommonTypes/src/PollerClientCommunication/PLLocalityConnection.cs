/*
 * Holds a poller-side view of one locality connection: its polling status, its polling time, and
 * separate statistics for localities and for control points. Objects are built from another
 * instance, from connection live data, or from method, OID and name. Event handlers then keep them
 * current, each one changing state and calling NotifyUpdated. Most handlers ignore events whose
 * OID differs from this connection's, but OnPollerServiceStateChanged and OnLogEventString apply
 * to every instance. The KnownType entries let the data contract serializer accept the Hayes modem
 * and CV17 subclasses wherever this type is declared.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
  [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
	[KnownType(typeof(PLLocalityConnectionHayesModem))]
	[KnownType(typeof(PLLocalityConnectionCV17))]
  public class PLLocalityConnection : PLPollerObject, IPLPollingStatus, IPLPollingTiming, IPLLocalityConnection, IPLLocalityConnectionData
  {
    public PLLocalityConnection(PollingMethod pollingMethod, long oid, string name) : base(pollingMethod, oid, name) {}

    public PLLocalityConnection(PLLocalityConnection source, PollingMethod pollingMethod) : base(pollingMethod, source.OID, source.Name)
    {
      Init_exe();
      // Only Polled, ConnectionMethod, the description and PollingStatus come from the source;
      // timing and statistics start fresh from Init_exe.
      CopyFrom_exe(source);
    }

    public PLLocalityConnection(ILocalityConnectionLiveData source) : this(source.PollingMethod, source.OID, source.Name)
    {
      Init_exe();
      Fill_exe(source);
      OnUpdateStatus(new ObjectOnlineStatus(source.OID, source.OnlineStatus, source.PollingAktiv, 0, 0, 0));
    }

    #region Init

    protected override void Init()
    {
      base.Init();
      Init_exe();
    }

    protected void Init_exe()
    {
      PollingTime = new PLTimingUpdate();
      PollingStatus = new PLPollingStatus();
      // The statistics objects are keyed by the current OID, so Init_exe must run once OID is set;
      // the constructors call it after chaining to a base constructor that receives the OID.
      PollingStatisticLocalities = new PLPollingStatistics(OID);
      PollingStatisticControlpoints = new PLPollingStatistics(OID);
    }

    #endregion Init

    #region Properties

    [DataMember]
    public PLPollingStatistics PollingStatisticLocalities { get; protected set; }

    [DataMember]
    public PLPollingStatistics PollingStatisticControlpoints { get; private set; }

    [DataMember]
    public PLTimingUpdate PollingTime { get; protected set; }

    [DataMember]
    public PLPollingStatus PollingStatus { get; private set; }

    [DataMember]
    public LocalityConnectionMethod ConnectionMethod { get; protected set; }

    [DataMember]
    public string ConnectionTypeDescription { get; private set; }

    #endregion Properties.

    #region Other Public methods

    public override DetailWindowType ObjectType
    {
      get { return DetailWindowType.LocalityConnectionTimePolled; }
    }

    public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
    {
      if (OID == pollerObjectEventData.OID)
        base.OnPollingResult(pollerObjectEventData);
    }

    public virtual void OnPollingEvent(PLPollingEvent pollingEvent)
    {
      if ((pollingEvent != null) && (pollingEvent.OIDLocalityConnection == OID))
      {
        // The copy is delegated to CopyFromConditional with KPunkt as the object type, instead of
        // storing the event's status object as a whole.
        PollingStatus.CopyFromConditional(pollingEvent.PollingStatus, UniLockObjectType.KPunkt);
        NotifyUpdated();
      }
    }

    public virtual void OnFirmwareUpdatestatusChange(FirmwareUpdateState firmwareUpdate)
    {
      // No state changes here; a matching firmware update state only triggers a refresh
      // notification.
      if (firmwareUpdate.OID == OID)
        NotifyUpdated();
    }

    public void OnPollerServiceStateChanged(string pollingAction)
    {
      // Applies to every connection regardless of OID: it sets the action text, blanks both the
      // last-checked and last-polled texts, and clears the timing.
      PollingStatus.PollingAction = pollingAction;
      PollingStatus.LastChecked = PollingStatus.LastPolled = string.Empty;
      PollingTime.Clear();
      NotifyUpdated();
    }

    public void OnPollingTimeUpdated(PLTimingUpdate timeStatus)
    {
      if ((timeStatus != null) && (timeStatus.LocalityConnectionOID == OID))
      {
        // The event's object replaces PollingTime by reference instead of being copied into it,
        // unlike in the statistics handlers.
        PollingTime = timeStatus;
        NotifyUpdated();
      }
    }

    public virtual void OnUpdateStatisticsLocalities(PLPollingStatistics pollingStatistics)
    {
      if ((pollingStatistics != null) && (pollingStatistics.OID == OID))
      {
        PollingStatisticLocalities.CopyFrom(pollingStatistics);
        NotifyUpdated();
      }
    }

    public void OnUpdateStatisticsControlUnits(PLPollingStatistics pollingStatistics)
    {
      if ((pollingStatistics != null) && (pollingStatistics.OID == OID))
      {
        PollingStatisticControlpoints.CopyFrom(pollingStatistics);
        NotifyUpdated();
      }
    }

    public override void CopyFrom(PLBase source)
    {
      if (source == null)
      {
        Clear();
        return;
      }

      var slc = source as PLLocalityConnection;
      if (slc != null)
        CopyFrom_exe(slc);

      base.CopyFrom(source);
    }

    public virtual LocalityConnectionType GetConnectionType()
    {
      // Maps RS232, Ethernet and USB one to one, and any other connection method yields Unknown;
      // subclasses override this, as the Hayes modem class does.
      switch (ConnectionMethod)
      {
        case LocalityConnectionMethod.RS232:
          return LocalityConnectionType.RS232;
        case LocalityConnectionMethod.Ethernet:
          return LocalityConnectionType.Ethernet;
        case LocalityConnectionMethod.USB:
          return LocalityConnectionType.USB;
        default:
          return LocalityConnectionType.Unknown;
      }
    }

    public virtual void Fill(ILocalityConnectionLiveData source)
    {
      // The setup goes to the base Fill overload as an LDBaseType; a setup of any other type
      // arrives there as null.
      Fill(source.ConnectionSetup as LDBaseType, source.PollingMethod);
      // The source and its ConnectionSetup must not be null, since Fill_exe dereferences both.
      Fill_exe(source);
      NotifyUpdated();
    }

    public void OnLogEventString(LogEventString logEventString)
    {
      // No OID check: the log text becomes the polling action of whichever connection receives the
      // call.
      PollingStatus.PollingAction = logEventString.EventString;
      NotifyUpdated();
    }

    #endregion Other Public methods

    #region Private methods

    private void CopyFrom_exe(PLLocalityConnection localityConnection)
    {
      Polled = localityConnection.Polled;
      ConnectionMethod = localityConnection.ConnectionMethod;
      ConnectionTypeDescription = localityConnection.ConnectionTypeDescription;
      PollingStatus.CopyFrom(localityConnection.PollingStatus);
    }

    private void Fill_exe(ILocalityConnectionLiveData source)
    {
      Polled = source.PollingAktiv;
      ConnectionMethod = source.ConnectionSetup.ConnectionMethod;
    }

    #endregion Private methods
  }
}
