/*
 * Adds the same firmware-tracking state to the timed locality live-data type: current firmware,
 * last firmware state received from and sent to the device, and a quick-upload flag. Each
 * constructor forwards to its base counterpart and then calls Init, so the three object-valued
 * properties are set for every constructor.
 */
#region

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
#endregion

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
  public class LDLocalityTimedProtocolV2 : LDLocalityTimed, IProtocol2FirmwareUnit
  {
    public IFullSoftware CurrentFirmware { get; set; }
    public FirmwareUpdateState LastReceivedFirmwareFromDevice { get; set; }
    public FirmwareUpdateState LastSentFirmwareToDevice { get; set; }
    /// <summary>
    /// Left at its default of false, since Init does not assign it.
    /// </summary>
    public bool QuickUploadInProgress { get; set; }

    public LDLocalityTimedProtocolV2(ILocalityLiveData locality)
      : base(locality)
    {
      Init();
    }
    public LDLocalityTimedProtocolV2(ILocality locality)
      : base(locality)
    {
      Init();
    }
    public LDLocalityTimedProtocolV2(Gateway locality, 
      GatewayConnector connection, DomainSecurityV2 security, IPollerObjectsChanged pollerObjectsChanged, 
      IControlUnitContainer controlUnitContainer, ModemSetup modemSetup)
      : base(locality, connection, security, pollerObjectsChanged, controlUnitContainer, modemSetup)
    {
      Init();
    }

    /// <summary>
    /// Runs after the base constructor and creates separate empty instances for the received and
    /// sent states.
    /// </summary>
    private void Init()
    {
      CurrentFirmware = new FullSoftwareType();
      LastReceivedFirmwareFromDevice = new FirmwareUpdateState();
      LastSentFirmwareToDevice = new FirmwareUpdateState();
    }
  }
}
