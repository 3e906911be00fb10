using System;
using System.Net;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
   /// <summary>
   /// Here RemoteEndPoint is settable as well as Hostname, IPAddress and IPPort, so the endpoint
   /// and the address fields can drift apart if only one is updated.
   /// </summary>
   public interface ILDLocalityIP : ILocality
   {
      string IPAddress { get; set; }
      /// <summary>
      /// NetMask is held as a uint, not as a dotted string.
      /// </summary>
      uint NetMask { get; set; }
      string Hostname { get; set; }
      ushort IPPort { get; set; }

      IPEndPoint RemoteEndPoint { get; set; }
   }

   /// <summary>
   /// LiveData extension interface for CV17, TCP/IP
   /// Data interface to a Locality
   /// </summary>
   public interface ILDLocalityCV72 : ILDLocalityIP
   {
      IPDeviceNetworkInfomation IPDeviceInfo { get; set; }
      DataCounters DataCounters { get; set; }
      PingTimes PingTimes { get; set; }
   }

   /// <summary>
   /// LiveData extension interface for CV10, Modem
   /// Data interface to a Locality
   /// </summary>
   public interface ILDLocalityCV10 : ILocality
   {
      byte PortNumber { get; set; }
      DateTime? LastUpdate { get; set; }
   }

   /// <summary>
   /// LiveData extension interface for CV12, USB
   /// Data interface to a Locality
   /// </summary>
   public interface ILDLocalityCV12 : ILocality
   {
      byte IDSwitch { get; set; }
      USBDeviceInformation USBDeviceInfo { get; set; }
      DataCounters DataCounters { get; set; }
      Jumpers Jumpers { get; set; }
   }

   /// <summary>
   /// LiveData extension interface for CV61, Modem
   /// Data interface to a Locality
   /// </summary>
   public interface ILDLocalityCV61 : ILocality
   {
      string DialNumber { get; set; }
      string AccessCode { get; set; }

      EncryptionStatusValue AccessCodeStatus { get; set; }

      ModemDeviceInformation ModemDeviceInfo { get; set; }
      GSMModule GsmModuleInfo { get; set; }
      DataCounters DataCounters { get; set; }
      Jumpers Jumpers { get; set; }
      PingTimes PingTimes { get; set; }
      ModemType RemoteModemType { get; set; }
      byte PortNumber { get; set; }
   }


   /// <summary>
   /// Base for every locality kind; the CV-specific interfaces only add transport fields.
   /// </summary>
   public interface ILocality : IUnitWithSecurity
   {
      string Name { get; set; }
      ILocalityConnectionSetup ConnectionSetup { get; set; }
      long OID { get; }

      Guid Guid { get; set; }
      /// <summary>
      /// Keeps its spelling PollingAktiv; renaming it breaks every implementer.
      /// </summary>
      bool PollingAktiv { get; set; }

      ListWithEvents<LDControlPoint> ControlPoints { get; }
      /// <summary>
      /// Counts the polled control points, which need not equal the ControlPoints count.
      /// </summary>
      int NumberOfPolledKPunkts { get; }

      /// <summary>
      /// IO0, RS232, TCP/IP
      /// </summary>
      PollingMethod PollingMethod { get; }

      ushort ChecksumSpecialdays { get; }

      void CopyFrom( ILocality locality );
      /// <summary>
      /// Builds the locality from stored gateway, connector, modem and V2 security records in a
      /// single call.
      /// </summary>
      void CopyFrom( Gateway locality, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2 );

      ILocality Clone();

      /// <summary>
      /// Compares only addressing, so two localities with the same address can differ in other
      /// fields.
      /// </summary>
      bool IsAddressEqual( ILocality newLocality );

      bool IsModem();

      /// <summary>
      /// Prepare the locality for conection (regeneration encryption keys).
      /// </summary>
      void PrepareConnect();
   }
}
