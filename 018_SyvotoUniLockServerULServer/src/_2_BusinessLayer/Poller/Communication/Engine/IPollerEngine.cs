/*
 * Declares the poller engine contract. It exposes the loaded poller objects, the polling state,
 * and the machine, status and environment records. It builds byte strings for control points
 * (drift, keys, security-level exceptions, special-day calendar) and computes 16-bit checksums
 * over them. It accepts saves of persons, timetables, control points and setup, manages polling
 * threads and firmware data, and raises events for USB arrival, new backup times and IO results.
 * Start, Stop and StartWithNewDatabase drive its lifecycle.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    public interface IPollerEngine
    {
        event Action USBDeviceAttached;
        event Action<DateTime> NewBackupTime;
        event Action<ResultDataIOEvent> IOResultUpdated;
        List<ExportDriverSetup> DataExportDrivers { get; }
        IPollerObjects PollerObjects { get; }
        PollingStateEnum State { get; }
        dbMachineInfo MachineInfo { get; }
        dbPollerStatus PollerStatus { get; }
        dbIndstillingsOmgivelse ProgramEnvironment { get; }

        /// <summary>
        /// Takes no argument; the next method does the same work for a single control point given
        /// by OID.
        /// </summary>
        void QueueCalculateUsedTimeTablesForControlPoints();
        void CalculateUsedTimeTablesForControlPoint(long controlPointOid);

        UInt16 CalculateChecksumDrift(LDControlPoint controlUnitOID);
        UInt16 CalculateChecksumKeys(LDControlPoint controlPoint);
        /// <summary>
        /// Returns void, unlike the other checksum methods here, which return a UInt16.
        /// </summary>
        void CalculateChecksumSecurityLevel(LDControlPoint controlPoint);
        UInt16 CalculateChecksumSpecialDays();

        /// <summary>
        /// Returns two checksums through out parameters: one for the timetables and one for their
        /// exceptions.
        /// </summary>
        void CalculateChecksumTimetablesForControlPoint(long controlPointOID, out UInt16 checksumTimetables, out UInt16 checksumExceptions);
        /// <summary>
        /// The add flag chooses between adding and removing the right; forceAccessRightChange is
        /// optional and defaults to false.
        /// </summary>
        void ChangeAccessRight(dbEffektivAdgangsRettighed accessRight, bool add, bool forceAccessRightChange = false);

        /// <summary>
        /// The bytes come back in data alongside a bool result; createForChecksum flags calls whose
        /// output is used for a checksum.
        /// </summary>
        bool CreateDriftString(long controlPointOID, out List<byte> data, bool createForChecksum);
        /// <summary>
        /// usedTimetables is keyed by a long OID and holds one byte per entry.
        /// </summary>
        bool CreateSecurityLevelExceptionString(long gatewayOID, long tableOID, Dictionary<long, byte> usedTimetables, out List<byte> data);
        /// <summary>
        /// Besides the bytes, it reports through numberOfKeys how many keys they hold.
        /// </summary>
        bool CreateSendKeysString(LDControlPoint controlPoint, out List<byte> data, out ushort numberOfKeys);
        /// <summary>
        /// Unlike CreateSendKeysString, it writes into a list the caller owns instead of handing
        /// one back through an out parameter.
        /// </summary>
        void CreateSendKeysFromAccessRights(LDControlPoint controlPoint, IEnumerable<dbPollerMessage> accessRights, List<byte> data);
        List<byte> CreateSpecialDayCalendarString();
        void StartTimetableChecksumCalculation(long controlPointOID);

        /// <summary>
        /// Scoped to one control point, whereas RemoveDeletedTimeTable takes only the table OID.
        /// </summary>
        void RemoveUnusedTimeTable(LDControlPoint controlPoint, long tableOID);
        void RemoveDeletedTimeTable(long tableOID);
        bool CalculationTasksPending(long controlPointOID);
        
        byte GetExceptionFunction(IExceptionFunction exceptionFunction, long gatewayOid);
        /// <summary>
        /// Here the out parameters come first and the table OID last, unlike the other lookups in
        /// this interface.
        /// </summary>
        void GetExceptionPeriods(out List<PackedExceptionPeriod> exceptionPeriods, out byte startYear, long tableOID);
        void StopThread(PollerThreadBase thread);
        bool GetSecurityLevelTimetable(out SecurityTimetable timetable, long tableOID);
        bool GetTimetablePeriods(long timetableOID, out List<TimetablePeriod> timetablePeriods);
        void PopulateValiditySurveillance();
        void RemoveThread(PollerThreadBase pollerThread);
        byte SpecialDayToControlPointValue(byte day);

        /// <summary>
        /// softwareData is keyed by UInt32 and holds one byte per key.
        /// </summary>
        void SetNewFirmwareData(FirmwareUpdateType firmwareType, IDictionary<UInt32, byte> softwareData, FullSoftwareType fullSoftware);
        IUpdateGeneratorContainer GetFirmwareUpdateGenerator();

        void UpdatePersonsKeycode(Int64 personOID, List<dbNoegle> keyList);
        void UpdateLicenseRights(LicenseInfoContainer previousLicense);
        void Stop();
        /// <summary>
        /// sessionInfo is optional and defaults to null.
        /// </summary>
        void SetPollingState(PollingStatusEnum pollingStatus, dbSessionInfo sessionInfo = null);
        void Start();
        void StartWithNewDatabase();
        void SetBackupTime(DateTime backupTime);
        void SaveTimetable(long timetableOid, bool timeTableChanged, bool exceptionsChanged);
        void SaveSpecialDayCalendar(SpecialDayCalendar specialDayCalendar, long numberOfCalendarsBefore, long numberOfCalendarsAfter);
        void SaveSharedExceptionPeriod(long exceptionPeriodOID);
        void SaveSetup(dbIndstillingsOmgivelse environment);
        void SaveSecurityLevelTimetable(long tableOID, bool levelShiftsChanged, bool exceptionPeriodsChanged);
        /// <summary>
        /// Receives the old and new effective access rights side by side, together with keys,
        /// validity periods, master data, group memberships and direct rights.
        /// </summary>
        void UpdatePerson(dbPerson person, List<dbNoegle> keyList, List<dbGyldighedsPeriode> validityPeriods, IEnumerable<dbEffektivAdgangsRettighed> oldEffectiveAccessRights, IEnumerable<dbEffektivAdgangsRettighed> newEffectiveAccessRights, LDPersonMasterData personMasterData, List<PersonGroupMembership> groupAccessRights, List<dbPersonDirectAccessRight> directAccessRights);
        /// <summary>
        /// localityNumberChanged is optional and defaults to false.
        /// </summary>
        void SaveControlPoint(dbKPunkt editControlPoint, dbAlarmSetup das, bool localityNumberChanged = false);
        void SaveDASGroup(dbDASGroup dasGroup);
        /// <summary>
        /// personList is keyed by person OID and holds one string per person.
        /// </summary>
        void ResetPinCodes(Dictionary<long, string> personList);
        void ObjectDeleted(long oid);
        /// <summary>
        /// Same outputs as CalculateChecksumTimetablesForControlPoint, but computed over an
        /// explicit list of table OIDs.
        /// </summary>
        void CalculateChecksumForTimetableList(long controlPointOID, IEnumerable<long> tableOIDList, out ushort checksumTimetables,
            out ushort checksumExceptions);
        void USBDeviceArrived();
        void ChangePersonValidityPeriod(GyldighedsPeriodeChange newValidityPeriodChange);
    }

    /// <summary>
    /// Single-method interface that returns the person for a 32-bit key code directly, rather than
    /// through a bool and an out parameter.
    /// </summary>
    public interface IPollerHelperClasses
    {
        LDPerson GetPersonFromKeyCode(UInt32 keyCode);
    }
}
