/*
 * Turns checksum reports from control points and requests from clients into poller messages that
 * are queued through PollerMessageHandler. The two checksum handlers recompute the server-side
 * timetable and security-level checksums and compare them with the value the unit reported. On a
 * mismatch they write poller logs and queue messages that upload the tables again.
 * HandleMessageFromClientToPollerThread routes each client request by the object type encoded in
 * its OID. The control-unit, locality and locality-connection handlers each check that the object
 * is known, is being polled and, where they test it, belongs to this thread. Only then do they
 * build a message with m_PollerMessageFactory and queue it, or set flags on the live data that ask
 * for extra checking or polling.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads
{
  public abstract partial class PollerThreadBase : IPollerThreadBase
  {
    #region Methods
    /// <summary>
    /// Runs in two phases. First it recomputes the timetable, timetable-exception and special-days
    /// checksums, and refreshes the three stored values on kpunkt when any of them differs. Then it
    /// compares the control point's total with the value the unit reported, checksumTimetablesLS10.
    /// If they still differ, it queues a full timetable upload and logs P_10007.
    /// </summary>
    private void OnChecksumTimeTableIsWrong(LDControlPoint kpunkt, ushort checksumTimetablesLS10)
    {
      DebugInfo.AddMethodInfo();
      ushort timetableChecksum, timetableExceptionsChecksum;
      CalculateChecksumTimetables(kpunkt.OID, out timetableChecksum, out timetableExceptionsChecksum);
      ushort checksumSpecialDays;
      ushort calcSpecialdaysCheckSum = Engine.CalculateChecksumSpecialDays();
      // Hvis checksum af timetables er forskellig fra checksum på sidste gang, der blev uploaded til det pågældende KPunkt.
      if (timetableChecksum != kpunkt.ChecksumTimetables || timetableExceptionsChecksum != kpunkt.ChecksumTimetableExceptions ||
          calcSpecialdaysCheckSum != kpunkt.ChecksumSpecialdays)
      {
        // When ChecksumTimetablesTotal equals UInt16.MaxValue, the P_15022 log is skipped, but the
        // three stored checksums below are still refreshed.
        if (kpunkt.ChecksumTimetablesTotal !=  UInt16.MaxValue)
        {
          dbLogEntry log = CreatePollerLog(PollingLogNumber.P_15022, kpunkt);
          log.ChecksumValueBefore = kpunkt.ChecksumTimetablesTotal;
          // The sum is computed in ushort and wraps modulo 65536. For example, 40000 + 30000 +
          // 1000 = 71000 becomes 5464. The variable holds this total of all three checksums, not
          // the special-days value alone.
          checksumSpecialDays = (ushort)(timetableChecksum + timetableExceptionsChecksum + calcSpecialdaysCheckSum);
          log.ChecksumValueAfter = checksumSpecialDays;
          log.AddControlPoint(kpunkt);
          LogCreator.SaveAndSendLog(log);
        }
        // Gem den nye checksum for timetables.
        kpunkt.ChecksumTimetables = timetableChecksum;
        // All three stored checksums are replaced together, so the next call compares against the
        // values computed here.
        kpunkt.ChecksumTimetableExceptions = timetableExceptionsChecksum;
        kpunkt.ChecksumSpecialdays = calcSpecialdaysCheckSum;
      }

      // Hvis checksum for timetables i kpunktet er anderledes end den gemte checksum i databasen laves der træk som rydder op og checker.
      bool faultNotificationFound = false;
      // Starts from the stored total. For older unit software this variable may switch to another
      // checksum, and whichever value it ends with is logged as the PC value.
      ushort controlUnitChecksumTimetablesTotal = kpunkt.ChecksumTimetablesTotal;
      if (controlUnitChecksumTimetablesTotal != checksumTimetablesLS10)
      {
        faultNotificationFound = true;
        // Units whose software is not NIS101 version 12 or newer get a second chance. If
        // ChecksumTimetablesWithoutException matches the reported value, no fault is raised. For
        // example, reported 0x1234, total 0x1300 and without-exception 0x1234 gives no fault. If
        // neither matches, the variable goes back to the total so the log shows that value.
        if (!kpunkt.IsSoftwareNis101Version12OrNewer)
        {
          controlUnitChecksumTimetablesTotal = kpunkt.ChecksumTimetablesWithoutException;
          if (controlUnitChecksumTimetablesTotal != checksumTimetablesLS10)
          {
            controlUnitChecksumTimetablesTotal = kpunkt.ChecksumTimetablesTotal;
          }
          else
          {
            faultNotificationFound = false;
          }
        }
      }
      if (faultNotificationFound)
      {
        // On a confirmed mismatch, the message for all timetables of this control point is queued
        // to its locality first. The log entry follows and records the unit's checksum and the
        // PC's checksum side by side.
        dbPollerMessage message = m_PollerMessageFactory.GetAllTimeTablesMessage(kpunkt.OID, kpunkt.LocalityOID);
        AddSingleLocalityMessage(message);
        // Log the Checksum missmatch.
        dbLogEntry log = CreatePollerLog(PollingLogNumber.P_10007, kpunkt);
        log.ChecksumControlPoint = checksumTimetablesLS10;
        log.ChecksumPc = controlUnitChecksumTimetablesTotal;
        LogCreator.SaveAndSendLog(log);
      }
    }

    /// <summary>
    /// Mirrors OnChecksumTimeTableIsWrong for the security-level timetable. It compares the PC sum
    /// of the security-level and exception checksums with the reported value, allows a fallback for
    /// older software, logs P_15023 and P_10008, and queues the exception and timetable messages.
    /// </summary>
    private void OnChecksumSecurityLevelTimetableIsWrong(LDControlPoint controlPoint, ushort checksumSecurityLevelTimetablesLS10)
    {
      DebugInfo.AddMethodInfo();
      // Read before CalculateChecksumSecurityLevel is called. Later it is compared with the
      // ChecksumSecuritylevel fields, which are read after that call.
      ushort controlUnitChecksumSecurityLevelTimetableTotal = controlPoint.GetChecksumSecurityLevelTimeTables(checksumSecurityLevelTimetablesLS10);
      CalculateChecksumSecurityLevel(controlPoint);

      // Hvis checksum for security level i kpunktet er anderledes end den gemte checksum i databasen laves der træk som rynder op og checker
      bool faultNotificationFound = false;
      // The ushort cast wraps the sum modulo 65536. For example, 60000 + 10000 gives 4464.
      ushort calculatedChecksumByPc = (ushort) (controlPoint.ChecksumSecuritylevel + controlPoint.ChecksumSecurityLevelExceptions);
      if (calculatedChecksumByPc != checksumSecurityLevelTimetablesLS10)
      {
        faultNotificationFound = true;
        // On older unit software, a match against ChecksumSecuritylevel alone, without exceptions,
        // clears the fault. Otherwise the logged PC value returns to the combined sum.
        if (!controlPoint.IsSoftwareNis101Version12OrNewer)
        {
          calculatedChecksumByPc = controlPoint.ChecksumSecuritylevel;
          if (calculatedChecksumByPc != checksumSecurityLevelTimetablesLS10)
          {
            calculatedChecksumByPc = (ushort) (controlPoint.ChecksumSecuritylevel + controlPoint.ChecksumSecurityLevelExceptions);
          }
          else
          {
            faultNotificationFound = false;
          }
        }
      }
      if (faultNotificationFound)
      {
        // P_15023 is logged only when the control point's total is not UInt16.MaxValue and matches
        // neither PC form, that is, neither the plain checksum nor the sum with exceptions.
        if (controlUnitChecksumSecurityLevelTimetableTotal != UInt16.MaxValue &&
            controlUnitChecksumSecurityLevelTimetableTotal != controlPoint.ChecksumSecuritylevel &&
            controlUnitChecksumSecurityLevelTimetableTotal != (ushort)(controlPoint.ChecksumSecuritylevel + controlPoint.ChecksumSecurityLevelExceptions))
        {
          // Log the Checksum missmatch.
          dbLogEntry logWrongChecksum = CreatePollerLog(PollingLogNumber.P_15023, controlPoint);
          logWrongChecksum.ChecksumValueBefore = controlUnitChecksumSecurityLevelTimetableTotal;
          logWrongChecksum.ChecksumValueAfter = calculatedChecksumByPc;
          logWrongChecksum.AddControlPoint(controlPoint);
          LogCreator.SaveAndSendLog(logWrongChecksum);
        }
        // Opret timetables i KPunktet.
        var messageException = m_PollerMessageFactory.GetSecurityLevelExceptionMessage(controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID,  1);
        // The exception message is queued before the security-level timetable message, so both
        // reach the locality's queue in that order.
        AddSingleLocalityMessage(messageException);
        var message = m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID);
        AddSingleLocalityMessage(message);

        // The P_10008 log gets the timetable attached only when GetSecurityLevelTimetable finds
        // it. The log is saved either way.
        dbLogEntry log = CreatePollerLog(PollingLogNumber.P_10008, controlPoint);
        log.ChecksumControlPoint = checksumSecurityLevelTimetablesLS10;
        log.ChecksumPc = calculatedChecksumByPc;
        SecurityTimetable ttable;
        if (GetSecurityLevelTimetable(out ttable, controlPoint.SecurityLevelTimetableOID)) { log.AddSecurityLevelTimeTable(ttable); }
        LogCreator.SaveAndSendLog(log);
      }
    }

    /// <summary>
    /// Every message built in this file goes through this single forwarding point into
    /// PollerMessageHandler.
    /// </summary>
    internal void AddSingleLocalityMessage(dbPollerMessage message)
    {
      PollerMessageHandler.AddSingleLocalityMessage(message);
    }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent client calls into the same thread object
    /// run one at a time. The object type comes from the OID. Only the control-unit path can return
    /// something other than OK. Locality, connection and unlisted types always report OK, even when
    /// nothing was done.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public UniLockDBResult HandleMessageFromClientToPollerThread(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
    {
      UniLockObjectType objectType = UniLockOID.GetTypeFromOID(objectOID);
      UniLockDBResult result = UniLockDBResult.OK;
      switch (objectType)
      {
        case UniLockObjectType.ControlUnit:
          result = HandleMessageFromClientToControlUnit(sessionInfo, clientToServerMessage, objectOID, miscInfo);
          break;
        case UniLockObjectType.Locality:
          HandleMessageFromClientToLocality(sessionInfo, clientToServerMessage, objectOID, miscInfo);
          break;
        case UniLockObjectType.LocalityConnection:
          HandleMessageFromClientToLocalityConnection(sessionInfo, clientToServerMessage, objectOID, miscInfo);
          break;
      }
      return result;
    }

    /// <summary>
    /// The request is acted on only if the locality's live data is found, PollingAktiv is true and
    /// this thread owns the locality. Otherwise it is dropped silently. The trace for unknown
    /// message types prints miscInfo, not the message type.
    /// </summary>
    private void HandleMessageFromClientToLocality(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
    {
      ILocalityLiveData localityData;
      bool ok = m_PollerFactory.GetPollerObjectsFinder().GetLocalityLiveData(objectOID, out localityData);
      if (ok)
      {
        ok &= localityData.PollingAktiv;
      }
      if (ok)
      {
        ok &= ThreadHasLocality(localityData.OID);
      }
      if (ok)
      {
        switch (clientToServerMessage)
        {
          case ClientToServerMessageType.PollerStateChange_RequestCheckUnit:
            // The as cast yields null when the live data does not implement
            // ILiveDataExtraUpdateUnit. HandleClientMessageUpdateUnit then does nothing.
            HandleClientMessageUpdateUnit(localityData as ILiveDataExtraUpdateUnit);
            break;
          case ClientToServerMessageType.PollerStateChange_InstallFirmware:
            HandleCLientMessageInstallFirmware(sessionInfo, objectOID, localityData);
            break;
          case ClientToServerMessageType.PollerStateChange_UploadFirmwareQuickly:
            HandleClientMessageUploadFirmwareQuickly(sessionInfo, objectOID, localityData);
            break;
          default:
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Ukendt PollerStateChangeType = {miscInfo}");
            break;
        }
      }
    }

    private void HandleMessageFromClientToLocalityConnection(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
    {
      // Only the connection whose OID equals this thread's OID is handled. A request for any other
      // connection returns without action or trace.
      if (objectOID != OID)
      {
        return;
      }
      ILocalityConnectionLiveData locality;
      bool ok = m_PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(objectOID, out locality);
      if (ok)
      {
        ok &= locality.PollingAktiv;
      }
      if (ok)
      {
        switch (clientToServerMessage)
        {
          case ClientToServerMessageType.PollerStateChange_RequestCheckUnit:
            HandleClientMessageUpdateUnit(locality);
            break;
          case ClientToServerMessageType.PollerStateChange_InstallFirmware:
            HandleCLientMessageInstallFirmware(sessionInfo, objectOID, locality);
            break;
          case ClientToServerMessageType.PollerStateChange_UploadFirmwareQuickly:
            HandleClientMessageUploadFirmwareQuickly(sessionInfo, objectOID, locality);
            break;
          default:
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Ukendt PollerStateChangeType = {miscInfo}");
            break;
        }
      }
    }

    /// <summary>
    /// Sets ExtraCheckUnit when the live data supports it, then queues the quick firmware upload
    /// with the operator's OID, name and computer name from the session.
    /// </summary>
    private void HandleClientMessageUploadFirmwareQuickly(dbSessionInfo sessionInfo, long objectOID, ILiveData locality)
    {
      if (locality is ILiveDataExtraUpdateUnit)
      {
        ((ILiveDataExtraUpdateUnit)locality).ExtraCheckUnit = true;
      }
      dbPollerMessage updateMessage = m_PollerMessageFactory.GetUploadLocalityFirmwareQuickly(objectOID, sessionInfo.OperatorOID, sessionInfo.OperatorName, sessionInfo.ComputerName);
      AddSingleLocalityMessage(updateMessage);
    }

    /// <summary>
    /// Does the same as the quick upload but attaches the firmware revision. That revision can be
    /// null when GetFirmwareRevision finds none, and it is passed on as is.
    /// </summary>
    private void HandleCLientMessageInstallFirmware(dbSessionInfo sessionInfo, long objectOID, ILiveData liveData)
    {
      if (liveData is ILiveDataExtraUpdateUnit)
      {
        ((ILiveDataExtraUpdateUnit)liveData).ExtraCheckUnit = true;
      }
      IFullSoftware firmwareRevision = GetFirmwareRevision(liveData.OID);
      dbPollerMessage updateMessage = m_PollerMessageFactory.GetInstallFirmware(objectOID, sessionInfo.OperatorOID, sessionInfo.OperatorName, sessionInfo.ComputerName, firmwareRevision);
      AddSingleLocalityMessage(updateMessage);
    }

    /// <summary>
    /// Picks the firmware source by the OID's object type. Other types give null. Any exception is
    /// traced as a warning and also gives null, including one raised when no communication handler
    /// has the locality's OID.
    /// </summary>
    private IFullSoftware GetFirmwareRevision(long oid)
    {
      IFullSoftware softwareRevision;
      try
      {
        switch (UniLockOID.GetTypeFromOID(oid))
        {
          case UniLockObjectType.Locality:
            softwareRevision = GetFirmwareRevisionLocality(oid);
            break;
          case UniLockObjectType.LocalityConnection:
            softwareRevision = GetFirmwareRevisionLocalityConnection();
            break;
          default:
            softwareRevision = null;
            break;
        }
      }
      catch (Exception ex)
      {
        softwareRevision = null;
        SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Exception: {ex}");
      }
      return softwareRevision;
    }

    private IFullSoftware GetFirmwareRevisionLocalityConnection()
    {
      IFullSoftware revision = null;
      // Takes the first communication handler regardless of its OID; Select(c => c) leaves the
      // sequence unchanged. With no handlers the revision stays null.
      var handler = ComHandlers.Select(c => c).FirstOrDefault();
      if (handler != null)
      {
        revision = handler.Factory.GetLocalityConnectionFirmwareProtocol().GetUpdateFirmware();
      }
      return revision;
    }

    private IFullSoftware GetFirmwareRevisionLocality(long oid)
    {
      // The handler is matched by OID. The result is dereferenced directly, so a missing handler
      // surfaces as the exception that GetFirmwareRevision catches.
      return GetLocalityCommunicationHandler(oid).Factory.GetLocalityFirmwareProtocol().GetUpdateFirmware();
    }

    /// <summary>
    /// Only raises the flag; a null unit is ignored. The actual check happens later, wherever
    /// ExtraCheckUnit is read.
    /// </summary>
    private static void HandleClientMessageUpdateUnit(ILiveDataExtraUpdateUnit unit)
    {
      if (unit != null)
      {
        unit.ExtraCheckUnit = true;
      }
    }

    /// <summary>
    /// Converts any exception from the worker into UniLockDBResult.Error after tracing it. This
    /// includes the one thrown when a DAS group cannot be found.
    /// </summary>
    private UniLockDBResult HandleMessageFromClientToControlUnit(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
    {
      try
      {
        return HandleMessageFromClientToControlUnit_exe(sessionInfo, clientToServerMessage, objectOID, miscInfo);
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception: {ex}");
        return UniLockDBResult.Error;
      }
    }

    /// <summary>
    /// Requires that this thread owns the KPunkt, that the control unit and locality live data are
    /// both found, and that polling is active. If any check fails, nothing is queued and the result
    /// stays OK. The result becomes NotAllowed only when a timed arm is refused.
    /// </summary>
    private UniLockDBResult HandleMessageFromClientToControlUnit_exe(dbSessionInfo sessionInfo, ClientToServerMessageType clientToServerMessage, long objectOID, int miscInfo)
    {
      UniLockDBResult result = UniLockDBResult.OK;
      ILocalityLiveData localityData = null;
      LDControlPoint controlUnit = null;
      bool ok = ThreadHasKPunkt(objectOID);
      if (ok)
      {
        ok &= PollerObjectsFinder.GetControlUnitAndLiveData(objectOID, out controlUnit, out localityData);
      }
      if (ok && localityData != null)
      {
        ok &= localityData.PollingAktiv;
      }
      if (ok && localityData != null && controlUnit != null)
      {
        dbPollerMessage updateMessage = null;
        // An offline check clears ok. Cases that leave ok untouched may still build a message in
        // the switch, but it is not queued.
        if (m_MessagesRequireOnline.Contains(clientToServerMessage))
        {
          ok &= IsControlUnitAndLocalityOnline(controlUnit, localityData);
        }
        switch (clientToServerMessage)
        {
          case ClientToServerMessageType.PollerStateChange_ActivateOutput:
            updateMessage = m_PollerMessageFactory.GetActivateOutput(controlUnit.OID, controlUnit.Name, localityData.OID, miscInfo, sessionInfo);
            break;
          case ClientToServerMessageType.PollerStateChange_DeactivateOutput:
            updateMessage = m_PollerMessageFactory.GetDeactivateOutput(controlUnit.OID, controlUnit.Name, localityData.OID, miscInfo, sessionInfo);
            break;
          case ClientToServerMessageType.PollerStateChange_ArmAlarm:
          case ClientToServerMessageType.PollerStateChange_UnarmAlarm:
            updateMessage = GetAlarmMessage(controlUnit, clientToServerMessage, sessionInfo);
            break;
          // Timed arming is allowed only when the alarm setup permits delayed arming. For a DAS
          // group that setup comes from the group; for DASUNIlock it comes from the control point.
          // Any other DAS kind is refused. miscInfo is passed on as the start time, cast to uint.
          case ClientToServerMessageType.PollerStateChange_TimedArmAlarm:
            ok = false;
            if (controlUnit.DasKind == DASType.DASGruppe)
            {
              dbDASGroup dasGroup;
              dbAlarmSetup alarmSetup;
              List<dbBaseTypeName> kPunktes;
              List<dbBaseTypeName> dorrey;
              List<dbBaseTypeName> localitys;
              if (m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().DasGroup.Load(out dasGroup, out alarmSetup, out kPunktes, out dorrey, out localitys, controlUnit.DASGruppeOID).IsOk)
              {
                if (alarmSetup.TidsforskudtTilkoblingTilladt)
                {
                  ok = true;
                }
              }
            }
            else
            {
              dbAlarmSetup alarmSetup;
              dbKPunkt kPunkt;
              dbLogOpsaetning logOpsaetning;
              Dictionary<ushort, long> puticipatedKPunktsInDas;
              Dictionary<ushort, long> puticipatedReaders;
              List<dbForcedSecurityLevelSetup> kpunktPersonGroups;
              if (controlUnit.DasKind == DASType.DASUNIlock)
              {
                if (m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Controlpoint.Load(out kPunkt, out logOpsaetning, out puticipatedKPunktsInDas, out puticipatedReaders, out alarmSetup, out kpunktPersonGroups, controlUnit.OID).IsOk)
                {
                  if (alarmSetup.TidsforskudtTilkoblingTilladt)
                  {
                    ok = true;
                  }
                }
              }
            }
            if (ok)
            {
              updateMessage = GetTimedAlarmMessage(controlUnit, clientToServerMessage, sessionInfo, (uint)miscInfo);
            }
            else
            {
              // Refusal is reported back to the client as NotAllowed instead of being dropped
              // silently.
              result = UniLockDBResult.NotAllowed;
            }
            break;
          // No message is built for this case. It only schedules an extra poll of the control
          // point, and ok is cleared so the queueing step below is skipped.
          case ClientToServerMessageType.PollerStateChange_SetForceSecuritylevel:
            ok = false;
            HandleUpdateControlUnit(localityData, controlUnit);
            break;
          case ClientToServerMessageType.PollerStateChange_UnlockDoor:
            updateMessage = m_PollerMessageFactory.GetUnlockDoor(controlUnit, sessionInfo);
            break;
          default:
            ok = false;
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Ukendt PollerStateChangeType = {miscInfo}");
            break;
        }
        // After queueing, the KPunkt is recorded in the locality's extra-message list. It is added
        // to the extra-polling list only for types in m_MessagesRequiringExtraPolling.
        if (ok && updateMessage != null)
        {
          AddSingleLocalityMessage(updateMessage);
          localityData.AddExtraMessageKPunkt(objectOID);
          if (m_MessagesRequiringExtraPolling.Contains(clientToServerMessage))
          {
            localityData.AddExtraPollingKPunkt(objectOID);
          }
          SyvotoTrace.Tracer.TraceInformationWithMethodInfo($"{clientToServerMessage} was added");
        }
      }
      return result;
    }

    private void HandleUpdateControlUnit(ILocalityLiveData liveData, LDControlPoint controlUnit)
    {
      liveData.AddExtraPollingKPunkt(controlUnit.OID);
    }

    /// <summary>
    /// Returns null for DAS kinds other than group and DASUNIlock, so no message is queued for
    /// them.
    /// </summary>
    private dbPollerMessage GetAlarmMessage(LDControlPoint controlUnit, ClientToServerMessageType messageType, dbSessionInfo sessionInfo)
    {
      dbPollerMessage updateMessage = null;
      if (controlUnit.DasKind == DASType.DASGruppe)
      {
        updateMessage = GetAlarmMessageForDasGroup(controlUnit, messageType, sessionInfo);
      }
      else if (controlUnit.DasKind == DASType.DASUNIlock)
      {
        updateMessage = GetAlarmMessageForLocalDAS(controlUnit, messageType, sessionInfo);
      }
      return updateMessage;
    }
    /// <summary>
    /// Timed counterpart of GetAlarmMessage. A group DAS goes through the shared group builder with
    /// startTime, and a local DAS goes straight to the factory.
    /// </summary>
    private dbPollerMessage GetTimedAlarmMessage(LDControlPoint controlUnit, ClientToServerMessageType messageType, dbSessionInfo sessionInfo, uint startTime)
    {
      dbPollerMessage updateMessage = null;
      if (controlUnit.DasKind == DASType.DASGruppe)
      {
        updateMessage = GetAlarmMessageForDasGroup(controlUnit, messageType, sessionInfo, startTime);
      }
      else if (controlUnit.DasKind == DASType.DASUNIlock)
      {
        updateMessage = m_PollerMessageFactory.GetArmAlarmTimedForLocalDAS(controlUnit, startTime, sessionInfo);
      }
      return updateMessage;
    }

    /// <summary>
    /// Only arm and unarm produce a message; any other type returns null.
    /// </summary>
    private dbPollerMessage GetAlarmMessageForLocalDAS(LDControlPoint controlUnit, ClientToServerMessageType messageType, dbSessionInfo sessionInfo)
    {
      dbPollerMessage updateMessage = null;
      switch (messageType)
      {
        case ClientToServerMessageType.PollerStateChange_ArmAlarm:
          updateMessage = m_PollerMessageFactory.GetArmAlarmForLocalDAS(controlUnit, sessionInfo);
          break;
        case ClientToServerMessageType.PollerStateChange_UnarmAlarm:
          updateMessage = m_PollerMessageFactory.GetUnarmAlarmForLocalDAS(controlUnit, sessionInfo);
          break;
      }
      return updateMessage;
    }

    /// <summary>
    /// Throws when the DAS group cannot be found, which the control-unit wrapper turns into Error.
    /// startTime is used only for the timed case and defaults to 0.
    /// </summary>
    private dbPollerMessage GetAlarmMessageForDasGroup(LDControlPoint controlUnit, ClientToServerMessageType messageType, dbSessionInfo sessionInfo, uint startTime = 0)
    {
      dbPollerMessage updateMessage = null;
      dbDASGroup dasGroup;
      if (!m_PollerFactory.GetPollerObjectsFinder().GetDASGroup(controlUnit.DASGruppeOID, out dasGroup))
      {
        throw new Microsoft.SqlServer.Management.Common.InvalidArgumentException("Unable to find DAS Group");
      }
      switch (messageType)
      {
        case ClientToServerMessageType.PollerStateChange_ArmAlarm:
          updateMessage = m_PollerMessageFactory.GetArmAlarmForGroupDAS(controlUnit, dasGroup, sessionInfo);
          break;

        case ClientToServerMessageType.PollerStateChange_TimedArmAlarm:
          updateMessage = m_PollerMessageFactory.GetArmAlarmTimedForGroupDAS(controlUnit, dasGroup, startTime, sessionInfo);
          break;

        case ClientToServerMessageType.PollerStateChange_UnarmAlarm:
          updateMessage = m_PollerMessageFactory.GetUnarmAlarmForGroupDAS(controlUnit, dasGroup, sessionInfo);
          break;
      }
      return updateMessage;
    }

    /// <summary>
    /// Returns the first handler whose OID matches, or null if none does.
    /// </summary>
    private ILocalityCommunicationHandler GetLocalityCommunicationHandler(long oid)
    {
      return ComHandlers.Where(communicationHandler => communicationHandler.OID == oid).FirstOrDefault();
    }

    /// <summary>
    /// Normally only one LocalityConnection per Locality.
    /// </summary>
    protected ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler(out ILocalityCommunicationHandler localityCommunicationHandler)
    {
      // Uses only the first locality handler. When the list is empty, both the out parameter and
      // the return value are null.
      if (ComHandlers.Count > 0)
      {
        localityCommunicationHandler = ComHandlers[0];
        return localityCommunicationHandler.GetLocalityConnectionCommunicationHandler();
      }
      localityCommunicationHandler = null;
      return null;
    }
    #endregion Methods
  }
}
