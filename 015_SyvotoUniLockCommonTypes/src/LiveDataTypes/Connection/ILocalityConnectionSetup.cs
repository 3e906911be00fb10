/*
 * Connection setup contracts for localities: a base interface that is named through ILDBaseType
 * and secured through IUnitWithSecurity, plus one derived interface per transport that adds its
 * address data. A setup is filled by copying, either from another setup or from a gateway
 * connector with its modem setup and security. Setups can also be cloned and compared by
 * connection method.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
   public interface ILocalityConnectionSetup : ILDBaseType, IEquatable<ILocalityConnectionSetup>, IUnitWithSecurity
   {
      LocalityConnectionType ConnectionType { get; }
      LocalityConnectionMethod ConnectionMethod { get; }
      bool PollingActive { get; set; }
      PollingMethod PollingMethod { get; set; }

      /// <summary>
      /// Copy the properties from either a GateWayConnector Object, or a IUnitMessageReplyLive (with extra replyProperties).
      /// </summary>
      /// <param name="connection"> GateWayConnector object </param>
      void CopyProperties( ILocalityConnectionSetup connection );

      void CopyProperties( GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 security );

      bool ConnectionMethodEquals( GatewayConnector newConnection );
      
      ILocalityConnectionSetup Clone();
      /// <summary>
      /// Prepare for a connection session (e.g regenerate encryption key)
      /// </summary>
      void PrepareConnect();
   }

   /// <summary>
   /// The USB setup holds IDSwitch as a uint, while the CV17 setup below holds it as a byte.
   /// </summary>
   public interface ILocalityConnectionSetupUSB : ILocalityConnectionSetup
   {
      uint IDSwitch { get; }
   }

   /// <summary>
   /// Inheriting both IIPUnit and the Ethernet setup gives this type a RemoteEndPoint as well as
   /// the hostname, address and port.
   /// </summary>
   public interface ILocalityConnectionSetupCV17 : Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.IIPUnit, ILocalityConnectionSetupEthernet, ILocalityConnectionSetup
   {
      byte IDSwitch { get; }
   }

   public interface ILocalityConnectionSetupRS232 : ILocalityConnectionSetup
   {
      byte ComPort { get; }
   }

   public interface ILocalityConnectionSetupEthernet : ILocalityConnectionSetup
   {
      string Hostname { get; }
      string IPAddress { get; }
      ushort IPPort { get; }
     
   }


}
