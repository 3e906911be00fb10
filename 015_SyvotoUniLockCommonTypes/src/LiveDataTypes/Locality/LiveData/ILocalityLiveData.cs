/*
 * Live state of a polled locality: its locality, polling timing, retry settings, call statistics
 * and online status checks. It also keeps two lists of extra control point OIDs, one for polling
 * and one for messages.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
   public interface ILocalityLiveData : IEncryptionUnitLiveData, ILiveData
   {
      /// <summary>
      /// The extra message and extra polling lists each have add, get and clear members; according
      /// to its summary, the message getter also clears its list.
      /// </summary>
      void AddExtraMessageKPunkt( long oid );
      string GetAwaitingNextTask();
      void CalculateNextPlannedPollingTime();

      PollingMethod PollingType { get; }
      ILocality Locality { get; set; }
      uint CheckTime { get; set; }
      uint PollingTime { get; set; }
      byte NumberOfRetryCalls { get; set; }

      List<long> GetExtraPollingControlUnitsList();

      DateTime NextCallTry { get; set; }
      DateTime NextPollingTime { get; set; }
      ushort NumberOfSuccessfulCalls { get; set; }
      ushort NumberOfFailedCalls { get; set; }
      ushort NumberOfDisconnections { get; set; }
      byte MaxNumbersOfRetryCalls { get; set; }
      byte SecondsBetweenRetries { get; set; }

      void ClearExtraPollingKPunkts();

      /// <summary>
      /// Get the message KPunkts and clear
      /// </summary>
      /// <returns></returns>
      List<long> GetExtraMessageControlUnitsList();

      /// <summary>
      /// Unlike the Fill on connection live data, this one also takes the Gateway itself.
      /// </summary>
      void Fill( Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 v2Encryption );
      void AddExtraPollingKPunkt( long controlPointOid );
      void ClearExtraMessageKPunkts();
      bool IsEncryptionValid();

      void ClearCallStatistics();
      bool IsOnline();
      bool IsOffline();
      bool IsExplicitStatusOffline();
      void SetOnline();
      bool IsConnectionOpened();
   }
}
