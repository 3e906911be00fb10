using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EntityFramework.Utilities;
using Microsoft.Win32;
using Unity;
using Syvoto.SharedLibrary.Time;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.ValidityPeriods;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._0_ServerController;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Gyldighedsperiode;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TableExceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Commands;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine
{
    /// <summary>
    /// Where more than one lock is taken, SaveControlPoint nests them as control point, then edited
    /// database object, then alarm setup. The bulk broadcasts lock the LiveData collection before
    /// any locality. CalculateChecksumSecurityLevel(LDControlPoint) locks the control point again
    /// while SaveControlPoint already holds it, which works because Monitor locks are reentrant on
    /// the same thread.
    /// </summary>
    public class PollerEngine : IPollerEngine
    {
        /// <summary>
        /// Raised by USBDeviceArrived before each running poller thread is told about the device.
        /// </summary>
        public event Action USBDeviceAttached;
        
        /// <summary>
        /// Raised only from SetBackupTime; the engine itself does nothing else with the backup
        /// time.
        /// </summary>
        public event Action<DateTime> NewBackupTime;

        /// <summary>
        /// Relays IOResultUpdated from every poller thread created in StartNewPollingThread.
        /// RemoveThread and StopThread unsubscribe Thread_IOResultUpdated, so a stopped thread no
        /// longer reaches subscribers of this event.
        /// </summary>
        public event Action<ResultDataIOEvent> IOResultUpdated;

        private readonly ISystemStatus m_SystemStatus;
        /// <summary>
        /// Null until Start runs Initialize, which calls CreateValidityPeriodList; UpdatePerson and
        /// PopulateValiditySurveillance use it directly, so they need Start to have run. Each call
        /// to Initialize replaces it with a fresh instance.
        /// </summary>
        private GyldighedsPeriodeSurveillance m_ValidityPeriodSurveillance;
        private ExceptionSurveillance m_ExceptionSurveillance;
        /// <summary>
        /// Time of the last exception period check: loaded from the database in
        /// CreateExceptionSurveillance (or the current time if none is stored), moved forward by
        /// the ExceptionsChecked event and written back by SaveExceptionCheck during Stop.
        /// </summary>
        private DateTime m_LastExceptionCheck;
        /// <summary>
        /// Created and registered as a timed task in CreateGroupAccessSurveillance; the engine only
        /// keeps the reference.
        /// </summary>
        private PersonGroupAccessSurveillance m_PersonGroupAccessSurveillance;
        private readonly IUpdateGeneratorContainer m_UpdateGeneratorContainer;
        /// <summary>
        /// Backing field of the lazy CalculationTaskHandler property. It is null before first use
        /// and again after StopCalculationTasksHandler, and CalculationTasksPending reads it
        /// directly so that a query never creates a handler.
        /// </summary>
        private CalculationTaskHandler m_CalculationTasksHandler;
        private readonly IDatabaseFactory m_DatabaseFactory;
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly IEffectiveAccessRightsRepository m_EffectiveAccessRightsRepository;
        private readonly IEffectiveAccessRightsManipulator m_EffectiveAccessRightsManipulator;
        private readonly IPollerFactory m_PollerFactory;
        private readonly IIntegrationFactory m_IntegrationFactory;
        private readonly IPollerMessageFactory m_PollerMessageFactory;
        /// <summary>
        /// Built at the end of Initialize on top of m_ControlUnitSetupDataHandler; the
        /// CalculateChecksumDrift, CalculateChecksumKeys and CalculateChecksumSpecialDays wrappers
        /// dereference it, so they need Initialize to have completed.
        /// </summary>
        private ControlPointChecksumCalculator m_ControlPointChecksumCalculator;
        /// <summary>
        /// Built at the end of Initialize; the Create...String wrappers forward to it.
        /// </summary>
        private ControlUnitSetupDataHandler m_ControlUnitSetupDataHandler;

        #region constructor

        /// <summary>
        /// Only wires dependencies and leaves State as Stopped; no threads, surveillances or
        /// calculators exist until Start. databaseChanged is stored on the shared poller objects
        /// rather than on the engine.
        /// </summary>
        public PollerEngine(bool databaseChanged
        , IBusinessLayerFactory businessLayerFactory
        , IEffectiveAccessRightsRepository effectiveAccessRightsRepository
        , IEffectiveAccessRightsManipulator effectiveAccessRightsManipulator)
        {
            // Checked first because every other dependency, except the two repositories, is pulled
            // from this factory on the next lines.
            if (businessLayerFactory == null)
                throw new ArgumentNullException(nameof(businessLayerFactory));

            State = PollingStateEnum.Stopped;
            m_SystemStatus = businessLayerFactory.GetBusinessLayerManager();
            m_PollerFactory = businessLayerFactory.GetPollerFactory();
            m_IntegrationFactory = businessLayerFactory.GetIntegrationFactory();
            m_DatabaseFactory = businessLayerFactory.GetDatabaseFactory();
            m_BizLayerFactory = businessLayerFactory;
            m_EffectiveAccessRightsRepository = effectiveAccessRightsRepository
                                                ?? throw new ArgumentNullException(
                                                   nameof(effectiveAccessRightsRepository));
            m_EffectiveAccessRightsManipulator = effectiveAccessRightsManipulator
                                                 ?? throw new ArgumentNullException(
                                                    nameof(effectiveAccessRightsManipulator));

            // Has to follow the assignment of m_PollerFactory, because PollerObjects resolves
            // through that factory on each access.
            PollerObjects.DatabaseChanged = databaseChanged;
            m_UpdateGeneratorContainer = new UpdateGeneratorContainer();
            // Registration is undone only in the finalizer; until then license file updates reach
            // HandleLicenseFileUpdated.
            ULLicense.AddLicenseFileUpdatedHandler(HandleLicenseFileUpdated);
            m_PollerMessageFactory = new PollerMessageFactory();
        }

        #endregion


        #region IPollerEngine implementation

        /// <summary>
        /// Moves Stopped to Starting to Started inside StartThreads, and Stopping to Stopped inside
        /// StopThreads_exe; clients get each change through SendPollingState.
        /// </summary>
        public PollingStateEnum State { get; private set; }

        /// <summary>
        /// Both read through PollerObjects on each access, so they always reflect the poller
        /// objects the factory currently hands out.
        /// </summary>
        public dbMachineInfo MachineInfo => PollerObjects.MachineInfo;
        public dbPollerStatus PollerStatus => PollerObjects.PollerStatus;

        /// <summary>
        /// Not cached: each access asks the poller factory, so a reload through
        /// StartWithNewDatabase is seen by all members that use this property.
        /// </summary>
        public IPollerObjects PollerObjects => m_PollerFactory.GetPollerObjects();

        public IPollerObjectsFinder PollerObjectsFinder => m_PollerFactory.GetPollerObjectsFinder();

        public List<ExportDriverSetup> DataExportDrivers { get; }

        private IDataManipulationHandler DataManipulation => m_DatabaseFactory.GetDataManipulationFactory();

        /// <summary>
        /// Lazily creates and starts the calculation task handler on first use, including after
        /// Stop has set the field back to null, so any queuing call after a stop silently brings up
        /// a new handler.
        /// </summary>
        private CalculationTaskHandler CalculationTaskHandler
        {
            get
            {
                if (m_CalculationTasksHandler == null)
                {
                    m_CalculationTasksHandler = new CalculationTaskHandler();
                    m_CalculationTasksHandler.Start();
                }

                return m_CalculationTasksHandler;
            }
        }

        public dbIndstillingsOmgivelse ProgramEnvironment => PollerObjects.ProgramEnvironment;

        /// <summary>
        /// The thread list lives on the shared poller objects; StartThreads, StopThreads_exe,
        /// RemoveThread and ObjectDeleted all change it there.
        /// </summary>
        private ThreadListContainer ThreadList => m_PollerFactory.GetPollerObjects().ThreadList;

        private IServerToClientMessageHandler ServerToClientMessageHandler => m_BizLayerFactory.GetServerToClientMessageHandler();

        private ILocalityNumbers LocalityNumbers => m_PollerFactory.GetLocalityNumbers();

        private IPollerMessageHandler PollerMessageHandler => m_PollerFactory.GetPollerMessageHandler();

        private IObjectUpdaterHandler ObjectUpdaterHandler => m_PollerFactory.GetObjectUpdaterHandler();

        public void SetBackupTime(DateTime backupTime)
        {
            NewBackupTime?.Invoke(backupTime);
        }

        /// <summary>
        /// Initialize runs on every call, even when the PollingActive setting is off; in that case
        /// surveillances and locality events are set up but no threads start until SetPollingState
        /// is called with a start request.
        /// </summary>
        public void Start()
        {
            Initialize();

            if (ServerSettings.Default.PollingActive)
            {
                SetPollingState(PollingStatusEnum.Start);
            }

            // Logged in SystemEvents_TimeChanged and unhooked again in Stop; calling Start twice
            // without Stop would subscribe twice.
            SystemEvents.TimeChanged += SystemEvents_TimeChanged;
        }

        /// <summary>
        /// Reloads the poller objects from the database before the normal start, so threads are
        /// created for the new database's localities.
        /// </summary>
        public void StartWithNewDatabase()
        {
            m_BizLayerFactory.GetPollerFactory().GetPollerObjectsUpdater().Load();
            Start();
        }

        /// <summary>
        /// The exception check time is saved first while the data layer is still in use; the
        /// message handler is stopped on the calling thread, while threads and the calculation task
        /// handler are stopped on pool tasks, so Stop returns before polling has actually ended.
        /// </summary>
        public void Stop()
        {
            SaveExceptionCheck();

            SystemEvents.TimeChanged -= SystemEvents_TimeChanged;

            PollerMessageHandler.Stop();

            Task.Factory.StartNew(() => { StopThreads(); });

            Task.Factory.StartNew(StopCalculationTasksHandler);
        }

        /// <summary>
        /// Matches by reference and removes only the first match, after detaching both handlers
        /// that StartNewPollingThread attached, so the engine stops receiving events from that
        /// thread. A thread not in the list is ignored.
        /// </summary>
        public void RemoveThread(PollerThreadBase pollerThread)
        {
            foreach (PollerThreadBase pt in ThreadList)
            {
                if (pt == pollerThread)
                {
                    pt.ThreadEnded -= PollerObjects.ThreadEnded;
                    pt.IOResultUpdated -= Thread_IOResultUpdated;
                    PollerObjects.Remove(pt);
                    break;
                }
            }
        }

        /// <summary>
        /// Only detaches the I/O result handler and runs Stop on a pool task; the thread stays in
        /// ThreadList, and StopThreads_exe waits for IsStopped and clears the list itself.
        /// </summary>
        public void StopThread(PollerThreadBase thread)
        {
            thread.IOResultUpdated -= Thread_IOResultUpdated;
            Task.Factory.StartNew(thread.Stop);
        }

        public void USBDeviceArrived()
        {
            USBDeviceAttached?.Invoke();
            foreach (PollerThreadBase t in ThreadList)
            {
                t.USBDeviceArrived();
            }
        }

        public void SetNewFirmwareData(FirmwareUpdateType firmwareType, IDictionary<uint, byte> softwareData, FullSoftwareType fullSoftware)
        {
            m_UpdateGeneratorContainer.SetNewFirmwareData(firmwareType, softwareData, fullSoftware);
        }

        public IUpdateGeneratorContainer GetFirmwareUpdateGenerator()
        {
            return m_UpdateGeneratorContainer;
        }

        /// <summary>
        /// On a failed load the method returns false and an empty list, never null, so callers can
        /// iterate the out value without checking the result.
        /// </summary>
        public bool GetTimetablePeriods(long timetableOID, out List<TimetablePeriod> timetablePeriods)
        {
            bool result = m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Timetable
                .Load(out Timetable timetable, timetableOID).IsOk;

            timetablePeriods = result ? timetable.TimePeriods : new List<TimetablePeriod>();
            return result;
        }

        /// <summary>
        /// Only plain timetable and special day calendar functions are mapped here; any other
        /// function type, including security timetable functions, yields 0.
        /// </summary>
        public byte GetExceptionFunction(IExceptionFunction exceptionFunction, long gatewayOid)
        {
            if (exceptionFunction is ExceptionFunctionTimetable tableFunction)
            {
                return GetExceptionFunctionTimetable(tableFunction, gatewayOid);
            }

            if (exceptionFunction is ExceptionFunctionSpecialDayCalendar calendarFunction)
            {
                return GetExceptionFunctionSpecialDayCalendar(calendarFunction);
            }

            return 0;
        }

        /// <summary>
        /// Builds the packed exception periods of a timetable or security level timetable. If the
        /// table cannot be loaded, the list stays empty and startYear stays 0. Otherwise
        /// exceptions, shared exception periods and the special day calendar go to
        /// ExceptionsCalculator, and each normalized period is kept only when it begins no later
        /// than next year and ends this year or later. Kept periods are clamped to a window from
        /// the start of this year to the end of next year and packed with PackExceptionTime.
        /// </summary>
        public void GetExceptionPeriods(out List<PackedExceptionPeriod> exceptionPeriods, out byte startYear, long tableOID)
        {
            exceptionPeriods = new List<PackedExceptionPeriod>();
            startYear = 0;
            // The table type is decided from the OID inside GetTimetableExceptions, so the same
            // method serves both timetable kinds.
            if (GetTimetableExceptions(out var timetableExceptions, tableOID))
            {
                m_DatabaseFactory.GetDataManipulationFactory().SharedExceptionPeriod
                    .LoadAll(out var sharedExceptionPeriods);

                var setup = GetSpecialDayCalendarSetup(tableOID);
                var specialDayCalendar = LoadSpecialDayCalendar(setup);

                var calculator = new ExceptionsCalculator(
                    timetableExceptions,
                    sharedExceptionPeriods,
                    specialDayCalendar,
                    m_DatabaseFactory.GetDataManipulationFactory().SpecialDayCalendar,
                    tableOID
                );

                // DateTime.Now is read here and again in every loop pass, so a call that crosses a
                // year boundary can mix two current years.
                var normalizedExceptionPeriods = calculator.GetNormalizedPeriods(8, DateTime.Now);

                foreach (var period in normalizedExceptionPeriods)
                {
                    var year = DateTime.Now.Year;
                    // startYear is set as soon as any normalized period exists, even if every
                    // period is later filtered out; with no normalized periods it stays 0.
                    // Example: current year Y gives Y mod 100, so a year ending in 24 gives 24.
                    startYear = (byte) (year % 100);

                    // Drops periods that begin two or more years ahead: with current year Y, a
                    // period beginning in Y+2 gives 2, which is not less than 2, and is skipped;
                    // one beginning in Y+1 gives 1 and is kept.
                    if (period.PeriodBegin.Year - year < 2)
                    {
                        // Drops periods that are already over before this year begins.
                        if (period.PeriodEnd.Year >= year)
                        {
                            var startPeriodYear = period.PeriodBegin.Year;
                            var startPeriodMonth = period.PeriodBegin.Month;
                            var startPeriodDate = period.PeriodBegin.Day;
                            var startPeriodHour = period.PeriodBegin.Hour;
                            var startPeriodMinute = period.PeriodBegin.Minute;
                            // True only when the period begins next year; a begin in an earlier
                            // year is forced back to false just below.
                            var yearAfter = startPeriodYear != year;

                            // A period that began before this year is packed as starting on
                            // January 1 at 00:00 of this year. Example: a period from March of Y-1
                            // to June of Y is packed from 1 January 00:00 to 30 June.
                            if (startPeriodYear < year)
                            {
                                yearAfter = false;
                                startPeriodMonth = 1;
                                startPeriodDate = 1;
                                startPeriodHour = 0;
                                startPeriodMinute = 0;
                            }

                            var startTime = new PackedExceptionPeriod();
                            PackExceptionTime(
                                yearAfter,
                                startPeriodMonth,
                                startPeriodDate,
                                startPeriodHour,
                                startPeriodMinute,
                                out startTime.B1,
                                out startTime.B2,
                                out startTime.B3
                            );

                            startTime.Funktion = period.OwnerFunction;
                            // Stores the unclamped begin year modulo 100, so for a period clamped
                            // to January 1 this still holds the earlier year.
                            startTime.StartYear = (byte) (startPeriodYear % 100);

                            startPeriodYear = period.PeriodEnd.Year;
                            startPeriodMonth = period.PeriodEnd.Month;
                            startPeriodDate = period.PeriodEnd.Day;
                            startPeriodHour = period.PeriodEnd.Hour;
                            startPeriodMinute = period.PeriodEnd.Minute;
                            // The end flag is true for an end in any later year, and false for an
                            // end in this year.
                            yearAfter = startPeriodYear != year;

                            // An end more than one year ahead is clamped to December 31 at 23:59
                            // of next year with the next-year flag set. Example: with current year
                            // Y, an end in Y+3 packs as 31 December 23:59 of Y+1.
                            if (startPeriodYear > year + 1)
                            {
                                yearAfter = true;
                                startPeriodMonth = 12;
                                startPeriodDate = 31;
                                startPeriodHour = 23;
                                startPeriodMinute = 59;
                            }

                            PackExceptionTime(
                                yearAfter,
                                startPeriodMonth,
                                startPeriodDate,
                                startPeriodHour,
                                startPeriodMinute,
                                out startTime.S1,
                                out startTime.S2,
                                out startTime.S3
                            );

                            // Start bytes go into B1 to B3 and end bytes into S1 to S3;
                            // CreateSecurityLevelExceptionString and CalculateChecksumTimetable
                            // read them back in the order B3, B2, B1, S3, S2, S1.
                            exceptionPeriods.Add(startTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true with the loaded table, or false with timetable set to null; callers in this
        /// class check the result before using the table.
        /// </summary>
        public bool GetSecurityLevelTimetable(out SecurityTimetable timetable, long tableOID)
        {
            bool result = false;
            if (m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SecurityLevelTimetable
                .Load(out timetable, tableOID).IsOk)
            {
                result = true;
            }
            else
            {
                timetable = null;
            }
            return result;
        }

        /// <summary>
        /// Adds or removes one effective access right on the live control point. It returns quietly
        /// when the person is unknown, when the person's key is inactive and the change is not
        /// forced, when the control point or locality is not found, or when no object number exists
        /// for the timetable. Otherwise it adjusts the control point's key checksum and queues one
        /// Add or Delete message per active key. Any exception is traced and swallowed, so callers
        /// get no failure signal.
        /// </summary>
        public void ChangeAccessRight(dbEffektivAdgangsRettighed accessRight, bool add, bool forceAccessRightChange = false)
        {
            var personOid = accessRight.PersonOid;

            bool validPerson =
                PollerObjectsFinder
                .GetPerson(personOid, out var person);

            if (validPerson == false)
            {
                return;
            }

            if ((person.KeyActive == false) && (forceAccessRightChange == false))
            {
                return;
            }

            try
            {
                bool result = PollerObjectsFinder.GetControlUnitAndLocality(accessRight.ControlPointOid, out var controlPoint, out var locality);

                if (result == false)
                {
                    return;
                }

                // A right without a timetable OID falls back to 1, and the same fallback is used
                // for SecondOID below, so the checksum and the messages refer to the same
                // timetable.
                var number = LocalityNumbers.FindLS10ObjectNumber(UniLockObjectType.TimeTable, controlPoint.OID, accessRight.TidstabelOid ?? 1, out var ioNumber);

                if (number == false)
                {
                    return;
                }

                // The person's contribution depends on the timetable object number and on whether
                // the control point supports PIN, so removing a right only balances adding it when
                // both are unchanged in between.
                var checksum = person.ChecksumForAllActiveKeys(ioNumber, controlPoint.PINUnderstoettet);

                // The control point is shared with poller threads, so its running key checksum is
                // changed under its own lock. Adding and later removing the same person with the
                // same inputs returns the sum to where it was.
                lock (controlPoint)
                {
                    if (add)
                        controlPoint.ChecksumKeys += checksum;
                    else
                        controlPoint.ChecksumKeys -= checksum;
                }

                // One message per active key. Example: a person with three keys of which two are
                // active yields two messages, all carrying the same control point, timetable,
                // person and locality.
                foreach (var key in person.KeyList.Where(k => k.Aktiv))
                {
                    var msg = new dbPollerMessage
                    {
                        Type = add ? PollerMessageType.Add : PollerMessageType.Delete,
                        ControlPointOID = accessRight.ControlPointOid,
                        SecondOID = accessRight.TidstabelOid ?? 1,
                        ObjectOID = personOid,
                        ObjectName = person.Name,
                        KeyCode = key.NoegleKode,
                        Completed = false,
                        LocalityOID = locality.OID
                    };

                    PollerMessageHandler.AddSingleLocalityMessage(msg);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception = {0}", e));
            }
        }

        /// <summary>
        /// Reacts to a person's validity period starting or stopping. For an unknown person it
        /// traces a warning, and for an inactive key it does nothing. Otherwise it logs the start
        /// or stop and marks every control point in the person's calculated rights as
        /// AccessRightsDirty, leaving the actual key changes to whatever processes dirty control
        /// points instead of queuing messages here.
        /// </summary>
        public void ChangePersonValidityPeriod(GyldighedsPeriodeChange newValidityPeriodChange)
        {
            SyvotoTrace.Tracer.TraceInformationWithMethodInfo(newValidityPeriodChange.ToString());
            bool validPerson = PollerObjectsFinder.GetPerson(newValidityPeriodChange.PersonOID, out var person);

            if (validPerson == false)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("Could load person with OID={0}", newValidityPeriodChange.PersonOID));
                return;
            }

            if (person.KeyActive == false)
            {
                //Ignore, person key is not aktiv
                return;
            }

            var result = m_EffectiveAccessRightsManipulator.LoadCalculatedRightsForPerson(
                newValidityPeriodChange.PersonOID, out var rights, true);

            // If the rights cannot be loaded, nothing is logged and no control point is marked;
            // only a warning is traced.
            if (result == UniLockDBResult.OK)
            {
                if (newValidityPeriodChange.ChangeState == GyldighedsPeriodeChangeState.Starting)
                {
                    m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog
                        .CreatePollerLog(PollingLogNumber.PersonValidityPeriodStarted, null, person, false);
                }
                else if (newValidityPeriodChange.ChangeState == GyldighedsPeriodeChangeState.Stopping)
                {
                    m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog.CreatePollerLog(
                        PollingLogNumber.PersonValidityPeriodStopped, null, person, false);
                }

                foreach (var right in rights)
                {
                    bool controlPointReadResult =
                        PollerObjectsFinder.GetControlUnit(right.ControlPointOid,
                            out var controlPoint);
                    // Rights pointing to control points that are not in the live objects are
                    // skipped without a trace.
                    if (controlPointReadResult)
                    {
                        controlPoint.AccessRightsDirty = true;
                    }
                }
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("Could not read effective access rights for person with OID={0}", newValidityPeriodChange.PersonOID));
            }
        }

        /// <summary>
        /// Replaces a person's live object and applies the access right changes. The existing live
        /// object, if any, is kept as oldPerson with its old keys and validity, so
        /// UpdateAccessRightsForPerson can compare it with the new one and send Delete messages for
        /// the old key codes. Only its Name is refreshed first, so deletion messages already carry
        /// the new name. The validity periods are registered with the surveillance, which has to
        /// exist (see Start).
        /// </summary>
        public void UpdatePerson(
            dbPerson person
            , List<dbNoegle> keyList
            , List<dbGyldighedsPeriode> validityPeriods
            , IEnumerable<dbEffektivAdgangsRettighed> oldEffectiveAccessRights
            , IEnumerable<dbEffektivAdgangsRettighed> newEffectiveAccessRights
            , LDPersonMasterData personMasterData
            , List<PersonGroupMembership> groupAccessRights
            , List<dbPersonDirectAccessRight> directAccessRights)
        {
            bool validPerson = PollerObjectsFinder.GetPerson(person.OID, out var oldPerson);

            if (validPerson)
            {
                oldPerson.Name = person.ObjectName;
            }

            var newPerson = new LDPerson(person
                , keyList
                , personMasterData
                , validityPeriods
                , groupAccessRights
                , directAccessRights);

            // Adding the new object to the poller objects is what makes later lookups by OID
            // return it instead of oldPerson.
            PollerObjects.Add(newPerson);

            m_ValidityPeriodSurveillance.Add(validityPeriods, newPerson);

            UpdateAccessRightsForPerson(
                oldPerson,
                newPerson,
                oldEffectiveAccessRights,
                newEffectiveAccessRights);
        }

        /// <summary>
        /// Applies an edited control point to its live object, or creates a live object for a new
        /// one. It copies setup under locks, recalculates the drift and security checksums, and
        /// then queues calculation tasks: normally a timetable check plus sending of drift
        /// settings, but only a used-timetable check when polling was switched off or an inactive
        /// unit came back online. A change in PIN support or in the number of reserved keys
        /// recomputes the key checksum and queues sending all keys. A changed locality number drops
        /// the old locality's numbers at the end.
        /// </summary>
        public void SaveControlPoint(dbKPunkt editControlPoint, dbAlarmSetup das, bool localityNumberChanged)
        {
            long controlPointOid = editControlPoint.OID;

            // The result is not checked: a null controlPoint marks a new control point, and
            // locality stays null in that case.
            PollerObjectsFinder.GetControlUnitAndLocality(controlPointOid, out var controlPoint, out var locality);


            // Cleared when polling is switched off or an inactive unit returns to online, in which
            // case only a used-timetable check is queued instead of a checksum check with drift
            // sending.
            bool calculateChangedChecksum = true;
            bool hasSecurityLevelTimetableChanged = false;
            // Also set when the number of reserved keys changes, because both values alter the key
            // data, and either change leads to a full key checksum recalculation and a send of all
            // keys.
            bool pinUnderstoettetChanged = false;

            if (controlPoint != null)
            {
                // A polling switch sets the online status and notifies clients before any lock is
                // taken; the status check further down sees the value set here.
                if (editControlPoint.PollingAktiv != controlPoint.PollingAktiv)
                {
                    controlPoint.OnlineStatus.OnlineStatus = editControlPoint.PollingAktiv
                        ? ULNodeStatus.Online
                        : ULNodeStatus.PollerInaktiv;

                    ServerToClientMessageHandler.SendPollingOnlineStatus(
                        controlPointOid,
                        controlPoint.OnlineStatus,
                        editControlPoint.PollingAktiv);
                }

                // Computed from the control point's OID before the locks are taken, and stored
                // into ChecksumDriftPoller inside them.
                var checksumDrift = CalculateChecksumDrift(controlPoint);

                lock (controlPoint)
                {
                    lock (editControlPoint)
                    {
                        // Security checksums are refreshed when either the table or the
                        // time-controlled flag changes, but the table is only re-sent when the
                        // flag ends up true.
                        if (controlPoint.SecurityLevelTimetableOID != editControlPoint.SikkerhedsNiveauTidstabel_OID ||
                            controlPoint.TidsstyretSikkerhedsNiveauAktiv != editControlPoint.TidsstyretSikkerhedsNiveauAktiv)
                        {
                            controlPoint.TidsstyretSikkerhedsNiveauAktiv =
                                editControlPoint.TidsstyretSikkerhedsNiveauAktiv;
                            // A missing table becomes 0, which CalculateChecksumSecurityLevel
                            // treats as "no table" and zeroes the security checksums and table
                            // number.
                            controlPoint.SecurityLevelTimetableOID = editControlPoint.SikkerhedsNiveauTidstabel_OID ??
                                                                     0L;

                            CalculateChecksumSecurityLevel(controlPoint);

                            if (editControlPoint.TidsstyretSikkerhedsNiveauAktiv == true)
                            {
                                hasSecurityLevelTimetableChanged = true;
                            }
                        }

                        controlPoint.Name = editControlPoint.ObjectName;
                        controlPoint.ChecksumDriftPoller = checksumDrift;
                        controlPoint.PINCode = (ushort) editControlPoint.FaellesPIN;
                        if(controlPoint.PINUnderstoettet != editControlPoint.PINUnderstoettet)
                        {
                            pinUnderstoettetChanged = true;
                        }
                        controlPoint.PINUnderstoettet = editControlPoint.PINUnderstoettet;
                        if (controlPoint.NumberOfKeysReserved != editControlPoint.AntalNoeglerReserveret)
                        {
                            pinUnderstoettetChanged = true;
                        }
                        controlPoint.NumberOfKeysReserved = (ushort)editControlPoint.AntalNoeglerReserveret;
                        controlPoint.KarmkontaktMonteret = editControlPoint.OvervaagningAktiv;
                        controlPoint.DoorUnlockTime = (byte) editControlPoint.DoerOplaasningsTid;
                        controlPoint.TimeBeforeAlarm = (byte) editControlPoint.OvervaagningsAlarmsignalForsinkelse;
                        controlPoint.TimeBeforeAlert = (byte) editControlPoint.OvervaagningsOpmaerksomhedssignalForsinkelse;
                        controlPoint.ScreenAlarms = editControlPoint.ScreenAlarms;
                        lock (das)
                        {
                            controlPoint.DASGruppeOID = das.DASGruppe_OID;
                            controlPoint.DasKind = das.DASType;
                            controlPoint.AlarmOutput = das.AlarmUdgang;
                            controlPoint.AlarmOutputActive = das.AlarmUdgangAktiv;
                        }

                        controlPoint.LID = (ushort) editControlPoint.IDNummer;
                        controlPoint.PollingAktiv = editControlPoint.PollingAktiv;

                        // On a locality change the control point is removed from the old
                        // locality's list and handed to the thread that polls the new locality; if
                        // no such thread exists it belongs to no thread until one is started for
                        // that locality.
                        if (controlPoint.LocalityOID != editControlPoint.LocalityOID)
                        {
                            locality.ControlPoints.Remove(controlPoint, false);
                            controlPoint.LocalityOID = editControlPoint.LocalityOID;

                            bool result = PollerObjects.FindThreadForLocality(editControlPoint.LocalityOID, out var pollerThreadBase);
                            if (result)
                                pollerThreadBase.AddKPunkt(controlPoint);
                        }

                        // Copied index by index for the edited object's count, so the live
                        // InputSetup and OutputSetup must already hold at least as many entries or
                        // an exception is thrown.
                        for (int i = 0; i < editControlPoint.InputSetup.Count; i++)
                        {
                            controlPoint.InputSetup[i] = editControlPoint.InputSetup[i];
                        }

                        for (int i = 0; i < editControlPoint.OutputSetup.Count; i++)
                        {
                            controlPoint.OutputSetup[i] = editControlPoint.OutputSetup[i];
                        }
                    }

                    // When polling was switched on at the top, the status is already Online, so
                    // this branch only sees PollerInaktiv if the unit was inactive while
                    // PollingAktiv already matched.
                    if (editControlPoint.PollingAktiv)
                    {
                        if (controlPoint.OnlineStatus.OnlineStatus == ULNodeStatus.PollerInaktiv)
                        {
                            controlPoint.OnlineStatus.OnlineStatus = ULNodeStatus.Online;
                            calculateChangedChecksum = false;
                        }
                    }
                    else
                    {
                        controlPoint.OnlineStatus.OnlineStatus = ULNodeStatus.PollerInaktiv;
                        calculateChangedChecksum = false;
                    }

                    // Rebuilt from the edited object on every save of an existing control point; a
                    // new control point takes its values from the constructor instead.
                    controlPoint.SetupValues = new ControlPointSetupValues(editControlPoint);

                }

            }
            else
            {
                // A new control point is attached to the thread of its locality if one is running;
                // the checksum flags keep their defaults, so a timetable check with drift sending
                // is queued for it.
                controlPoint = new LDControlPoint(editControlPoint, das);

                bool result = PollerObjects.FindThreadForLocality(controlPoint.LocalityOID, out var pollerThreadBase);
                if (result)
                    pollerThreadBase.AddKPunkt(controlPoint);
            }


            // Checksum tasks run on the calculation task handler, so they finish after this method
            // has returned.
            if (calculateChangedChecksum)
            {
                var pollerMessage = new QICheckTimetablesAndSendDrift(m_PollerFactory, m_DatabaseFactory, controlPoint.OID);
                CalculationTaskHandler.AddItem(pollerMessage);

                if (hasSecurityLevelTimetableChanged)
                {
                    var pollerMessage2 = new QISendSecurityLevelTimeTable(m_PollerFactory, controlPoint.OID);
                    CalculationTaskHandler.AddItem(pollerMessage2);
                }
            }
            else
            {
                var pollerMessage = new QICheckUsedTimetables(m_PollerFactory, m_DatabaseFactory, controlPoint.OID);
                CalculationTaskHandler.AddItem(pollerMessage);
            }

            // The key checksum is recomputed from scratch rather than adjusted, because the PIN
            // support flag changes every person's contribution on this control point.
            if (pinUnderstoettetChanged)
            {
                lock (controlPoint)
                {
                    controlPoint.ChecksumKeys = CalculateChecksumKeys(controlPoint);
                }
                var pollerMessage = new QISendAllKeys(m_PollerFactory, controlPoint.OID);
                CalculationTaskHandler.AddItem(pollerMessage);
            }

            // Always called with a non-null live object here, so it stores the updated or newly
            // created object in the poller objects.
            AddControlPointToContainer(editControlPoint, das, controlPoint);

            // Numbers are only dropped for an existing control point; for a new one locality is
            // null.
            if (localityNumberChanged && locality != null)
                LocalityNumbers.RemoveLocality(locality.OID);
        }

        /// <summary>
        /// Recomputes the drift checksum of every DAS200 control point and queues a timetable check
        /// with drift sending for each, then stores the group. Exceptions are traced at information
        /// level and swallowed, in which case the group may not be stored.
        /// </summary>
        public void SaveDASGroup(dbDASGroup dasGroup)
        {
            try
            {
                lock (m_PollerFactory.GetPollerObjects().LiveData)
                {
                    foreach (var locality in m_PollerFactory.GetPollerObjects().LiveData)
                    {
                        List<LDControlPoint> dasControlPoints;

                        lock (locality)
                        {
                            // The matching control points are copied to a list so that the
                            // locality lock is released before each control point is locked and
                            // its task queued.
                            dasControlPoints = locality.Locality.ControlPoints.Where(kp => kp.DasKind == DASType.DAS200).ToList();
                        }

                        foreach (var controlPoint in dasControlPoints)
                        {
                            lock (controlPoint)
                            {
                                controlPoint.ChecksumDriftPoller = CalculateChecksumDrift(controlPoint);
                            }

                            var pollerMessage = new QICheckTimetablesAndSendDrift(m_PollerFactory, m_DatabaseFactory, controlPoint.OID);

                            CalculationTaskHandler.AddItem(pollerMessage);
                        }
                    }
                }

                PollerObjects.Add(dasGroup);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo(ex.ToString());
            }
        }

        /// <summary>
        /// For every control point whose timetable list holds the table, queues a timetable
        /// exception message and/or a timetable message according to the flags, and always queues a
        /// used-timetable check and a checksum calculation. Special day calendar changes and ended
        /// exceptions call this with only exceptionsChanged set.
        /// </summary>
        public void SaveTimetable(long timetableOid, bool timeTableChanged, bool exceptionsChanged)
        {
            lock (PollerObjects.LiveData)
            {
                foreach (var locality in PollerObjects.LiveData)
                {
                    foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                    {
                        if (controlPoint.TimeTableOIDList.Contains(timetableOid))
                        {
                            // The lookup result is not checked; ioNumber is passed on to the
                            // messages whatever the lookup returned.
                            this.LocalityNumbers
                                .FindLS10ObjectNumber(UniLockObjectType.TimeTable, controlPoint.OID,
                                    timetableOid, out var ioNumber);

                            if (exceptionsChanged)
                            {
                                var exceptionMessage = m_PollerMessageFactory.GetTimeTableExceptionMessage(timetableOid, controlPoint.OID,
                                    locality.OID, ioNumber);

                                PollerMessageHandler.AddSingleLocalityMessage(exceptionMessage);
                            }

                            if (timeTableChanged)
                            {
                                var timetableMessage = m_PollerMessageFactory.GetTimeTableMessage(timetableOid, controlPoint.OID,
                                    locality.OID, ioNumber);

                                PollerMessageHandler.AddSingleLocalityMessage(timetableMessage);
                            }

                            ICalculationTask item = new QICheckUsedTimetables(m_PollerFactory, m_DatabaseFactory, controlPoint.OID);
                            CalculationTaskHandler.AddItem(item);

                            item = new QICalculateChecksum(m_PollerFactory, controlPoint.OID);
                            CalculationTaskHandler.AddItem(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the three PIN and key code settings with the stored environment. If any
        /// differs, or no environment is stored yet, every control point is flagged as needing a
        /// drift checksum and gets a drift message queued. Other setup changes are stored without
        /// sending anything. The new environment is stored last in both cases.
        /// </summary>
        public void SaveSetup(dbIndstillingsOmgivelse environment)
        {
            bool needUpdate = true;

            if (ProgramEnvironment != null && ProgramEnvironment.IndividualPinOnLevel0And1 == environment.IndividualPinOnLevel0And1
                                      && ProgramEnvironment.UniquePinCodes == environment.UniquePinCodes
                                      && ProgramEnvironment.BrugAlleCifreTilBeregningAfNoeglekode == environment.BrugAlleCifreTilBeregningAfNoeglekode
                                      )
            {
                needUpdate = false;
            }

            if (needUpdate)
            {
                lock (m_PollerFactory.GetPollerObjects().LiveData)
                {
                    foreach (var locality in m_PollerFactory.GetPollerObjects().LiveData)
                    {
                        lock (locality.Locality)
                        {
                            foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                            {
                                var pollerMessage = m_PollerMessageFactory.GetDriftMessage(controlPoint.OID,
                                    locality.OID);
                                controlPoint.NeedChecksumDrift = true;

                                PollerMessageHandler.AddSingleLocalityMessage(pollerMessage);
                            }
                        }
                    }
                }
            }

            PollerObjects.ProgramEnvironment = environment;
        }

        /// <summary>
        /// Refreshes every control point that uses a security level table. The list of users is
        /// loaded from the database, and each user that is also a live control point gets its
        /// security checksums recalculated. Changed exception periods send the exception data, and
        /// changed level shifts send the table itself. Control points no longer in the live objects
        /// are skipped.
        /// </summary>
        public void SaveSecurityLevelTimetable(long tableOID, bool levelShiftsChanged, bool exceptionPeriodsChanged)
        {
            m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator()
                .LoadSikkerhedsniveauTidstabelUsers_KPunkter(out var sikkerhedsniveauTidstableUsers, tableOID, true);

            if (sikkerhedsniveauTidstableUsers != null)
            {
                foreach (var controlPointOidData in sikkerhedsniveauTidstableUsers.Elements)
                {
                    if (FindControlPointGlobal(controlPointOidData.Key, out var controlPoint))
                    {
                        CalculateChecksumSecurityLevel(controlPoint);

                        if (exceptionPeriodsChanged)
                        {
                            SendSecurityTimetableToControlPoint(controlPoint);
                        }

                        if (levelShiftsChanged)
                        {
                            var msg =
                                m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(
                                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID);

                            PollerMessageHandler.AddSingleLocalityMessage(msg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes 1 as the last message argument, where SaveSharedExceptionPeriod and
        /// UpdateLicenseRights pass 0 for the same kind of message.
        /// </summary>
        private void SendSecurityTimetableToControlPoint(LDControlPoint controlPoint)
        {
            dbPollerMessage msg = m_PollerMessageFactory.GetSecurityLevelExceptionMessage(controlPoint.SecurityLevelTimetableOID, controlPoint.OID,
                controlPoint.LocalityOID, 1);

            PollerMessageHandler.AddSingleLocalityMessage(msg);
        }

        /// <summary>
        /// Handles the broadcast path and the per-table path by calendar counts. Example traces: 0
        /// before and 1 after runs both paths, and the second loads all calendars when
        /// specialDayCalendar is null. 1 and 1 runs only the broadcast path. 1 before and 2 after
        /// runs the broadcast path and then reloads all calendars. 2 and 3 runs only the per-table
        /// path for the given calendar. 2 before and 1 after runs both, reloading all calendars
        /// when specialDayCalendar is null.
        /// </summary>
        public void SaveSpecialDayCalendar(SpecialDayCalendar specialDayCalendar, long numberOfCalendarsBefore, long numberOfCalendarsAfter)
        {
            /*  numberOfCalendarsBefore         numberOfCalendarsAfter      specialDayCalendar      Case
             *       n/a                                  0                     n/a                 No special Day calendars left, should not happen
             *        0                                   1                     null/not null       First special day calendar
             *        1                                   1                     not null            Some change should be made Easy!
             *        1                                   1                     null                Should not happen
             *        1                                   >1                    not null            Some change should be made - in more tables so more demanding.                                 
             *        >1                                  >1                    not null            Do some work
             *        >1                                  1                     not null            Should not happen, but some change should be done
             *        >1                                  1                     null                Should not happen, but same as above
             */
            if (numberOfCalendarsAfter == 1 || (numberOfCalendarsBefore == 1 && numberOfCalendarsAfter != 1))
            {
                HandleSpecialDayChangeForOneCalendar();
            }
            if (numberOfCalendarsAfter != 1 || (numberOfCalendarsBefore != 1 && numberOfCalendarsAfter == 1))
            {
                if ((specialDayCalendar == null && numberOfCalendarsAfter == 1) || (numberOfCalendarsBefore == 1 && numberOfCalendarsAfter == 2))
                {
                    m_DatabaseFactory.GetDataManipulationFactory().SpecialDayCalendar.LoadAll(out var allCalendars);
                    if (allCalendars != null)
                    {
                        foreach (var calendar in allCalendars)
                        {
                            HandleSpecialDayChangeForMoreCalendars(calendar);
                        }
                    }
                }
                else
                {
                    HandleSpecialDayChangeForMoreCalendars(specialDayCalendar);
                }
            }
        }
        /// <summary>
        /// With a single calendar all control points share one checksum, so it is computed once and
        /// written to every control point, and each gets a calendar message.
        /// </summary>
        private void HandleSpecialDayChangeForOneCalendar()
        {
            ushort checksum = CalculateChecksumSpecialDays();

            lock (PollerObjects.LiveData)
            {
                foreach (var locality in PollerObjects.LiveData)
                {
                    lock (locality)
                    {
                        foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                        {
                            var message = m_PollerMessageFactory.GetSpecialDayCalenderMessage(controlPoint.OID,
                                locality.OID);
                            controlPoint.ChecksumSpecialdays = checksum;

                            PollerMessageHandler.AddSingleLocalityMessage(message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resends what depends on one calendar. Every timetable and security level timetable that
        /// uses it gets its exception data re-sent through SaveTimetable and
        /// SaveSecurityLevelTimetable, with only the exception flag set. A null calendar is
        /// ignored.
        /// </summary>
        private void HandleSpecialDayChangeForMoreCalendars(SpecialDayCalendar specialDayCalendar)
        {
            if (specialDayCalendar != null)
            {
                if (m_DatabaseFactory.GetDataManipulationFactory().SpecialDayCalendar
                    .LoadUsedBy(out var usedBy, specialDayCalendar.OID).IsOkOrEmptyResult)
                {
                    var timetableOidData = usedBy.GetObjects(UniLockObjectType.TimeTable).Elements;

                    foreach (var timetableOid in timetableOidData)
                    {
                        var dataResult = m_DatabaseFactory.GetDataManipulationFactory().Timetable
                            .Load(out Timetable timetable, timetableOid.Key);

                        // The timetable is loaded only to confirm that it still exists; only its
                        // OID is used afterwards.
                        if (dataResult.IsOk)
                            SaveTimetable(timetable.OID, false, true);
                        else
                            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Could not load timetable with Oid={0}", timetableOid.Key));
                    }

                    var securityLevelTimetableOidData = usedBy.GetObjects(UniLockObjectType.SecurityLevelTimetable).Elements;

                    foreach (KeyValuePair<long, string> securityLevelTimetableOid in securityLevelTimetableOidData)
                        SaveSecurityLevelTimetable(securityLevelTimetableOid.Key, false, true);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Could not load special day calendar(s)");
                }
            }
        }

        /// <summary>
        /// Resends everything that depends on one shared exception period. For each live control
        /// point, every used timetable that references the period gets an exception message,
        /// followed by one checksum calculation per control point. A time-controlled security level
        /// table that references the period gets its security checksums recalculated and its
        /// exception data sent. The timetable and security table sets are loaded once, before the
        /// loops.
        /// </summary>
        public void SaveSharedExceptionPeriod(long exceptionPeriodOID)
        {
            m_DatabaseFactory.GetDataManipulationFactory().Timetable
                .UsingSharedException(exceptionPeriodOID, out var timetableOidData);

            m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable
                .UsingSharedException(exceptionPeriodOID, out var securityLevelTimetableOidData);

            foreach (var locality in m_PollerFactory.GetPollerObjects().LiveData)
            {
                foreach (var controlPoint in locality.Locality.ControlPoints)
                {
                    // Intersects the control point's timetables with the tables that use the
                    // shared period; a control point with no overlap gets nothing queued for
                    // timetables.
                    var timetableIdsUsingChangedException = controlPoint.TimeTableOIDList
                        .Where(i => timetableOidData.Elements.Any(tt => i == tt.Key)).ToList();

                    if (timetableIdsUsingChangedException.Any())
                    {
                        foreach (var timetableOid in timetableIdsUsingChangedException)
                        {
                            this.LocalityNumbers
                                .FindLS10ObjectNumber(UniLockObjectType.TimeTable, controlPoint.OID,
                                    timetableOid, out var ioNumber);

                            var exceptionMessage = m_PollerMessageFactory.GetTimeTableExceptionMessage(timetableOid, controlPoint.OID,
                                locality.OID, ioNumber);

                            PollerMessageHandler.AddSingleLocalityMessage(exceptionMessage);
                        }

                        ICalculationTask item = new QICalculateChecksum(m_PollerFactory, controlPoint.OID);
                        CalculationTaskHandler.AddItem(item);
                    }

                    // Matches only when the control point's own security table uses the period and
                    // time-controlled security is on.
                    var usedSecurityTimetable = securityLevelTimetableOidData.Elements.FirstOrDefault(slt =>
                        slt.Key == controlPoint.SecurityLevelTimetableOID
                        && controlPoint.TidsstyretSikkerhedsNiveauAktiv);

                    // FirstOrDefault yields a default pair (key 0, null value) when nothing
                    // matched, and comparing with that default is how no match is detected.
                    if (!default(KeyValuePair<long, string>).Equals(usedSecurityTimetable))
                    {
                        CalculateChecksumSecurityLevel(controlPoint);

                        dbPollerMessage msg =
                            m_PollerMessageFactory.GetSecurityLevelExceptionMessage(usedSecurityTimetable.Key, controlPoint.OID, locality.OID, 0);

                        PollerMessageHandler.AddSingleLocalityMessage(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Tells each poller thread about the deleted object, then drops its locality numbers and
        /// removes it from the poller objects. The index only advances when ObjectDeleted returns
        /// false; on true the same position is checked again, so the loop ends once every position
        /// returns false or the list shrinks below the index. Removal from the poller objects has
        /// its own try block, so it still runs when the thread loop throws.
        /// </summary>
        public void ObjectDeleted(long oid)
        {
            try
            {
                int i = 0;

                while (i < ThreadList.Count)
                {
                    if (!ThreadList[i].ObjectDeleted(oid))
                        i++;
                }
                LocalityNumbers.RemoveLocality(oid);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Exception : {ex}");
            }

            try
            {
                PollerObjects.Remove(oid);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"(PollerObjectsContainer.Remove) - Exception : {ex}");
            }
        }

        /// <summary>
        /// Updates key codes in place by matching key numbers; keys in keyList with no matching
        /// number are ignored, and checksums and messages are not touched. An unknown person makes
        /// this a no-op.
        /// </summary>
        public void UpdatePersonsKeycode(long personOID, List<dbNoegle> keyList)
        {
            bool validPerson = PollerObjectsFinder.GetPerson(personOID, out var person);

            if (validPerson)
            {
                foreach (var newKey in keyList)
                {
                    foreach (var oldkey in person.KeyList)
                    {
                        if (oldkey.NoegleNummer == newKey.NoegleNummer)
                        {
                            oldkey.NoegleKode = newKey.NoegleKode;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues one used-timetable check per live control point, to be run later by the
        /// calculation task handler.
        /// </summary>
        public void QueueCalculateUsedTimeTablesForControlPoints()
        {
            foreach (var localityLiveData in PollerObjects.LiveData)
            {
                foreach (var cp in localityLiveData.Locality.ControlPoints)
                {
                    this.QueueCalculateUsedTimeTablesForControlPoint(cp.OID);
                }
            }
        }

        public void QueueCalculateUsedTimeTablesForControlPoint(long controlPointOid) {
            CalculationTaskHandler.AddItem(new QICheckUsedTimetables(m_PollerFactory, m_DatabaseFactory, controlPointOid));
        }

        /// <summary>
        /// Runs the same check as the queued variant, but synchronously on the caller's thread.
        /// </summary>
        public void CalculateUsedTimeTablesForControlPoint(long controlPointOid) {
            ICalculationTask item = new QICheckUsedTimetables(m_PollerFactory, m_DatabaseFactory, controlPointOid);
            item.Execute();
        }

        /// <summary>
        /// For each person found, every calculated right is removed while the saved PIN is still
        /// set and added again with PINkode at 0, after which the saved PIN is restored. After all
        /// rights the person's PINkode is left at 0. Only the dictionary keys are used. Unknown
        /// persons are skipped, and if the rights cannot be loaded the PIN is still set to 0.
        /// </summary>
        public void ResetPinCodes(Dictionary<long, string> personList)
        {
            foreach (var personKey in personList.Keys)
            {
                bool validPerson = PollerObjectsFinder.GetPerson(personKey, out var person);
                if (validPerson)
                {
                    ushort savedPinCode = person.PINkode;

                    if (m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator().LoadCalculatedEffectiveAccessRightsForPerson(personKey, out var personsEffectiveAccessRights).IsOk)
                    {
                        foreach (var rights in personsEffectiveAccessRights)
                        {
                            // Called without forcing, so for a person whose key is inactive both
                            // calls return early and nothing is sent.
                            ChangeAccessRight(rights, false);

                            person.PINkode = 0;

                            ChangeAccessRight(rights, true);

                            person.PINkode = savedPinCode;
                        }
                    }

                    person.PINkode = 0;
                }
            }
        }

        public void StartTimetableChecksumCalculation(long controlPointOID)
        {
            var pollerMessage = new QICalculateChecksum(m_PollerFactory, controlPointOID);
            CalculationTaskHandler.AddItem(pollerMessage);
        }

        /// <summary>
        /// Reads the field instead of the lazy property, so asking never starts a handler; with no
        /// handler the answer is false.
        /// </summary>
        public bool CalculationTasksPending(long controlPointOID)
        {
            if (m_CalculationTasksHandler == null)
                return false;

            return m_CalculationTasksHandler.HasItemForControlPoint(controlPointOID);
        }

        /// <summary>
        /// Day values below 8 pass through unchanged, and larger values are shifted up by 2.
        /// Example: 7 stays 7, 8 becomes 10, 9 becomes 11. The result is cast back to byte, so 254
        /// becomes 0.
        /// </summary>
        public byte SpecialDayToControlPointValue(byte day)
        {
            const byte lastDayPlusOne = 8;

            if (day < lastDayPlusOne)
                return day;

            return (byte) (day + 2);
        }

        /// <summary>
        /// Clears the surveillance and loads the validity period changes after its last processed
        /// change; if the load fails it stays empty until the next call.
        /// </summary>
        public void PopulateValiditySurveillance()
        {
            m_ValidityPeriodSurveillance.Clear();

            if (m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory()
                .GetDataManipulator().LoadAllGyldighedsPeriodeChanges(
                    out List<GyldighedsPeriodeChange> periodeChanges, m_ValidityPeriodSurveillance.LastChangeDone).IsOk)
            {
                m_ValidityPeriodSurveillance.Add(periodeChanges);
            }
        }

        /// <summary>
        /// Reloads license rights and resends whatever a changed right affects. A changed validity
        /// right resends drift settings. A changed security or reset button right recalculates
        /// security, timetable and special day checksums and resends timetables, security tables
        /// and, with exactly one calendar, the calendar. A changed validity period right updates
        /// the surveillance. Integrations are told about the update in every case.
        /// </summary>
        public void UpdateLicenseRights(LicenseInfoContainer previousLicense)
        {
            var previousRightsCheck = new RightsCheck(previousLicense);
            bool previousValidityLicense =
                previousRightsCheck.HasPermissionTo(LicenseRight.Validity, false);
            bool previousSikkerhedsniveauLicense =
                previousRightsCheck.HasPermissionTo(LicenseRight.Sikkerhedsniveau, false);
            bool previousULPro_ModelX =
                previousRightsCheck.HasPermissionTo(LicenseRight.ULPro_ModelX, false);
            // Taken from the current rights rather than from previousLicense, and before the
            // reload below, so it is the button state in effect before this update.
            bool previousResetButton = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ResetButton, false);

            // The reload happens between reading the previous rights and comparing, so each block
            // below compares the passed license with the freshly loaded rights.
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.ServerExe, 256);


            //Validity license

            if (previousValidityLicense != ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Validity,
                    false))
            {
                foreach (PollerThreadBase item in ThreadList)
                {
                    foreach (ILocality locality in item.Localities)
                    {
                        //LDDB4003: Due the lack of implementation of data manipulation that works for all databases
                        //we need to cast the locality which will fail when we have more realizations of the ILocality interface.
                        var lDLocality = (LDLocality) locality;
                        foreach (LDControlPoint controlPoint in lDLocality.ControlPoints)
                        {
                            dbPollerMessage message = m_PollerMessageFactory.GetDriftMessage(controlPoint.OID,
                                lDLocality.OID);
                            PollerMessageHandler.AddSingleLocalityMessage(message);

                            // The drift message is queued before the checksum is refreshed; both
                            // happen in the same pass over the control points.
                            controlPoint.ChecksumDriftPoller = CalculateChecksumDrift(controlPoint);
                        }
                    }
                }
            }

            // Security license 

            if (previousSikkerhedsniveauLicense !=
                ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Sikkerhedsniveau, false) || previousResetButton!=
                ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ResetButton, false))
            {
                int scCount;
                // The calendar count decides whether a shared special day checksum applies: with
                // exactly one calendar it is computed once for all; otherwise every control
                // point's special day checksum is set to 0 and no calendar message is sent.
                m_DatabaseFactory.GetDataManipulationFactory().SpecialDayCalendar.LoadNumberOfCalendars(out scCount);

                ushort checksum = 0;

                if (scCount == 1) {
                    checksum = CalculateChecksumSpecialDays();
                }

                foreach (PollerThreadBase item in ThreadList)
                {
                    foreach (ILocality locality in item.Localities)
                    {
                        // The cast needs ControlPoints to be a List<LDControlPoint> at runtime, or
                        // it throws InvalidCastException.
                        foreach (LDControlPoint controlPoint in (List<LDControlPoint>) locality.ControlPoints)
                        {
                            dbPollerMessage message = m_PollerMessageFactory.GetAllTimeTablesMessage(controlPoint.OID,
                                locality.OID);
                            PollerMessageHandler.AddSingleLocalityMessage(message);

                            ushort checksumSecuritylevel;
                            ushort checksumSecurityExceptions;
                            // Recomputed for every control point whatever its time-controlled
                            // flag, unlike the LDControlPoint overload, which zeroes the values
                            // when the flag is off.
                            CalculateChecksumSecurityLevel(controlPoint.OID, controlPoint.SecurityLevelTimetableOID,
                                out checksumSecuritylevel, out checksumSecurityExceptions);

                            controlPoint.ChecksumSecuritylevel = checksumSecuritylevel;
                            controlPoint.ChecksumSecurityLevelExceptions = checksumSecurityExceptions;

                            ushort checksumTimetables;
                            ushort checksumTimetableExceptions;
                            CalculateChecksumTimetablesForControlPoint(controlPoint.OID, out checksumTimetables,
                                out checksumTimetableExceptions);

                            controlPoint.ChecksumTimetables = checksumTimetables;
                            controlPoint.ChecksumTimetableExceptions = checksumTimetableExceptions;

                            controlPoint.ChecksumSpecialdays = checksum;

                            if (scCount == 1)
                            {
                                message = m_PollerMessageFactory.GetSpecialDayCalenderMessage(controlPoint.OID,
                                    locality.OID);
                                PollerMessageHandler.AddSingleLocalityMessage(message);
                            }

                            message =
                                m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(
                                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, locality.OID);
                            PollerMessageHandler.AddSingleLocalityMessage(message);

                            message =
                                m_PollerMessageFactory.GetSecurityLevelExceptionMessage(
                                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, locality.OID, 0);
                            PollerMessageHandler.AddSingleLocalityMessage(message);
                        }
                    }
                }
            }

            // ValidityPeriod license

            if ((previousULPro_ModelX != ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ULPro_ModelX, false))
                && m_ValidityPeriodSurveillance != null) //Validity OK (will be set after database name has been set)
            {
                // Runs only once Start has created the surveillance; it passes whether the right
                // is now granted together with the persons that have no coming validity periods
                // after the last processed change.
                if (m_DatabaseFactory.GetDataLayerFactory().GetOperationFactory()
                        .GetDataManipulator().LoadAllPersonsWithNoCommingValidityPeriods(out var personsWithNoCommingValidityPeriods,
                            m_ValidityPeriodSurveillance.LastChangeDone) == UniLockDBResult.OK)
                {
                    m_ValidityPeriodSurveillance.SetLicenseActivated(
                        ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ULPro_ModelX, false),
                        personsWithNoCommingValidityPeriods);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo("Unable to load LoadAllPersonsWithNoComingValidityPeriods. Validity License not changed");
                }
            }

            m_IntegrationFactory.LicenseUpdated();

        }

        /// <summary>
        /// Applies a polling status request. It returns without change when the data database is
        /// not attached, or when a client request arrives while the server is not ready. Otherwise
        /// it records this machine as the poller and evaluates the request unless the license is a
        /// demo. It saves the status and then starts the threads, or stops them, logging the stop
        /// except on shutdown.
        /// </summary>
        public void SetPollingState(PollingStatusEnum pollingStatus, dbSessionInfo sessionInfo = null)
        {
            if (m_SystemStatus.SystemStatus.Info.DataDBAttachment == SystemInfoItemStatus.Error)
            {
                return;
            }

            //Message from client, and service is not in ready state
            if (ServerController.State != PollerModuleState.Ready && IsChangeFromClient(pollingStatus))
            {
                return;
            }

            bool resultState = false;
            
            SetMachineInfo();

            // True whenever the license status carries the Demo flag; such a license never reaches
            // HandleNewPollingState, so threads are always stopped.
            if (IsDemoExpired())
            {
                PollerStatus.StatusNumber = PollerStatusEnum.Demoexpired;
            }
            else
            {
                resultState = HandleNewPollingState(pollingStatus, sessionInfo);
            }            

            SaveMachineInfo();

            // resultState is also false when the operator action could not be logged, so a logging
            // failure stops polling.
            if (resultState)
            {
                StartThreads();
            }
            else
            {
                //Stop all threads, as polling on this machine no longer should be active
                StopThreads(pollingStatus != PollingStatusEnum.ShutDown);
            }
        }

        public ushort CalculateChecksumDrift(LDControlPoint controlPoint)
        {
            return m_ControlPointChecksumCalculator.CalculateChecksumDrift(controlPoint.OID);
        }

        public ushort CalculateChecksumKeys(LDControlPoint controlPoint)
        {
            return m_ControlPointChecksumCalculator.CalculateChecksumKeys(controlPoint);
        }

        public ushort CalculateChecksumSpecialDays()
        {
            return m_ControlPointChecksumCalculator.CalculateChecksumSpecialDays();
        }

        /// <summary>
        /// Sums the checksums of all given tables that load; tables that fail to load add nothing.
        /// The ushort additions wrap in an unchecked context. Example: 65000 plus 1000 gives 464.
        /// </summary>
        public void CalculateChecksumForTimetableList(long controlPointOID, IEnumerable<long> tableOIDList, out ushort checksumTimetables, out ushort checksumExceptions)
        {
            checksumTimetables = 0;
            checksumExceptions = 0;

            foreach (var tableOID in tableOIDList)
            {
                if (m_DatabaseFactory.GetDataManipulationFactory().Timetable
                    .Load(out Timetable timetable, tableOID).IsOk)
                {
                    CalculateChecksumTimetable(controlPointOID, timetable.TimePeriods, tableOID,
                        out var tableChecksum, out var tableExceptionChecksum);

                    checksumTimetables += tableChecksum;
                    checksumExceptions += tableExceptionChecksum;
                }
            }
        }

        /// <summary>
        /// Asks the database which timetables the control point uses and, when both that query and
        /// the live lookup succeed, refreshes the live control point's timetable list before
        /// summing the checksums over the same set.
        /// </summary>
        public void CalculateChecksumTimetablesForControlPoint(long controlPointOID, out ushort checksumTimetables, out ushort checksumExceptions)
        {
            checksumTimetables = 0;
            checksumExceptions = 0;

            var usedTimetables = new HashSet<long>();
            if (DataManipulation.Controlpoint.GetListOfUsedTimetablesForKPunkt(controlPointOID, out usedTimetables) == UniLockDBResultEnums.Ok && PollerObjectsFinder.GetControlUnit(controlPointOID, out var controlPoint)) {
                controlPoint.RefillTimetables(usedTimetables);
            }

            CalculateChecksumForTimetableList(controlPointOID, usedTimetables, out checksumTimetables, out checksumExceptions);
        }

        /// <summary>
        /// Computes two sums. The exception checksum adds the bytes of the security exception
        /// string from index 5 on, plus the level entries of every timetable that the exceptions
        /// reference. The level checksum adds the table's own level entries. Each entry contributes
        /// its mapped day value, DecToBCD of hour and minute, and the level number. Example: an
        /// entry on day 9 contributes 11 for the day, plus its time values and level.
        /// </summary>
        public void CalculateChecksumSecurityLevel(long controlPointOID, long securityLevelOID, out ushort checksumSecurityLevel, out ushort checksumSecurityLevelExceptions)
        {
            checksumSecurityLevel = 0;
            checksumSecurityLevelExceptions = 0;
            // Filled by CreateSecurityLevelExceptionString with each referenced timetable and its
            // slot number, and then walked to add those tables' level entries.
            var usedTimetableDictionary = new Dictionary<long, byte>();
            if (CreateSecurityLevelExceptionString(controlPointOID, securityLevelOID, usedTimetableDictionary, out var securityLevelExceptions))
            {
                // With at most three referenced tables, index 5 is the start-year byte; the table
                // number, period count and three table slots before it are left out. With no
                // exception periods the string has only two bytes and nothing is added.
                for (int i = 5; i < securityLevelExceptions.Count; i++)
                {
                    checksumSecurityLevelExceptions += securityLevelExceptions[i];
                }
            }

            foreach (KeyValuePair<long, byte> usedTimetable in usedTimetableDictionary)
            {
                if (m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable
                    .Load(out SecurityTimetable usedSecurityLevelTimetable, usedTimetable.Key).IsOk)
                {
                    foreach (var usedSecurityLevel in usedSecurityLevelTimetable.SecurityLevels)
                    {
                        checksumSecurityLevelExceptions = (ushort) (checksumSecurityLevelExceptions +
                                                                    SpecialDayToControlPointValue((byte) usedSecurityLevel.Day));
                        checksumSecurityLevelExceptions = (ushort) (checksumSecurityLevelExceptions +
                                                                    ((byte) usedSecurityLevel.Time.Hour).DecToBCD());
                        checksumSecurityLevelExceptions = (ushort) (checksumSecurityLevelExceptions +
                                                                    ((byte) usedSecurityLevel.Time.Minute).DecToBCD());
                        checksumSecurityLevelExceptions = (ushort) (checksumSecurityLevelExceptions +
                                                                    (byte) usedSecurityLevel.SecurityLevel);
                    }
                }
            }

            /*Tidstabelderne indgår ikke i beregning af checksum for sikkerhedniveau dvs checksum_securityLevel*/
            if (m_DatabaseFactory.GetDataManipulationFactory().SecurityLevelTimetable
                .Load(out SecurityTimetable securityLevelTimetable, securityLevelOID).IsOk)
            {
                foreach (var securityLevelEnvironmentSecurityLevel in securityLevelTimetable.SecurityLevels)
                {
                    checksumSecurityLevel = (ushort) (checksumSecurityLevel +
                                                      SpecialDayToControlPointValue((byte) securityLevelEnvironmentSecurityLevel
                                                          .Day));
                    checksumSecurityLevel = (ushort) (checksumSecurityLevel +
                                                      ((byte) securityLevelEnvironmentSecurityLevel.Time.Hour).DecToBCD());
                    checksumSecurityLevel = (ushort) (checksumSecurityLevel +
                                                      ((byte) securityLevelEnvironmentSecurityLevel.Time.Minute).DecToBCD());
                    checksumSecurityLevel = (ushort) (checksumSecurityLevel +
                                                      (byte) securityLevelEnvironmentSecurityLevel.SecurityLevel);
                }
            }
        }

        /// <summary>
        /// Zeroes the security checksums and table number unless the control point has a table and
        /// time-controlled security is on; in that case the table number becomes 1 and both
        /// checksums are recalculated. Locks the control point for the whole update.
        /// </summary>
        public void CalculateChecksumSecurityLevel(LDControlPoint controlPoint)
        {
            lock (controlPoint)
            {
                if (controlPoint.SecurityLevelTimetableOID != 0 && controlPoint.TidsstyretSikkerhedsNiveauAktiv)
                {
                    CalculateChecksumSecurityLevel(controlPoint.OID,
                        controlPoint.SecurityLevelTimetableOID,
                        out var checkSumSecurityLevel, out var checkSumSecurityException);

                    controlPoint.SecurityLevelTableNumber = 1;
                    controlPoint.ChecksumSecuritylevel = checkSumSecurityLevel;
                    controlPoint.ChecksumSecurityLevelExceptions = checkSumSecurityException;
                }
                else
                {
                    controlPoint.ChecksumSecuritylevel = 0;
                    controlPoint.SecurityLevelTableNumber = 0;
                    controlPoint.ChecksumSecurityLevelExceptions = 0;
                }
            }
        }

        public bool CreateDriftString(long controlPointOID, out List<byte> data, bool createForChecksum)
        {
            return m_ControlUnitSetupDataHandler.CreateDriftString(controlPointOID, out data, createForChecksum);
        }

        public List<byte> CreateSpecialDayCalendarString()
        {
            return m_ControlUnitSetupDataHandler.CreateSpecialDayCalendarString();
        }

        /// <summary>
        /// Builds the security level exception data. Byte 0 is the table number 1. Byte 1 is the
        /// period count, followed by the slot numbers of referenced timetables padded to three
        /// bytes and the start year from DecToBCD. Each period then adds its six packed bytes and a
        /// function byte. With no periods the data is just 1 and 0. Returns false with empty data
        /// when the table cannot be loaded.
        /// </summary>
        public bool CreateSecurityLevelExceptionString(long gatewayOID, long tableOID, Dictionary<long, byte> usedTimetables, out List<byte> data)
        {
            bool result = false;
            data = new List<byte>();
            if (GetSecurityLevelTimetable(out var timetable, tableOID))
            {
                result = true;
                // Starts at 1 so that the first referenced timetable gets slot 2, the next 3, and
                // so on; it is reset to 1 below for the header byte.
                byte timetableNumber = 1;

                GetExceptionPeriods(out var exceptionPeriods, out var startYear, timetable.OID);

                foreach (var period in exceptionPeriods)
                {

                    // A timetable referenced by several periods is numbered once. Example: periods
                    // referencing tables A, B and A again give A slot 2 and B slot 3.
                    if (period.Funktion is ExceptionFunctionSecurityTimetable securityTimetable &&
                        securityTimetable.FunctionType == SecurityTimetableFunction.UsePeriodInTimetable)
                    {
                        lock (usedTimetables)
                        {
                            if (!usedTimetables.ContainsKey(securityTimetable.OtherTimetableOid))
                            {
                                timetableNumber++;
                                usedTimetables.Add(securityTimetable.OtherTimetableOid, timetableNumber);
                            }
                        }
                    }
                }

                timetableNumber = 1;
                data.Add(timetableNumber);

                if (exceptionPeriods.Count > 0)
                {
                    data.Add((byte) exceptionPeriods.Count);

                    byte tableSlots = 0;

                    lock (usedTimetables)
                    {
                        foreach (var tableOid in usedTimetables)
                        {
                            data.Add(tableOid.Value);
                            tableSlots++;
                        }
                    }

                    // Pads the slot list to three bytes. Example: one referenced table adds two
                    // zeros, none adds three, and three or more add none.
                    while (tableSlots++ < 3)
                    {
                        data.Add(0);
                    }

                    data.Add(startYear.DecToBCD());

                    foreach (var exceptionPeriod in exceptionPeriods)
                    {
                        data.Add(exceptionPeriod.B3);
                        data.Add(exceptionPeriod.B2);
                        data.Add(exceptionPeriod.B1);
                        data.Add(exceptionPeriod.S3);
                        data.Add(exceptionPeriod.S2);
                        data.Add(exceptionPeriod.S1);

                        lock (usedTimetables)
                        {
                            // A function byte is only written for security timetable and special
                            // day calendar functions; a period with any other function type
                            // contributes six bytes instead of seven.
                            if (exceptionPeriod.Funktion is ExceptionFunctionSecurityTimetable securityTimetable)
                            {
                                data.Add(GetExceptionFunctionSecurityTimetable(securityTimetable, usedTimetables));
                            }
                            else if (exceptionPeriod.Funktion is ExceptionFunctionSpecialDayCalendar calendarFunction)
                            {
                                data.Add(GetExceptionFunctionSpecialDayCalendar(calendarFunction));
                            }
                        }
                    }
                }
                else
                {
                    data.Add(0);
                }
            }

            return result;
        }

        public bool CreateSendKeysString(LDControlPoint controlPoint, out List<byte> data, out ushort numberOfKeys)
        {
            return m_ControlUnitSetupDataHandler.CreateSendKeysString(controlPoint, out data, out numberOfKeys);
        }

        public void CreateSendKeysFromAccessRights(LDControlPoint controlPoint, IEnumerable<dbPollerMessage> accessRights, List<byte> data)
        {
            m_ControlUnitSetupDataHandler.CreateSendKeysFromAccessRights(controlPoint, accessRights, data);
        }

        public void RemoveUnusedTimeTable(LDControlPoint controlPoint, long tableOID)
        {
            LocalityNumbers.RemoveLocalityNumber(controlPoint.OID, tableOID);
        }

        public void RemoveDeletedTimeTable(long tableOID) {
            LocalityNumbers.RemoveLocalityNumber(tableOID);
        }

        /// <summary>
        /// Returns null when no last exception check is stored; the load result itself is not used.
        /// </summary>
        public DateTime? LoadLastExceptionPeriodCheck()
        {
            var result = DataManipulation.GeneralElement.Load(out var generalElement, GeneralElementType.LastExceptionCheck);

            return generalElement?.DateTimeValue;
        }
        #endregion

        #region private helpers

        /// <summary>
        /// True when a person's key data differs enough that all rights have to be re-sent rather
        /// than only the differences. It returns false for a new person (oldPerson null). Otherwise
        /// it compares active, non-zero keys position by position, so a changed order counts as a
        /// change. It also compares validity control, current validity, effective PIN and key
        /// activity. A null key list on either side counts as a change.
        /// </summary>
        private static bool HasPersonChanged(LDPerson oldPerson, LDPerson newPerson)
        {
            bool result = false;

            if (oldPerson != null)
            {
                lock (oldPerson)
                {
                    lock (newPerson)
                    {
                        var oldKeys = oldPerson.KeyList?.Where(k => k.Aktiv == true && k.NoegleKode != 0).ToList();
                        var newKeys = newPerson.KeyList?.Where(k => k.Aktiv == true && k.NoegleKode != 0).ToList();

                        if (oldKeys != null && newKeys != null)
                        {
                            int max = Math.Max(oldKeys.Count, newKeys.Count);

                            // Example: old keys with codes 5 and 7 against new codes 7 and 5
                            // differ at position 0, and old 5 and 7 against new 5 alone differs at
                            // position 1 because the new list has run out.
                            for (int t = 0; t < max; t++)
                            {
                                if (t < oldKeys.Count && t < newKeys.Count)
                                {
                                    if (oldKeys[t].NoegleKode != newKeys[t].NoegleKode)
                                    {
                                        result = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            result = true;
                        }

                        if (oldPerson.GyldighedsStyring != newPerson.GyldighedsStyring)
                            result = true;

                        if (ValidityPeriodCalculator.CheckValid(oldPerson) !=
                            ValidityPeriodCalculator.CheckValid(newPerson))
                            result = true;

                        if (oldPerson.EffectivePinCodeValue !=
                            newPerson.EffectivePinCodeValue)
                            result = true;

                        if (oldPerson.KeyActive !=
                            newPerson.KeyActive)
                            result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Removes from both dictionaries every control point where the old and new right have the
        /// same person and timetable, leaving only rights that were dropped or changed in oldRights
        /// and rights that were added or changed in newRights. Both dictionaries are changed in
        /// place. If either is null nothing happens.
        /// </summary>
        static void FindDifferencesInAccessRights(Dictionary<long, dbEffektivAdgangsRettighed> oldRights,
            Dictionary<long, dbEffektivAdgangsRettighed> newRights)
        {
            if (oldRights != null && newRights != null)
            {
                var indexToDelete = new List<long>();

                foreach (var old in oldRights)
                {
                    if (newRights.ContainsKey(old.Key))
                    {
                        var val = newRights[old.Key];

                        if (old.Value.PersonOid == val.PersonOid)
                        {
                            if (old.Value.TidstabelOid == val.TidstabelOid)
                            {
                                indexToDelete.Add(old.Key);
                            }
                        }
                    }
                }

                foreach (var indexRemove in indexToDelete)
                {
                    oldRights.Remove(indexRemove);
                    newRights.Remove(indexRemove);
                }
            }
        }

        private static bool IsDemoExpired()
        {
            return ((ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.Status & LicenseFlags.Demo) ==
                    LicenseFlags.Demo);
        }

        private bool IsChangeFromClient(PollingStatusEnum pollingStatus)
        {
            return (pollingStatus == PollingStatusEnum.ActivateUserPolling) ||
                   (pollingStatus == PollingStatusEnum.DeactivateUserPolling);
        }

        /// <summary>
        /// Passes the license info as it is before UpdateLicenseRights reloads the rights from the
        /// configuration file, so it serves as the previous license in that comparison.
        /// </summary>
        private void HandleLicenseFileUpdated()
        {
            UpdateLicenseRights(ULLicense.Instance.LicenseInfo);
        }

        /// <summary>
        /// Setting the field to null means the next use of the CalculationTaskHandler property
        /// creates and starts a new handler. Errors from stopping are traced and swallowed. Also
        /// runs from the finalizer.
        /// </summary>
        private void StopCalculationTasksHandler()
        {
            try
            {
                if (m_CalculationTasksHandler != null)
                {
                    m_CalculationTasksHandler.Stop();
                    m_CalculationTasksHandler = null;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
        }

        /// <summary>
        /// Returns 0, with a warning, when no object number exists for the timetable on this
        /// control point, so such a right neither adds to nor subtracts from the key checksum.
        /// </summary>
        private ushort CalculateChecksumForPerson(LDControlPoint controlPoint, LDPerson person, long timeTableOID)
        {
            ushort checksum = 0;
            bool foundSuccessfully = LocalityNumbers.FindLS10ObjectNumber(UniLockObjectType.TimeTable,
                controlPoint.OID, timeTableOID, out var ioNumber);

            if (foundSuccessfully)
            {
                lock (person)
                {
                    checksum = person.ChecksumForAllActiveKeys(ioNumber, controlPoint.PINUnderstoettet);
                }
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(
                    $"FindLS10ObjectNumber returned false. controlPointOID={controlPoint.OID}  timeTableOID={timeTableOID} personOID={person.OID} personName={person.Name}");
            }

            return checksum;
        }

        /// <summary>
        /// Applies a person's access right changes. Rights are keyed by control point OID, so two
        /// rights for one control point in the same input throw ArgumentException. If the person's
        /// keys and PIN data are unchanged, identical rights are dropped first. Example: old rights
        /// on control points 1 and 2, new on 1 and 3 with the same timetable on 1 delete only 2 and
        /// add only 3. Otherwise all old rights are deleted and all new ones added.
        /// </summary>
        private void UpdateAccessRightsForPerson(
            LDPerson oldPerson
            , LDPerson newPerson
            , IEnumerable<dbEffektivAdgangsRettighed> oldEffectiveAccessRights
            , IEnumerable<dbEffektivAdgangsRettighed> editPersonEffectiveAccessRights)
        {
            Dictionary<long, dbEffektivAdgangsRettighed> personNewRightsList = null;
            Dictionary<long, dbEffektivAdgangsRettighed> personOldRightsList = null;

            if (oldEffectiveAccessRights != null)
            {
                personOldRightsList =
                    oldEffectiveAccessRights.ToDictionary(r => r.ControlPointOid);
            }

            if (editPersonEffectiveAccessRights != null)
            {
                personNewRightsList =
                    editPersonEffectiveAccessRights.ToDictionary(r => r.ControlPointOid);
            }

            var keyChanged = false;

            if (newPerson != null)
            {
                keyChanged = HasPersonChanged(oldPerson, newPerson);
            }

            // Set up rights in where no change exists and need not update key
            if (keyChanged == false)
            {
                FindDifferencesInAccessRights(personOldRightsList, personNewRightsList);
            }

            // Deletion needs the old live person, because its key codes are what the Delete
            // messages and checksum subtraction use.
            if (oldPerson != null && personOldRightsList != null && personOldRightsList.Count > 0)
            {
                DeleteOldAccessRights(oldPerson, personOldRightsList);

                //Delete all effectiveAccessRights;

                m_EffectiveAccessRightsRepository.BulkDeleteMarkEffectiveAccessRights(personOldRightsList.Values.ToList());
            }

            // New rights are only sent and saved while the new person is currently valid; for a
            // person outside the validity period the old rights are still removed.
            if (newPerson != null && personNewRightsList != null && personNewRightsList.Count > 0 && ValidityPeriodCalculator.CheckValid(newPerson))
            {
                AddNewAccessRights(newPerson, personNewRightsList);

                m_EffectiveAccessRightsRepository.BulkSaveChangedEffectiveAccessRights(
                    personNewRightsList.Values.ToList());
            }
        }

        /// <summary>
        /// For an active key, adds each right's checksum to the live control point and queues an
        /// Add message per active key with a non-zero code. Rights for control points missing from
        /// the live objects are skipped.
        /// </summary>
        private void AddNewAccessRights(LDPerson newPerson, Dictionary<long, dbEffektivAdgangsRettighed> newRightsList)
        {
            bool newPersonKeyIsActive;

            lock (newPerson)
            {
                newPersonKeyIsActive = newPerson.KeyActive && newPerson.KeyActive;
            }

            if (newPersonKeyIsActive)
            {
                foreach (var newRight in newRightsList)
                {
                    bool hit = PollerObjectsFinder.GetControlUnit(newRight.Key, out var controlPoint);

                    if (hit)
                    {
                        lock (controlPoint)
                        {
                            controlPoint.ChecksumKeys += CalculateChecksumForPerson(controlPoint, newPerson,
                                newRight.Value.TidstabelOid ?? 1);
                        }

                        if (newPerson.KeyList != null)
                        {
                            foreach (var key in newPerson.KeyList.Where(k => k.Aktiv == true && k.NoegleKode != 0))
                            {
                                var msg = new dbPollerMessage
                                {
                                    Type = PollerMessageType.Add,
                                    ControlPointOID = controlPoint.OID,
                                    SecondOID = newRight.Value.TidstabelOid ?? 1,
                                    ObjectOID = newRight.Value.PersonOid,
                                    ObjectName = newPerson.Name,
                                    LocalityOID = controlPoint.LocalityOID,
                                    KeyCode = key.NoegleKode,
                                    Completed = false
                                };

                                PollerMessageHandler.AddSingleLocalityMessage(msg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddNewAccessRights with Delete messages and checksum subtraction, gated on the
        /// old person having an active key and being valid, since only then were its keys added to
        /// the control points.
        /// </summary>
        private void DeleteOldAccessRights(LDPerson oldPerson, Dictionary<long, dbEffektivAdgangsRettighed> oldRights)
        {
            bool oldPersonKeyIsActive;

            lock (oldPerson)
            {
                oldPersonKeyIsActive = oldPerson.KeyActive
                                      &&
                                      ValidityPeriodCalculator.CheckValid(oldPerson);
            }

            if (oldPersonKeyIsActive)
            {
                foreach (var oldRight in oldRights)
                {
                    bool hit = PollerObjectsFinder.GetControlUnit(oldRight.Key, out var controlPoint);

                    if (hit)
                    {
                        // Computed before taking the control point lock;
                        // CalculateChecksumForPerson locks the person itself.
                        var checksum = CalculateChecksumForPerson(controlPoint, oldPerson, oldRight.Value.TidstabelOid ?? 1);

                        lock (controlPoint)
                        {
                            controlPoint.ChecksumKeys -= checksum;
                        }

                        if (oldPerson.KeyList != null)
                        {
                            foreach (var key in oldPerson.KeyList.Where(k => k.Aktiv == true && k.NoegleKode != 0))
                            {
                                var msg = new dbPollerMessage
                                {
                                    Type = PollerMessageType.Delete,
                                    ControlPointOID = controlPoint.OID,
                                    SecondOID = oldRight.Value.TidstabelOid ?? 1,
                                    ObjectOID = oldRight.Value.PersonOid,
                                    ObjectName = oldPerson.Name,
                                    KeyCode = key.NoegleKode,
                                    LocalityOID = controlPoint.LocalityOID,
                                    Completed = false
                                };

                                PollerMessageHandler.AddSingleLocalityMessage(msg);
                            }
                        }
                    }
                }
            }
        }

        private void AddControlPointToContainer(
            dbKPunkt editControlPoint
            , dbAlarmSetup alarmSetup
            , LDControlPoint testControlPoint)
        {
            PollerObjects.Add(testControlPoint ?? new LDControlPoint(editControlPoint, alarmSetup));
        }

        private void ReconnectToLocality(PollerThreadBase thread
            , ILocalityLiveData locality)
        {
            // A null thread makes this a no-op.
            thread?.Reconnect(locality, GetLocalityConnectionLiveData(locality));
        }

        /// <summary>
        /// On a failed lookup a warning is traced and whatever the finder left in the out value is
        /// returned.
        /// </summary>
        private ILocalityConnectionLiveData GetLocalityConnectionLiveData(ILocalityLiveData localityLiveData)
        {
            var b = PollerObjectsFinder.GetLocalityConnectionLiveData(
                localityLiveData.Locality.ConnectionSetup.OID, out var result);

            if (b == false)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(string.Format("Unable to find Locality connection live data for {0}", localityLiveData.Locality.ConnectionSetup.OID));
            }

            return result;
        }

        private byte SpecialDayToControlPointValue(CalendarPeriodType period)
        {
            return SpecialDayToControlPointValue((byte) period);
        }

        /// <summary>
        /// Packs a date and time into three bytes. b3 holds the month, with 0x10 added for the next
        /// year. b2 holds the day in its upper five bits and the top three bits of the hour. b1
        /// holds the low two bits of the hour in its top bits and the minute below them. Example:
        /// next year, 31 December 23:59 gives b3 0x1C, b2 0xFD, b1 0xFB. January 1 at 00:00 this
        /// year gives 0x01, 0x08, 0x00.
        /// </summary>
        private void PackExceptionTime(bool yearAfter, int month, int date, int hour, int minute, out byte b1,
            out byte b2, out byte b3)
        {
            byte b = 0;
            if (yearAfter)
            {
                b |= 0x10;
            }

            b |= (byte) (month & 0xff);
            b3 = b; //b3
            b = (byte) ((date & 0x1f) << 3);
            b |= (byte) ((hour >> 2) & 7);
            b2 = b; //b2
            b = (byte) ((hour & 3) << 6);
            // The minute is not masked, so values up to 63 fit beside the two hour bits; a minute
            // from DateTime never exceeds 59.
            b |= (byte) (minute);
            b1 = b; //b1
        }

        /// <summary>
        /// The timetable checksum adds, for every period, the mapped begin and end day and DecToBCD
        /// of each hour and minute. The exception checksum adds DecToBCD of the start year, the six
        /// packed bytes of each period and its function byte, and stays 0 when there are no
        /// exception periods.
        /// </summary>
        private void CalculateChecksumTimetable(long controlPointOID, IEnumerable<TimetablePeriod> timePeriods, long timetableOID, out ushort checksumTimetables, out ushort checksumExceptions)
        {
            checksumTimetables = 0;
            checksumExceptions = 0;

            foreach (var timePeriod in timePeriods)
            {
                checksumTimetables += SpecialDayToControlPointValue(timePeriod.BeginDay);
                checksumTimetables += ((byte) timePeriod.BeginTime.Hour).DecToBCD();
                checksumTimetables += ((byte) timePeriod.BeginTime.Minute).DecToBCD();
                checksumTimetables += SpecialDayToControlPointValue(timePeriod.EndDay);
                checksumTimetables += ((byte) timePeriod.EndTime.Hour).DecToBCD();
                checksumTimetables += ((byte) timePeriod.EndTime.Minute).DecToBCD();
            }

            GetExceptionPeriods(out var exceptionPeriods, out var startYear, timetableOID);

            if (exceptionPeriods.Count > 0)
            {
                checksumExceptions += startYear.DecToBCD();

                foreach (var period in exceptionPeriods)
                {
                    checksumExceptions += period.B3;
                    checksumExceptions += period.B2;
                    checksumExceptions += period.B1;
                    checksumExceptions += period.S3;
                    checksumExceptions += period.S2;
                    checksumExceptions += period.S1;
                    checksumExceptions += GetExceptionFunction(period.Funktion, controlPointOID);
                }
            }
        }

        private bool FindControlPointGlobal(long controlPointOID, out LDControlPoint controlPoint)
        {
            return m_PollerFactory.GetPollerObjectsFinder().GetControlUnit(controlPointOID, out controlPoint);
        }

        /// <summary>
        /// Builds a new validity surveillance from the last processed change stored in the database
        /// and the current validity license right, wires its two events to this engine, loads the
        /// pending changes and registers it as a timed task. The existing token is removed first,
        /// so repeated starts do not register it twice.
        /// </summary>
        private void CreateValidityPeriodList()
        {
            bool validityLicense =
                ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.ULPro_ModelX, false);

            m_ValidityPeriodSurveillance =
                new GyldighedsPeriodeSurveillance(GetLastValidityPeriodChangeDone(), validityLicense, false);

            m_ValidityPeriodSurveillance.OnStateChange += ValidityPeriodChanged;
            m_ValidityPeriodSurveillance.OnNewLastChange += ValidityPeriodNewLastChange;

            PopulateValiditySurveillance();

            // Add to timed tasks after every controlpoint has been read
            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Remove(m_ValidityPeriodSurveillance.Token);

            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler()
                .Add(m_ValidityPeriodSurveillance);
        }

        private DateTime? GetLastValidityPeriodChangeDone()
        {
            var result = DataManipulation.GeneralElement.Load(out var generalElement,
                GeneralElementType.LastValidityPeriodChange);
            return generalElement?.DateTimeValue;
        }

        private void ValidityPeriodChanged(GyldighedsPeriodeChange newValidityPeriodChange)
        {
            ChangePersonValidityPeriod(newValidityPeriodChange);
        }

        /// <summary>
        /// Persists the last processed validity change, so that the next start of the surveillance
        /// resumes from it.
        /// </summary>
        private void ValidityPeriodNewLastChange(DateTime newLastChange)
        {
            var dom = new DomGeneralElement
            {
                DateTimeValue = newLastChange,
                ElementType = GeneralElementType.LastValidityPeriodChange,
                ValidFields = GeneralElementValidField.DateTimeValue
            };

            DataManipulation.GeneralElement.Save(dom);
        }

        /// <summary>
        /// Creates the exception surveillance from the stored last check (or now), with
        /// manipulators resolved from the Unity container, and wires ended exceptions to the
        /// matching Save method. The timed task is registered the same remove-then-add way as the
        /// validity surveillance.
        /// </summary>
        private void CreateExceptionSurveillance()
        {
            var lastCheck = LoadLastExceptionPeriodCheck();

            m_LastExceptionCheck = lastCheck ?? DateTime.Now;

            m_ExceptionSurveillance = new ExceptionSurveillance(
                new TimeController(),
                UnityConfiguration.Container.Resolve<ITimetableManipulator>(),
                UnityConfiguration.Container.Resolve<ISecurityLevelTimetableManipulator>(),
                UnityConfiguration.Container.Resolve<ISpecialDayCalendarManipulator>(),
                UnityConfiguration.Container.Resolve<ISharedExceptionPeriodManipulator>());

            m_ExceptionSurveillance.ExceptionPeriodEnded += ExceptionSurveillanceExceptionsEnded;
            m_ExceptionSurveillance.ExceptionsChecked += ExceptionSurveillance_ExceptionsChecked;

            m_ExceptionSurveillance.SetLastCheck(m_LastExceptionCheck);

            // Add to timed tasks after every controlpoint has been read
            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Remove(m_ExceptionSurveillance.Token);

            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Add(m_ExceptionSurveillance);
        }

        /// <summary>
        /// Dispatches on the type encoded in the OID: a shared period resends its dependants, and a
        /// timetable or security level table resends only its exception data. Any other type calls
        /// Debugger.Break.
        /// </summary>
        private void ExceptionSurveillanceExceptionsEnded(long tableOid)
        {
            var typeFromOid = UniLockOID.GetTypeFromOID(tableOid);

            if (typeFromOid == UniLockObjectType.SharedExceptionPeriod)
            {
                SaveSharedExceptionPeriod(tableOid);
            }
            else if (typeFromOid == UniLockObjectType.TimeTable)
            {
                SaveTimetable(tableOid, false, true);
            }
            else if (typeFromOid == UniLockObjectType.SecurityLevelTimetable)
            {
                SaveSecurityLevelTimetable(tableOid, false, true);
            }
            else
            {
                Debugger.Break();
            }
        }

        private void ExceptionSurveillance_ExceptionsChecked()
        {
            m_LastExceptionCheck = DateTime.Now;
        }

        /// <summary>
        /// Called from Stop, so a check recorded after the last Stop is not kept if the process
        /// ends another way.
        /// </summary>
        private void SaveExceptionCheck()
        {
            var dom = new DomGeneralElement
            {
                DateTimeValue = m_LastExceptionCheck,
                ElementType = GeneralElementType.LastExceptionCheck,
                ValidFields = GeneralElementValidField.DateTimeValue
            };

            DataManipulation.GeneralElement.Save(dom);
        }

        /// <summary>
        /// Writes the poller status, including the machine names and status number set during
        /// SetPollingState, back to the database.
        /// </summary>
        private void SaveMachineInfo()
        {
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation
                .PollerStatus.SavePollingState(this.PollerStatus);
        }

        private void SetMachineInfo()
        {
            string machineName = Environment.MachineName;
            this.PollerStatus.CurrentMachineName = machineName;
            this.PollerStatus.LastStartedMachineName = machineName;
        }

        /// <summary>
        /// Maps a request onto the poller status and returns whether threads should run.
        /// UserActivatedWait and Demo mark the database as on a new machine. ConfirmStart and Start
        /// only succeed when the status is already On, ConfirmStart also needing both polling
        /// flags. Deactivate turns user polling off and Activate turns it on. ShutDown clears
        /// PollingActive without logging. Unlisted values return false. A failed operator log
        /// forces false.
        /// </summary>
        private bool HandleNewPollingState(PollingStatusEnum pollingStatus, dbSessionInfo sessionInfo)
        {
            var resultState = false;
            var logStarted = false;
            var logStopped = false;
            var logPollingChanged = true;

            switch (pollingStatus)
            {
                case PollingStatusEnum.UserActivatedWait:
                case PollingStatusEnum.Demo:
                    HandleDatabaseOnNewMachine();
                    logStopped = true;
                    PollerStatus.StatusNumber = PollerStatusEnum.OnNewMachine;
                    break;
                case PollingStatusEnum.ConfirmStart:
                    // ConfirmStart sets neither log flag, so the operator log call that follows
                    // writes nothing and returns OK.
                    if (PollerStatus.StatusNumber == PollerStatusEnum.On)
                    {
                        if (this.PollerStatus.PollingActive && PollerStatus.UserPollingActive)
                        {
                            resultState = true;
                            PollerStatus.StatusNumber = PollerStatusEnum.On;
                        }
                    }

                    break;
                case PollingStatusEnum.Start:
                    if (PollerStatus.StatusNumber == PollerStatusEnum.On)
                    {
                        resultState = true;
                        PollerStatus.UserPollingActive = true;

                        logStarted = true;
                    }

                    break;
                case PollingStatusEnum.DeactivateUserPolling:
                    HandleUserDeactivatedPolling();
                    logStopped = true;
                    this.PollerStatus.StatusNumber = PollerStatusEnum.OffByClient;
                    break;
                case PollingStatusEnum.ActivateUserPolling:
                    HandleUserActivatedPolling();
                    resultState = true;

                    logStarted = true;
                    PollerStatus.StatusNumber = PollerStatusEnum.On;

                    break;
                case PollingStatusEnum.ShutDown:
                    PollerStatus.PollingActive = false;
                    PollerStatus.StatusNumber = PollerStatusEnum.OffByShutdown;
                    logPollingChanged = false;

                    break;
            }

            if (logPollingChanged)
            {
                bool result = LogPollingChangedOperatorAction(sessionInfo, logStarted, logStopped).IsOk;

                if (result == false)
                    resultState = false;
            }

            return resultState;
        }

        /// <summary>
        /// Writes an operator log entry only when a session is given and one of the flags is set,
        /// started taking precedence; without a session nothing is logged and OK is returned.
        /// Exceptions become Error, which makes HandleNewPollingState report false.
        /// </summary>
        private UniLockDBResult LogPollingChangedOperatorAction(dbSessionInfo sessionInfo, bool logStarted, bool logStopped)
        {
            var result = UniLockDBResult.OK;

            try
            {
                if (sessionInfo != null)
                {
                    if (logStarted)
                    {
                        var logEntry = new dbLogEntry(PollingLogNumber.OperatorActivatedPolling, sessionInfo)
                        {
                            OperatorLogObjectType = 78L,
                            ControlPointOid = 0,
                            ControlPointLid = 0
                        };

                        result = m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntry);
                    }
                    else if (logStopped)
                    {
                        var logEntry = new dbLogEntry(PollingLogNumber.OperatorDeActivatedPolling, sessionInfo)
                        {
                            OperatorLogObjectType = 78L,
                            ControlPointOid = 0,
                            ControlPointLid = 0
                        };

                        result = m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntry);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(ex.ToString());
                result = UniLockDBResult.Error;
            }

            return result;
        }

        private void HandleDatabaseOnNewMachine()
        {
            PollerStatus.PollingActive = false;
            PollerStatus.StatusNumber = PollerStatusEnum.OnNewMachine;
        }

        private void HandleUserActivatedPolling()
        {
            this.PollerStatus.StatusNumber = PollerStatusEnum.On;
            PollerStatus.PollingActive = true;
            PollerStatus.UserPollingActive = true;
        }

        private void HandleUserDeactivatedPolling()
        {
            this.PollerStatus.StatusNumber = PollerStatusEnum.OffByClient;
            PollerStatus.UserPollingActive = false;
        }

        /// <summary>
        /// Order matters: stored poller messages are queued first, then locality events are hooked,
        /// the surveillances created and maintenance jobs run. The setup data handler and checksum
        /// calculator come last, so checksum methods that go through them need this to have
        /// finished.
        /// </summary>
        private void Initialize()
        {
            LoadPollerMessages();
            CreateLocalitySaver();
            CreateValidityPeriodList();
            CreateExceptionSurveillance();
            CreateGroupAccessSurveillance();
            HandleMaintenanceJobs();
            m_ControlUnitSetupDataHandler = new ControlUnitSetupDataHandler(m_BizLayerFactory);
            m_ControlPointChecksumCalculator = new ControlPointChecksumCalculator(m_ControlUnitSetupDataHandler);
        }

        /// <summary>
        /// Registered as a timed task by removing any task with the same token before adding, as
        /// for the other surveillances.
        /// </summary>
        private void CreateGroupAccessSurveillance()
        {
            m_PersonGroupAccessSurveillance = new PersonGroupAccessSurveillance(
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Person,
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().SharedExceptionPeriod,
                m_EffectiveAccessRightsManipulator,
                PollerObjectsFinder,
                ServerToClientMessageHandler
            );

            // Add to timed tasks after every controlpoint has been read
            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Remove(m_PersonGroupAccessSurveillance.Token);

            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler()
                .Add(m_PersonGroupAccessSurveillance);
        }

        /// <summary>
        /// Re-queues poller messages persisted in the database, so messages not yet delivered
        /// before the last shutdown are sent again.
        /// </summary>
        private void LoadPollerMessages()
        {
            if (m_BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetOperationFactory()
                .GetDataManipulator().LoadPollerMessages(out var pollerMessageList) == UniLockDBResultEnums.Ok)
            {
                foreach (var pMsg in pollerMessageList)
                {
                    PollerMessageHandler.AddSingleLocalityMessage(pMsg);
                }
            }
        }

        /// <summary>
        /// Runs each pending maintenance job once and removes it afterwards; the jobs are copied to
        /// a list first so removing them during the loop is allowed. Job values not handled in the
        /// switch stay pending.
        /// </summary>
        private void HandleMaintenanceJobs()
        {
            List<PostMaintenancejob> jobs = m_PollerFactory.GetMaintenanceJobs().GetMaintenancejobs().ToList();

            foreach (var job in jobs)
            {
                switch (job)
                {
                    case PostMaintenancejob.SendAllSecurityLevelTimeTables:
                        SendSecurityLevelToAllDoors();
                        m_PollerFactory.GetMaintenanceJobs().RemoveMaintenanceJob(PostMaintenancejob.SendAllSecurityLevelTimeTables);
                        break;
                    case PostMaintenancejob.SendAllSpecialDayCalendars:
                        SendSpecialDayCalendarToAllDoors();
                        m_PollerFactory.GetMaintenanceJobs().RemoveMaintenanceJob(PostMaintenancejob.SendAllSpecialDayCalendars);
                        break;
                    case PostMaintenancejob.SendAllTimeTables:
                        SendAllTimeTablesToAllDoors();
                        m_PollerFactory.GetMaintenanceJobs().RemoveMaintenanceJob(PostMaintenancejob.SendAllTimeTables);
                        break;
                }
            }
        }

        private void SendSpecialDayCalendarToAllDoors()
        {
            foreach (var locality in PollerObjects.LiveData)
            {
                lock (locality)
                {
                    foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                    {
                        var msg = m_PollerMessageFactory.GetSpecialDayCalenderMessage(controlPoint.OID,
                            locality.OID);

                        PollerMessageHandler.AddSingleLocalityMessage(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Only control points with a security level table and time-controlled security get a
        /// message, matching the condition in CalculateChecksumSecurityLevel(LDControlPoint).
        /// </summary>
        private void SendSecurityLevelToAllDoors()
        {
            foreach (var locality in PollerObjects.LiveData)
            {
                lock (locality)
                {
                    foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                    {
                        if (controlPoint.SecurityLevelTimetableOID != 0 &&
                            controlPoint.TidsstyretSikkerhedsNiveauAktiv)
                        {
                            var msg =
                                m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(
                                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID);

                            PollerMessageHandler.AddSingleLocalityMessage(msg);
                        }
                    }
                }
            }
        }

        private void SendAllTimeTablesToAllDoors()
        {
            foreach (var locality in PollerObjects.LiveData)
            {
                lock (locality)
                {
                    foreach (LDControlPoint controlPoint in locality.Locality.ControlPoints)
                    {
                        var msg = m_PollerMessageFactory.GetAllTimeTablesMessage(controlPoint.OID,
                            controlPoint.LocalityOID);

                        PollerMessageHandler.AddSingleLocalityMessage(msg);
                    }
                }
            }
        }


        /// <summary>
        /// Unhooking first keeps a repeated Start from attaching the same handlers twice to the
        /// locality updater.
        /// </summary>
        private void CreateLocalitySaver()
        {
            UnHookLocalitySaverEvents();
            HookLocalitySaverEvents();
        }

        private void HookLocalitySaverEvents()
        {
            ObjectUpdaterHandler.Locality.StartNewPollingThread += StartNewPollingThread;
            ObjectUpdaterHandler.Locality.AddLocalityToExisitingThread += AddLocalityToExistingThread;
            ObjectUpdaterHandler.Locality.StopThread += StopThread;
            ObjectUpdaterHandler.Locality.SendPollingOnlineStatus +=
                ServerToClientMessageHandler.SendPollingOnlineStatus;
            ObjectUpdaterHandler.Locality.SendIPLocalityInfo +=
                ServerToClientMessageHandler.SendLocalityIPInfo;
            ObjectUpdaterHandler.Locality.ReconnectToLocality += ReconnectToLocality;
        }

        private void UnHookLocalitySaverEvents()
        {
            if (ObjectUpdaterHandler.Locality != null)
                ObjectUpdaterHandler.Locality.UnhookAllEvents();
        }

        /// <summary>
        /// Creates a poller thread for a locality unless one already serves its connection. Threads
        /// are keyed by the connection setup OID, and an existing one only gets the locality
        /// attached or refreshed. A new thread is continuous or time limited according to the
        /// polling method. It is started and added to the thread list only when the connection live
        /// data is found; otherwise it is not kept anywhere.
        /// </summary>
        private void StartNewPollingThread(ILocalityLiveData localityLiveData)
        {
            var threadExisted = AddLocalityToExistingThread(localityLiveData);

            if (threadExisted)
                return;

            PollerThreadBase workerThread;
            long controlUnitLocalityOid = localityLiveData.Locality.ConnectionSetup.OID;

            if (localityLiveData.PollingType == PollingMethod.Continuous)
            {
                workerThread = new PollerThreadContinuous(controlUnitLocalityOid, m_BizLayerFactory, m_EffectiveAccessRightsRepository);
            }
            else
            {
                workerThread = new PollerThreadTimeLimited(controlUnitLocalityOid, m_BizLayerFactory, m_EffectiveAccessRightsRepository, localityLiveData.Locality.ConnectionSetup.Name);
            }

            workerThread.ThreadEnded += PollerObjects.ThreadEnded;
            workerThread.IOResultUpdated += Thread_IOResultUpdated;

            var b = m_PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(
                localityLiveData.Locality.ConnectionSetup.OID, out var localityConnection);

            if (b)
            {
                workerThread.SetLiveData(localityLiveData, localityConnection, m_UpdateGeneratorContainer, false);
                workerThread.Start();
                PollerObjects.Add(workerThread);
            }
        }

        private void Thread_IOResultUpdated(ResultDataIOEvent ioResult)
        {
            IOResultUpdated?.Invoke(ioResult);
        }

        /// <summary>
        /// When not already started, logs the start, stops any leftover threads without logging,
        /// clears the thread list and starts a thread per locality. Timed localities report their
        /// next task to clients. The system test is then marked OK and State becomes Started. The
        /// state is re-sent and the firmware update timed task is invoked on every call, even when
        /// already started.
        /// </summary>
        private void StartThreads()
        {
            if (State != PollingStateEnum.Started)
            {
                LogPollingStarted();

                StopThreads(false);

                State = PollingStateEnum.Starting;

                ServerToClientMessageHandler.SendPollingState(State);
                PollerObjects.ClearThreadList();

                foreach (var localityLiveData in PollerObjects.LiveData)
                {
                    StartNewPollingThread(localityLiveData);

                    if (localityLiveData is LDLocalityTimed)
                    {
                        ServerToClientMessageHandler.SendLogEventString(
                            localityLiveData.OID,
                            localityLiveData.GetAwaitingNextTask(),
                            localityLiveData.Locality.ConnectionSetup.OID, 0
                        );
                    }
                }

                m_BizLayerFactory.GetBusinessLayerManager().SystemTest.OnTestUpdated(
                    UniLockSystemItem.Localities, SystemInfoItemStatus.Ok);

                State = PollingStateEnum.Started;
            }

            ServerToClientMessageHandler.SendPollingState(State);

            var taskSetup = new TimedTaskInvokeSetup(TimedTaskToken.UpdateProtocolV2(FirmwareUpdateType.All)
            );
            m_BizLayerFactory.GetTimedTaskFactory().GetTimedTaskHandler().Invoke(taskSetup);
        }

        private void LogPollingStarted()
        {
            dbLogEntry log = new dbLogEntry(PollingLogNumber.PC_PollingStarted);

            m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(log);
        }
        
        /// <summary>
        /// Returns true when an existing thread for the locality's connection took the locality,
        /// telling StartNewPollingThread not to create another thread.
        /// </summary>
        private bool AddLocalityToExistingThread(ILocalityLiveData liveData)
        {
            bool localityExistsAlready = false;
            
            var workerThread = GetExistingPollerThread(liveData);

            if (workerThread != null)
            {
                localityExistsAlready = workerThread.PollingMethod == PollingMethod.TimeLimited
                    ? AddGatewayToExistingTimeLimitedThread(liveData, workerThread)
                    : AddLocalityToExistingContinuousThread(liveData, workerThread);
            }

            return localityExistsAlready;
        }

        PollerThreadBase GetExistingPollerThread(ILocalityLiveData liveData)
        {
            return ThreadList.FirstOrDefault(tl =>
                tl.OID == liveData.Locality.ConnectionSetup.OID);
        }

        /// <summary>
        /// Returns true only when the thread already polls this locality, after copying its
        /// PollingAktiv flag; otherwise false, and StartNewPollingThread then creates another
        /// thread for the same connection. SingleOrDefault throws on more than one match, which the
        /// empty catch turns into false.
        /// </summary>
        private bool AddLocalityToExistingContinuousThread(ILocalityLiveData locality, PollerThreadBase workerThread)
        {
            try
            {
                var workerThreadLocality = workerThread.Localities.SingleOrDefault(l => l.OID == locality.OID);

                if (workerThreadLocality != null)
                {
                    // Gateway group can have a multi_login setting witch means that the localities PollerAktiv can be changed.
                    workerThreadLocality.PollingAktiv = locality.PollingAktiv;
                    return true;
                }
            }
            catch
            {
                // Do nothing!
            }

            return false;
        }

        /// <summary>
        /// Hands the locality to the time limited thread and returns true whenever the connection
        /// live data is found, whether or not the thread polled it before.
        /// </summary>
        private bool AddGatewayToExistingTimeLimitedThread(ILocalityLiveData liveData, PollerThreadBase workerThread)
        {
            bool localityExistsAlready = false;
            var b = PollerObjectsFinder.GetLocalityConnectionLiveData(
                liveData.Locality.ConnectionSetup.OID, out var localityConnection);

            if (b)
            {
                localityExistsAlready = true;
                workerThread.SetLiveData(liveData, localityConnection, m_UpdateGeneratorContainer, false);
            }

            return localityExistsAlready;
        }

        /// <summary>
        /// Errors during stopping are traced and swallowed, so State may remain Stopping if an
        /// exception interrupts StopThreads_exe.
        /// </summary>
        private void StopThreads(bool log = true)
        {
            try
            {
                StopThreads_exe(log);
            }
            catch(Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }
        }

        /// <summary>
        /// Logs the stop only if polling was started or starting. Every thread is then stopped in
        /// reverse order and waited for, and the list is cleared. Each locality gets a stop notice,
        /// the system test is marked as an error, and State moves through Stopping to Stopped, with
        /// clients told of both states.
        /// </summary>
        private void StopThreads_exe(bool log)
        {
            if (log)
            {
                if (State == PollingStateEnum.Started || State == PollingStateEnum.Starting)
                {
                    dbLogEntry logEntry = new dbLogEntry(PollingLogNumber.PC_PollingStopped);
                    m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntry);
                }
            }

            State = PollingStateEnum.Stopping;
            ServerToClientMessageHandler.SendPollingState(State);
            // StopThread only starts each Stop on the pool, so threads shut down in parallel and
            // the wait below does the blocking.
            for (int i = ThreadList.Count - 1; i >= 0; i--)
            {
                StopThread(ThreadList[i]);
            }

            WaitForAllThreadsToStop();

            ThreadList.Clear();

            foreach (var locality in PollerObjects.LiveData)
            {
                ServerToClientMessageHandler.SendLogEventString(locality.OID, "Polling stoppet",
                    locality.Locality.ConnectionSetup.OID, 0);
            }

            m_BizLayerFactory.GetBusinessLayerManager().SystemTest.OnTestUpdated(
                UniLockSystemItem.Localities, SystemInfoItemStatus.Error);

            State = PollingStateEnum.Stopped;

            ServerToClientMessageHandler.SendPollingState(State);
        }

        /// <summary>
        /// Walks the list by index through GetThread, so a list that shrinks while waiting ends the
        /// loop instead of throwing.
        /// </summary>
        private void WaitForAllThreadsToStop()
        {
            int ind = 0;

            while (GetThread(ind, out var thread))
            {
                WaitForThreadToStop(thread);
                ind++;
            }
        }

        /// <summary>
        /// Returns false once the index is past the end; an exception while reading the list is
        /// traced and also gives false.
        /// </summary>
        private bool GetThread(int threadNo, out PollerThreadBase thread)
        {
            bool b = false;

            thread = null;

            try
            {
                if (threadNo < ThreadList.Count)
                {
                    thread = ThreadList[threadNo];
                    b = true;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceWarningWithMethodInfo(e.ToString());
            }

            return b;
        }

        /// <summary>
        /// No timeout: returns only once the thread reports IsStopped, checking every 20
        /// milliseconds.
        /// </summary>
        private void WaitForThreadToStop(PollerThreadBase thread)
        {
            while (thread.IsStopped == false)
            {
                Thread.Sleep(20);
            }
        }

        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            m_BizLayerFactory.GetBusinessLayerManager().ActivityLogFactoryHandler.PCLog
                .CreatePollerLog(PollingLogNumber.TimeChangeDetected, null, null, true);
        }

        /// <summary>
        /// Maps a timetable exception function to its byte: 0 for use in the security level table,
        /// 1 for use in the gateway timetable, the other table's object number with 0x80 set, or
        /// the mapped special day value with 0xF0 set. Example: object number 3 gives 0x83, and a
        /// period type of 9 maps to 11, giving 0xFB. An unknown other table or an unlisted function
        /// gives 0.
        /// </summary>
        private byte GetExceptionFunctionTimetable(ExceptionFunctionTimetable exceptionFunctionTimetable, long gatewayOid)
        {
            switch (exceptionFunctionTimetable.FunctionType)
            {
                case TimetableFunction.UsePeriodInSecurityLevelTimetable: // Brug I sikkerhedsnivautabellen
                    return 0;
                case TimetableFunction.UsePeriodInGatewayTimetable: //Brug i tidstabel
                    return 1;
                case TimetableFunction.UsePeriodInAnotherTimetable:
                {
                    bool foundObjectNumber = this.LocalityNumbers
                        .FindLS10ObjectNumber(UniLockObjectType.TimeTable,
                            gatewayOid, exceptionFunctionTimetable.OtherTimetableOid,
                            out var returnData);
                    if (foundObjectNumber)
                    {
                        return (byte)(returnData | 0x80);
                    }

                    break;
                }
                case TimetableFunction.UseSpecialDayCalendarPeriod:
                {
                    return (byte)(SpecialDayToControlPointValue(exceptionFunctionTimetable.PeriodType) | 0xf0);
                }
            }

            return 0;
        }

        /// <summary>
        /// Maps a security timetable exception function to its byte: the security level itself, the
        /// referenced table's slot minus one with 0x80 set, or the mapped special day value with
        /// 0xF0 set. Example: a table in slot 2 gives 0x81. A table missing from the dictionary or
        /// an unlisted function gives 0.
        /// </summary>
        private byte GetExceptionFunctionSecurityTimetable(
            ExceptionFunctionSecurityTimetable exceptionFunctionSecurityTimetable,
            Dictionary<long, byte> usedTimetables)
        {
            switch (exceptionFunctionSecurityTimetable.FunctionType)
            {
                case SecurityTimetableFunction.UseSecurityLevel:
                    return (byte) exceptionFunctionSecurityTimetable.SecurityLevel;
                case SecurityTimetableFunction.UsePeriodInTimetable:
                {
                    if (usedTimetables.ContainsKey(exceptionFunctionSecurityTimetable.OtherTimetableOid))
                    {
                        return (byte) ((usedTimetables[exceptionFunctionSecurityTimetable.OtherTimetableOid] - 1) |
                                       0x80);
                    }

                    break;
                }
                case SecurityTimetableFunction.UseSpecialDayCalendarPeriod:
                {
                    return (byte) (SpecialDayToControlPointValue(exceptionFunctionSecurityTimetable.PeriodType) | 0xf0);
                }
            }

            return 0;
        }

        private byte GetExceptionFunctionSpecialDayCalendar(
            ExceptionFunctionSpecialDayCalendar exceptionFunctionSpecialDayCalendar)
        {
            if (exceptionFunctionSpecialDayCalendar.FunctionType ==
                SpecialDayCalendarFunction.UseSpecialDayCalendarPeriod)
            {
                return (byte) (SpecialDayToControlPointValue(exceptionFunctionSpecialDayCalendar.PeriodType) | 0xf0);
            }

            return 0;
        }

        /// <summary>
        /// The OID's type decides which table kind is loaded; a failed load or any other type
        /// returns false with an empty list, never null.
        /// </summary>
        private bool GetTimetableExceptions(out List<TimetableException> timetableExceptions,
            long timetableId)
        {
            if (UniLockOID.GetTypeFromOID(timetableId) == UniLockObjectType.TimeTable &&
                m_BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().Timetable
                    .Load(out Timetable timetable, timetableId).IsOk)
            {
                timetableExceptions = timetable.TimetableExceptions;

                return true;
            }

            if (UniLockOID.GetTypeFromOID(timetableId) == UniLockObjectType.SecurityLevelTimetable &&
                GetSecurityLevelTimetable(out var timetableSl, timetableId))
            {
                timetableExceptions = timetableSl.SecurityTimetableExceptions;

                return true;
            }

            timetableExceptions = new List<TimetableException>();

            return false;
        }

        /// <summary>
        /// Returns the loaded timetable or security level timetable as its special day setup, or
        /// null when the type is neither or the load fails.
        /// </summary>
        private ISpecialDayCalendarSetup GetSpecialDayCalendarSetup(long tableOID)
        {
            var uniLockObjectType = UniLockOID.GetTypeFromOID(tableOID);

            switch (uniLockObjectType)
            {
                case UniLockObjectType.TimeTable:
                    if (m_DatabaseFactory.GetDataManipulationFactory()
                        .Timetable.Load(out var timetable, tableOID).IsOk)
                    {
                        return timetable;
                    }

                    break;

                case UniLockObjectType.SecurityLevelTimetable:
                    if (m_DatabaseFactory.GetDataManipulationFactory()
                        .SecurityLevelTimetable.Load(out var securityTimetable, tableOID).IsOk)
                    {
                        return securityTimetable;
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Falls back to a new, empty calendar when there is no setup, the table does not use a
        /// special day calendar, or the load fails. When the load reports an empty result, whatever
        /// it placed in specialDayCalendar is returned.
        /// </summary>
        private SpecialDayCalendar LoadSpecialDayCalendar(ISpecialDayCalendarSetup setup)
        {
            SpecialDayCalendar specialDayCalendar = null;

            var successfulLoad = setup != null
                                 && setup.UseSpecialDayCalendar && m_DatabaseFactory
                                     .GetDataManipulationFactory()
                                     .SpecialDayCalendar.Load(out specialDayCalendar,
                                         setup.SpecialDayCalendarOid).IsOkOrEmptyResult == true;

            return successfulLoad ? specialDayCalendar : new SpecialDayCalendar();
        }
        /// <summary>
        /// Runs on the finalizer thread: stops the calculation task handler and removes the license
        /// handler registered in the constructor, so license updates stop reaching this instance.
        /// </summary>
        ~PollerEngine()
        {
            //Handle leaking event trouble
            StopCalculationTasksHandler();
            ULLicense.RemoveLicenseFileUpdatedHandler(HandleLicenseFileUpdated);
        }
        #endregion
    }
}
