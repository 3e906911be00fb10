/*
 * Live connection state of a locality: its read-only setup, its polling method, and its online and
 * encryption checks. It is filled from a gateway connector, modem setup and security, the same
 * inputs the setup's CopyProperties takes. The protocol V2 variant adds call retry settings and
 * call counters.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
   public interface ILocalityConnectionLiveData : ILiveData, ILiveDataExtraUpdateUnit
   {
      PollingMethod PollingMethod { get; }
      /// <summary>
      /// only read access no need for a setter 
      /// </summary>
      ILocalityConnectionSetup ConnectionSetup { get; }
      void SetOnline();

      void Fill( GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 security );

      bool IsEncryptionValid();
   }

   public interface ILocalityConnectionLiveDataProtocolV2 : ILocalityConnectionLiveDataEncrypted, ILocalityConnectionLiveData, Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData.IEncryptionUnitLiveData, Syvoto.UniLock.Common.Types.PollerClientCommunication.IProtocol2FirmwareUnit, Syvoto.UniLock.Common.Types.PollerClientCommunication.IProtocol2IPUnit, Syvoto.UniLock.Common.Types.PollerClientCommunication.IProtocol2GsmUnit
   {
      /// <summary>
      /// Retry fields are bytes (0 to 255) and the call counters are ushort (0 to 65535).
      /// ILocalityLiveData has members with the same names and types, so one public property can
      /// satisfy both interfaces.
      /// </summary>
      byte NumberOfRetryCalls { get; set; }
      byte MaxNumbersOfRetryCalls { get; set; }
      byte SecondsBetweenRetries { get; set; }
      ushort NumberOfSuccessfulCalls { get; set; }
      ushort NumberOfFailedCalls { get; set; }
      ushort NumberOfDisconnections { get; set; }
   }

}
