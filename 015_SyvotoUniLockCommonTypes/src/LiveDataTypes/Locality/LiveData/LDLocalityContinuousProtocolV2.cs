/*
 * Adds firmware-tracking state to the continuous locality live-data type: the current firmware,
 * the last firmware state received from and sent to the device, and a quick-upload flag. Each of
 * the three constructors passes its arguments to the matching base constructor and then calls
 * Init, so this state starts the same whichever constructor is used.
 */
#region

using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
#endregion

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
  public class LDLocalityContinuousProtocolV2 : LDLocalityContinuous, IProtocol2FirmwareUnit
  {
    public IFullSoftware CurrentFirmware { get; set; }
    public FirmwareUpdateState LastReceivedFirmwareFromDevice { get; set; }
    public FirmwareUpdateState LastSentFirmwareToDevice { get; set; }
    /// <summary>
    /// Init does not set this, so it starts as false.
    /// </summary>
    public bool QuickUploadInProgress { get; set; }

    public LDLocalityContinuousProtocolV2(ILocalityLiveData liveData)
      : base(liveData)
    {
      Init();
    }
    public LDLocalityContinuousProtocolV2(ILocality locality)
      : base(locality)
    {
      Init();
    }
    public LDLocalityContinuousProtocolV2(DataContracts.DAO.Gateway locality, DataContracts.DAO.GatewayConnector connection,
      DataContracts.DAO.DomainSecurityV2 security, IPollerObjectsChanged pollerObjectsChanged,
      IControlUnitContainer controlUnitContainer)
      : base(locality, connection, security, pollerObjectsChanged, controlUnitContainer)
    {
      Init();
    }

    /// <summary>
    /// Runs after the base constructor has finished and gives each of the three object-valued
    /// properties a fresh, non-null instance.
    /// </summary>
    private void Init()
    {
      CurrentFirmware = new FullSoftwareType();
      LastReceivedFirmwareFromDevice = new FirmwareUpdateState();
      LastSentFirmwareToDevice = new FirmwareUpdateState();
    }
  }
}
