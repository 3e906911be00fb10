/*
 * Manages the system's license records and works out which program rights the current license
 * grants. Save makes a license the single active record inside a transaction, logs an operator
 * action and updates the in-memory ULLicense instance. It then, outside the transaction, pushes
 * the change to the poller engine, area monitoring and, if asked, to clients. GetRights loads a
 * license, reads its configuration through ProgramLicense and compares object counts with the
 * granted rights, setting demo flags and reasons on the CfgInformation. It also counts demo days
 * down once per day, logs changes of demo mode and saves the license when something changed. Save,
 * Load and GetRights catch exceptions, trace them and return a result value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License;
using static Syvoto.UniLock.Common.Types.DataContracts.SystemStatus.SystemStatusInfo;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class LicenseManipulator : ILicenseManipulator
    {
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ILicenseRepository m_LicenseRepository;
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        private readonly IPersistenceFactories m_PersistFactories;

        /// <summary>
        /// Null dependencies are rejected at once; the transaction scope factory and persistence
        /// factories are created here, not injected.
        /// </summary>
        public LicenseManipulator(IBusinessLayerFactory bizLayerFactory, ILicenseRepository licenseRepository, IAreaMonitoringLogic areaMonitoringLogic)
        {
            m_BizLayerFactory = bizLayerFactory ?? throw new ArgumentNullException(nameof(bizLayerFactory));
            m_LicenseRepository = licenseRepository ?? throw new ArgumentNullException(nameof(licenseRepository));
            m_AreaMonitoringLogic = areaMonitoringLogic ?? throw new ArgumentNullException(nameof(areaMonitoringLogic));
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
        }

        #region ILicenseManipulator

        /// <summary>
        /// Does nothing and returns OK when the databases are not ready. The repository save and
        /// the operator log run in one transaction. The poller, monitoring and client notifications
        /// happen only after it commits, so a failure there is traced but leaves the saved license
        /// in place.
        /// </summary>
        public UniLockDBResult Save(dbLicense license, bool updatePollingState, PollingStatusEnum newPollingState, bool notifyClients, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                if (m_BizLayerFactory.GetSystemStatus().SystemStatus.IsDatabasesReady())
                {
                    // Snapshot of the license info before the change, taken first so
                    // UpdateLicenseRights can compare old rights with the new ones.
                    LicenseInfoContainer oldLicenseInfo = new LicenseInfoContainer(ULLicense.Instance.LicenseInfo);

                    using (TransactionScope transScope = m_TransactionScopeFactory.Get())
                    {
                        // Returning here disposes the scope without Complete, so the ambient
                        // transaction rolls back.
                        if ((result = SaveActiveLicense(license)).IsOk == false)
                        {
                            return result;
                        }

                        // Save log
                        dbOperatorAction operatorAction = new dbOperatorAction(PollingLogNumber.LicenseUpdate, UniLockObjectType.License);

                        ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(operatorAction, sessionInfo, saveToLog, showLog);

                        // Save license to me
                        ULLicense.Instance.LicenseInfo.LicenseAndFileInfo = license;

                        // Must stay the last step in the scope; without it, disposal rolls back
                        // both the license save and the operator log.
                        transScope.Complete();
                    }

                    // The poller is optional; when no engine is available, only monitoring and
                    // clients learn of the change.
                    if (m_BizLayerFactory.GetPollerFactory().IsEngineAvailable)
                    {
                        // Update polling service with new license
                        m_BizLayerFactory.GetPollerFactory().GetPollerEngine().UpdateLicenseRights(oldLicenseInfo);

                        // Update polling state in order to get new license installed in controlpoints connected
                        m_BizLayerFactory.GetPollerFactory().GetPollerEngine().SetPollingState(newPollingState, null);
                    }

                    // Update monitoring module with new license
                    m_AreaMonitoringLogic.HandelLicenseUpdate();

                    // Clients get a generic "all License objects updated" message rather than the
                    // license itself.
                    if (notifyClients)
                    {
                        // Notify client about change
                        m_BizLayerFactory.GetServerToClientMessageHandler().SendAllObjectsChangedMessage(UniLockObjectType.License, ObjectChangedEvent.Updated);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the readiness check, the save or the notifications becomes a
                // Save-action result for the License object type.
                result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ExceptionType, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.License));
                SyvotoTrace.Tracer.TraceError("LicenseManipulator::Save  Exception  {0}", e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Returns the repository's active license. The out value is preset to an empty dbLicense,
        /// so a repository exception thrown before assignment still leaves the caller with a
        /// non-null object.
        /// </summary>
        public UniLockDBResult Load(out dbLicense license)
        {
            license = new dbLicense();
            UniLockDBResult result;

            try
            {
                result = m_LicenseRepository.LoadActive(out license);
            }
            catch (Exception e)
            {
                result = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.ExceptionType, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.License));
                SyvotoTrace.Tracer.TraceError("LicenseManipulator::Load  Exception  {0}", e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Runs three steps in order: load the license and its configuration, check rights and
        /// violations, then log demo-mode changes. It saves the license if any step asked for it.
        /// The result starts as BadCfgLicenseSwNr, so that value is returned when loading fails
        /// before GetCfgFileName sets it. licenseInfo may be replaced by the stored copy, and
        /// exceptions are only traced.
        /// </summary>
        public LicenseResult GetRights(ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, out CfgInformation cfgInfo, out CfgFileInfo fileInfo)
        {
            LicenseResult result = LicenseResult.BadCfgLicenseSwNr;
            rights = new List<ProgramRight>();
            cfgInfo = new CfgInformation();
            fileInfo = new CfgFileInfo();

            try
            {
                /* Check license */

                LoadLicense(ref result, ref licenseInfo, ref cfgSoftware, out cfgInfo, out fileInfo, out ProgramLicense programLicense, out CfgInformation oldCfgInfo);

                // May set saveLicense when the demo day counter drops or when
                // ProgramLicense.GetRights requests it.
                CheckForLicenseViolations(ref result, out bool saveLicense, ref cfgSoftware, out rights, licenseInfo, cfgInfo, programLicense);

                // Forces saveLicense to true whenever the Demo bit differs from its value just
                // after loading.
                LogLicenseDemoModeReasons(ref saveLicense, licenseInfo, cfgInfo, oldCfgInfo);

                if (saveLicense)
                {
                    // The save result is ignored here, and the write runs outside any transaction.
                    // The log is recorded under the built-in system operator, with both log flags
                    // off.
                    SaveActiveLicense(licenseInfo);
                    ((IDataManipulationHandlerInternal)m_BizLayerFactory.GetBusinessLayerManager().DataManipulation).OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.LicenseUpdate, UniLockObjectType.License), new dbSessionInfo((DomOperator)SystemOperator.Instance, (DomOperatorGroup)BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULServerCustomer), false, false);
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LicenseManipulator::GetRights  Exception  {0}", e.ToString());
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Makes activeLicense the only active record and writes the whole set back in one SaveAll
        /// call. Records are matched on LicenseNumber alone. An unknown number counts as a new
        /// install and stamps both install and demo start dates. A known number drops every stored
        /// copy with that number, and turns on day handling when the new record has fewer days left
        /// than the stored one. Example: stored 10, incoming 9, so handleDemo is true.
        /// </summary>
        private UniLockDBResult SaveActiveLicense(dbLicense activeLicense)
        {
            m_LicenseRepository.LoadAll(out List<dbLicense> allLicenses);

            dbLicense inMem = allLicenses.FirstOrDefault(n => n.LicenseNumber == activeLicense.LicenseNumber);
            bool handleDemo = false;
            DateTime now = DateTime.Now;

            if (inMem == null)
            {
                // New License
                activeLicense.InstallDateTime = now; //Date when license is installed in the system
                activeLicense.DemoStartDate = now;
            }
            else
            {
                allLicenses.RemoveAll(l => l.LicenseNumber == activeLicense.LicenseNumber);

                // Old License
                if (activeLicense.NumberOfDaysLeft < inMem.NumberOfDaysLeft)
                {
                    handleDemo = true;
                }

            }

            // Every other stored license is turned off before the new one is added, so exactly one
            // record ends up with Active set.
            foreach (dbLicense license in allLicenses)
            {
                license.Active = false;
            }

            activeLicense.Active = true;
            allLicenses.Add(activeLicense);

            // When handleDemo is set, each license, including the new active one, that still has
            // days left and was last used before today loses one day. The DemoLastDateUsed date
            // stops a second decrement on the same day.
            foreach (dbLicense license in allLicenses)
            {
                if (handleDemo && license.NumberOfDaysLeft > 0)
                {
                    // Update number of days left if not done today
                    if (license.DemoLastDateUsed.Date < now.Date)
                    {
                        license.NumberOfDaysLeft--;
                        license.DemoLastDateUsed = now;
                    }
                }
            }

            if (allLicenses.Any() == false)
            {
                return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ExceptionType, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.License));
            }

            // Saving the full list persists the deactivation of the other licenses together with
            // the new active one.
            UniLockDBResult result = m_LicenseRepository.SaveAll(allLicenses);

            if (result.IsOk == false)
            {
                // A failed save is re-wrapped with only its result code, the Save action and the
                // License object info.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.License));
            }

            return result;
        }

        /// <summary>
        /// Resolves the license, then lets ProgramLicense find the configuration file for the
        /// software number. That call sets the result and may replace cfgInfo and fileInfo. If
        /// anything throws, the result keeps the caller's value.
        /// </summary>
        private void LoadLicense(ref LicenseResult result, ref dbLicense licenseInfo, ref CfgSoftware cfgSoftware, out CfgInformation cfgInfo, out CfgFileInfo fileInfo, out ProgramLicense license, out CfgInformation oldCfgInfo)
        {
            license = new ProgramLicense();
            cfgInfo = new CfgInformation();
            fileInfo = new CfgFileInfo();

            try
            {
                GetLicense(ref licenseInfo);

                byte softwareNumber = cfgSoftware.PCSNumber;

                result = license.GetCfgFileName(licenseInfo, ref cfgInfo, softwareNumber, out fileInfo, false);
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LicenseManipulator::LoadLicense  Exception  {0}", e.ToString());
            }

            // Copied after the try so it is always set. It holds the status as loaded, before the
            // violation checks, and LogLicenseDemoModeReasons compares against it.
            oldCfgInfo = new CfgInformation(cfgInfo);
        }

        /// <summary>
        /// A null license means "use the active one", and the repository's result is not checked.
        /// Otherwise the stored record matching both number and key replaces the argument. If none
        /// is found, the caller's object is kept but marked inactive and not demo.
        /// </summary>
        private void GetLicense(ref dbLicense license)
        {
            if (license == null)
            {
                m_LicenseRepository.LoadActive(out dbLicense rightLicense);
                license = rightLicense;
            }
            else
            {
                if (m_LicenseRepository.LoadSpecific(out dbLicense specificLicense, license.LicenseNumber, license.LicenseKey).IsOk)
                {
                    license = specificLicense;
                }
                else
                {
                    license.Active = false;
                    license.IsDemo = false;
                }
            }
        }

        /// <summary>
        /// Turns the load result into license flags and rights. It starts with saveLicense false
        /// and an empty rights list, so any early failure reports no rights.
        /// </summary>
        private void CheckForLicenseViolations(ref LicenseResult result, out bool saveLicense, ref CfgSoftware cfgSoftware, out List<ProgramRight> rights, dbLicense licenseInfo, CfgInformation cfgInfo, ProgramLicense license)
        {

            rights = new List<ProgramRight>();
            saveLicense = false;

            try
            {
                // A Demo load result only adds Imperfect here; the non-Ok branch below adds the
                // Demo flag too.
                if (result == LicenseResult.Demo)
                {
                    cfgInfo.Status |= LicenseFlags.Imperfect;
                }

                if (result == LicenseResult.Ok)
                {
                    // Each later step runs only while the result stays Ok: read the config file,
                    // then customer strings, vendor strings and finally the rights.
                    result = license.ReadCfgFile(cfgInfo.CfgFilePath);

                    if (result == LicenseResult.Ok)
                    {
                        // A stored license already marked demo keeps the Demo flag even if the
                        // file reads correctly.
                        if (licenseInfo.IsDemo)
                        {
                            cfgInfo.Status |= LicenseFlags.Demo;
                            cfgInfo.DemoReason |= DemoReasonFlags.DemoNotActivated;

                        }

                        result = license.GetCustomerStrings(licenseInfo.LicenseNumber, licenseInfo.LicenseKey, out CustomerStringContainer customerStringContainer);
                        if (result == LicenseResult.Ok)
                        {
                            cfgInfo.CustomerStrings = customerStringContainer;

                            result = license.GetVendorStrings(licenseInfo.LicenseNumber, out VendorStringContainer vendorStringContainer);
                            if (result == LicenseResult.Ok)
                            {
                                cfgInfo.VendorStrings = vendorStringContainer;
                                result = license.GetRights(licenseInfo, cfgSoftware, cfgInfo, out rights, out saveLicense);
                            }
                        }
                        else
                        {
                            // Bad customer strings mark the configuration as both imperfect and
                            // demo.
                            cfgInfo.Status |= LicenseFlags.Imperfect;
                            cfgInfo.Status |= LicenseFlags.Demo;
                        }
                    }

                    // Also runs when reading the file or strings failed. In that case rights is
                    // still empty: the control point limit is not checked, but the default limits
                    // below apply.
                    if (cfgSoftware.PCSNumber == (byte)SoftwareNumber.ULServerCustomer)
                    {
                        //Check Controlpoint
                        bool existGRMax = false;
                        bool existOPMax = false;
                        bool existSDMax = false;

                        // Only MaxCP carries a limit checked against its value. The other three
                        // rights, if present at all, switch off the fixed default checks.
                        foreach (ProgramRight right in rights)
                        {
                            switch (right.RightID)
                            {
                                case LicenseRight.MaxCP:
                                    CheckForViolationOfMaxControlPointCount(cfgInfo, right.RightValue);
                                    break;

                                case LicenseRight.MaxGR:
                                    existGRMax = true;
                                    break;

                                case LicenseRight.MaxOP:
                                    existOPMax = true;
                                    break;

                                case LicenseRight.MaxSpecialDaysCalendars:
                                    existSDMax = true;
                                    break;
                            }
                        }

                        if (existGRMax == false)
                        {
                            CheckForViolationOfExtraGateways(cfgInfo);
                        }

                        if (existOPMax == false)
                        {
                            CheckForViolationOfManyOperators(cfgInfo);
                        }

                        if (existSDMax == false)
                        {
                            CheckForViolationOfMoreSpecialDayCalendars(cfgInfo);
                        }
                    }
                }

                // Any non-Ok outcome puts the program in demo mode.
                if ((result != LicenseResult.Ok))
                {
                    cfgInfo.Status |= LicenseFlags.Demo;  //violations must flag demo too

                    if (result == LicenseResult.NotActivated)
                    {
                        cfgInfo.DemoReason |= DemoReasonFlags.ViolationDongleNotActivated;  //demo reasons
                    }
                }

                // A license number of zero is reported with the MissingLicense reason.
                if (licenseInfo.LicenseNumber == 0)  // demo license
                {
                    cfgInfo.DemoReason |= DemoReasonFlags.MissingLicense; // demo reasons
                    cfgInfo.LastUpgradeDate = DateTime.MaxValue;
                }



                // Demo days drop at most once per calendar day. Example: last used yesterday with
                // 3 days left gives 2, and the license is marked for saving; a second call the
                // same day changes nothing. Going from 1 to 0 sets OutOfDays in that same call.
                if ((cfgInfo.Status & LicenseFlags.Demo) == LicenseFlags.Demo)
                {
                    // check how many days that are left if the program should run in demo mode and the day
                    DateTime timeNow = DateTime.Now;

                    if (licenseInfo.DemoLastDateUsed.Date != timeNow.Date)
                    {
                        licenseInfo.DemoLastDateUsed = timeNow;

                        if (licenseInfo.NumberOfDaysLeft > 0)
                        {
                            licenseInfo.NumberOfDaysLeft--;
                            saveLicense = true;
                        }
                    }

                    if (licenseInfo.NumberOfDaysLeft <= 0)
                    {
                        // Out of days!
                        cfgInfo.Status |= LicenseFlags.OutOfDays;
                    }

                    // IsDemo is made to match the Demo status bit, and it is persisted with the
                    // license if a save follows.
                    licenseInfo.IsDemo = true;
                }
                else
                {
                    licenseInfo.IsDemo = false;
                }
            }
            catch (Exception e)
            {
                SyvotoTrace.Tracer.TraceError("LicenseManipulator::CheckForLicenseViolations  Exception  {0}", e.ToString());
            }

        }

        /// <summary>
        /// Acts only when the Demo bit differs between the loaded and the checked status. It writes
        /// one activity log entry for each set flag among Imperfect, Expired and OutOfDays, and one
        /// Demo-state entry for each set demo reason. saveLicense is set before the try, so the
        /// license is saved even if logging fails. Example: a switch into demo with OutOfDays and
        /// MissingLicense gives two entries.
        /// </summary>
        private void LogLicenseDemoModeReasons(ref bool saveLicense, dbLicense licenseInfo, CfgInformation cfgInfo, CfgInformation oldCfgInfo)
        {
            // Create activity log if demo mode changed
            if ((oldCfgInfo.Status & LicenseFlags.Demo) != (cfgInfo.Status & LicenseFlags.Demo))
            {
                saveLicense = true;

                // Only log demo mode changes
                try
                {
                    SyvotoTrace.Tracer.TraceInformation("LicenseManipulator::LogLicenseDemoModeReasons  IsDemo={0} Status={1} DemoReason={2}", licenseInfo.IsDemo, cfgInfo.Status, cfgInfo.DemoReason);

                    foreach (LicenseFlags licenseFlag in new[] { LicenseFlags.Imperfect, LicenseFlags.Expired, LicenseFlags.OutOfDays })
                    {
                        if (cfgInfo.Status.HasValue(licenseFlag))
                        {
                            dbLogEntry logLicenseEntry = new dbLogEntry { SaveLog = true, LogNumber = PollingLogNumber.LicenseInfo, LicenseIsDemo = licenseInfo.IsDemo, LicenseState = (int)licenseFlag };
                            m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logLicenseEntry);
                        }
                    }

                    LicenseFlags demoFlag = LicenseFlags.Demo;

                    foreach (DemoReasonFlags demoReasonFlag in new[] { DemoReasonFlags.DemoNotActivated, DemoReasonFlags.ManyControlPoints, DemoReasonFlags.ExtraGateways, DemoReasonFlags.MissingLicense, DemoReasonFlags.OldHardware, DemoReasonFlags.ViolationDongleNotActivated, DemoReasonFlags.TooManyOperators, DemoReasonFlags.MoreSpecialDayCalendars })
                    {
                        if (cfgInfo.DemoReason.HasValue(demoReasonFlag))
                        {
                            dbLogEntry licenseDemoReason = new dbLogEntry { SaveLog = true, LogNumber = PollingLogNumber.LicenseInfo, LicenseIsDemo = licenseInfo.IsDemo, LicenseState = (int)demoFlag };
                            // The reason goes in a number value, because LicenseState on these
                            // entries always holds the Demo flag.
                            licenseDemoReason.SetNumberValue(ElementNumberValues.DemoReason, (int)demoReasonFlag);
                            m_BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(licenseDemoReason);
                        }
                    }
                }
                catch (Exception e)
                {
                    SyvotoTrace.Tracer.TraceError("LicenseManipulator::LogLicenseDemoModeReasons  Exception  {0}", e.ToString());
                }
            }
        }

        #region Violation Checks

        /// <summary>
        /// Counts stored control points against the right's value; equal is allowed. Example: a
        /// limit of 10 with 11 control points sets Demo and ManyControlPoints.
        /// </summary>
        private void CheckForViolationOfMaxControlPointCount(CfgInformation cfgInfo, int maxControlPointCount)
        {
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralObject.GetObjectCount(out int objectCount, UniLockObjectType.ControlPoint);

            if (objectCount > maxControlPointCount)
            {
                cfgInfo.Status |= LicenseFlags.Demo;
                cfgInfo.DemoReason |= DemoReasonFlags.ManyControlPoints;
            }
        }

        /// <summary>
        /// Default used when no MaxGR right exists: more than one external control machine means
        /// demo.
        /// </summary>
        private void CheckForViolationOfExtraGateways(CfgInformation cfgInfo)
        {
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralObject.GetObjectCount(out int objectCount, UniLockObjectType.ExternalControlMachine);

            if (objectCount > 1)
            {
                cfgInfo.Status |= LicenseFlags.Demo;
                cfgInfo.DemoReason |= DemoReasonFlags.ExtraGateways;
            }
        }

        /// <summary>
        /// Default used when no MaxOP right exists: more than two operators means demo.
        /// </summary>
        private void CheckForViolationOfManyOperators(CfgInformation cfgInfo)
        {
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralObject.GetObjectCount(out int objectCount, UniLockObjectType.Operator);

            if (objectCount > 2)
            {
                cfgInfo.Status |= LicenseFlags.Demo;
                cfgInfo.DemoReason |= DemoReasonFlags.TooManyOperators;
            }
        }

        /// <summary>
        /// Default used when no MaxSpecialDaysCalendars right exists: more than one special-days
        /// calendar means demo.
        /// </summary>
        private void CheckForViolationOfMoreSpecialDayCalendars(CfgInformation cfgInfo)
        {
            m_BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralObject.GetObjectCount(out int objectCount, UniLockObjectType.SpecialDaysCalendar);

            if (objectCount > 1)
            {
                cfgInfo.Status |= LicenseFlags.Demo;
                cfgInfo.DemoReason |= DemoReasonFlags.MoreSpecialDayCalendars;
            }
        }

        #endregion
    }
}
