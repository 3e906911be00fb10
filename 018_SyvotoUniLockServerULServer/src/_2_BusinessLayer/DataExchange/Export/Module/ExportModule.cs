/*
 * Keeps one driver engine for each active export driver setup. Each engine is paired with a task
 * generator registered in the injected factory, and the module relays the drivers' write-failure
 * and action events to its own subscribers. Construction and every re-initialisation (new setups
 * or an updated poller account) first stop and detach the current drivers. They then rebuild the
 * list from the stored setups, loading a poller account for each setup from its receiver channel.
 * Test looks up a driver by setup OID and Sync is passed straight to the task generator factory.
 * Stop runs the stop sequence on a background task, while Terminate tears the drivers down on the
 * caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using System.Threading.Tasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module
{
    public class ExportModule : object, IActionInformer
    {
        /// <summary>
        /// Raised with the destination and failure count whenever any current driver reports a
        /// write failure; it is forwarded from OnWriteFailed.
        /// </summary>
        public event Action<string, int> WriteFailed; //destination, WriteFailedCount

        private readonly ITaskGeneratorFactory m_TaskGeneratorFactory;
        private readonly IPollerObjectsFinder m_PollerObjectsFinder;
        /// <summary>
        /// Replaced as a whole by InitDrivers; it is null only before the first Init, which is why
        /// StopDrivers and TerminateDrivers check it.
        /// </summary>
        private List<IDriverEngine> m_Drivers;
        /// <summary>
        /// Kept together with the poller account manipulator so the parameterless Init can rebuild
        /// all drivers later, for example after a poller account update.
        /// </summary>
        private List<ExportDriverSetup> m_ExportDriverSetups;
        private IPollerUserAccountManipulator m_PollerAccountManipulator;
        
        public event ActionPerformedDelegate ActionPerformed;
        
        public ExportModule(List<ExportDriverSetup> exportDriverSetups, IPollerUserAccountManipulator pollerAccountManipulator,
            ITaskGeneratorFactory taskGeneratorFactory, IPollerObjectsFinder pollerObjectsFinder)
        {
            // Only this dependency is null-checked: a null task generator factory throws
            // ArgumentException, while the poller objects finder is stored as given and later
            // passed to ExportFactory.
            m_TaskGeneratorFactory = taskGeneratorFactory ?? throw new ArgumentException("exportTaskGeneratorFactory is null");
            m_PollerObjectsFinder = pollerObjectsFinder;

            // On this first call m_Drivers is still null, so the stop step does nothing and only
            // the build runs.
            Init(exportDriverSetups, pollerAccountManipulator);
        }

        #region Properties

        public int DriverCount { get { return m_Drivers.Count; } }

        /// <summary>
        /// Sums the task counts of all current drivers; for example, two drivers holding 3 and 5
        /// tasks give 8.
        /// </summary>
        public int TaskCount
        {
            get
            {
                int count = 0;
                foreach (IDriverEngine driver in m_Drivers)
                {
                    count += driver.TaskCount;
                }
                return count;
            }
        }

        #endregion Properties


        #region BasicFunction

        public void Test(long setupOid)
        {
            // Null when no current driver has this setup OID, which includes inactive setups and
            // setups whose factory returned nothing; that case is only traced.
            IDriverEngine driverEngine = GetDriver(setupOid);
            if (driverEngine != null)
            {
                driverEngine.Test();
            }
            else
            {
                SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo($"Driver for test not found. OID: {setupOid}"));
            }
        }

        public void Init(List<ExportDriverSetup> exportDriverSetups, IPollerUserAccountManipulator pollerAccountManipulator)
        {
            m_ExportDriverSetups = exportDriverSetups;
            m_PollerAccountManipulator = pollerAccountManipulator;
            Init();
        }

        public void Stop()
        {
            // The returned Task is not awaited, so Stop returns before the drivers have stopped,
            // and any failure is only traced inside StopDrivers.
            Task.Factory.StartNew(StopDrivers);
        }

        public void Terminate()
        {
            // Unlike StopDrivers, no stop is attempted first; each driver is terminated and
            // detached at once, on the caller's thread.
            TerminateDrivers();
        }

        public void OnPollerUserAccountUpdated(PollerUserAccount pollerAccount)
        {
            // The passed account is not used; every driver is rebuilt, and each reloads its
            // account through the stored manipulator.
            Init();
        }

        #endregion BasicFunction

        #region Sync
        /// <summary>
        /// Sync the data in the export driver.
        /// Update and/or rewrite the data.
        /// </summary>
        public bool Sync(long setupOid, ExportChannelType channelType)
        {
            // Delegated without checking that a driver exists for the OID; the result is whatever
            // the task generator factory reports.
            return m_TaskGeneratorFactory.Sync(setupOid, channelType);
        }
        #endregion Sync



        #region Init

        private void Init()
        {
            // Stopping first detaches the old drivers' event handlers and removes their task
            // generators; without it the old drivers would stay subscribed and registered
            // alongside the new ones.
            StopDrivers();
            InitDrivers(m_ExportDriverSetups, m_PollerAccountManipulator);
        }

        #endregion Init


        #region Stop

        private void StopDrivers()
        {
            try
            {
                if (m_Drivers != null)
                {
                    foreach (IDriverEngine driver in m_Drivers)
                    {
                        // A driver whose Stop(2000) returns false is terminated instead; either
                        // way it is detached afterwards.
                        if (!driver.Stop(2000))
                        {
                            driver.Terminate();
                        }
                        ClearDriver(driver);
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception from any driver ends the loop and is traced rather than rethrown,
                // so Init still goes on to build the new drivers.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }


        private void TerminateDrivers()
        {
            try
            {
                if (m_Drivers != null)
                {
                    foreach (IDriverEngine driver in m_Drivers)
                    {
                        driver.Terminate();
                        ClearDriver(driver);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
            }
        }
        #endregion Stop
        

        #region Drivers (Get/Init/Clear)

        private IDriverEngine GetDriver(long setupOid)
        {
            // Returns the first driver with a matching SetupOid, or null if none matches.
            return m_Drivers.Where(driver => driver.SetupOid == setupOid).FirstOrDefault();
        }
        /// <summary>
        /// Opret drivere der matcher export driver opsætningerne.
        /// premis: poller har samme ID som exportSetup indgang.
        /// </summary>
        private void InitDrivers(IEnumerable<ExportDriverSetup> exportDriverSetups, IPollerUserAccountManipulator pollerAccountManipulator)
        {
            m_Drivers = new List<IDriverEngine>();
            foreach (ExportDriverSetup exportDriverSetup in exportDriverSetups)
            {
                // Inactive setups get no driver, so Test and GetDriver find nothing for them.
                if (exportDriverSetup.Active)
                {
                    // A channel other than Receiver1 to Receiver4 keeps Undefined, and the account
                    // is still loaded with that value.
                    PollerProgramFunction pollerFunction = PollerProgramFunction.Undefined;
                    // The poller get a name corresponding to the channel number. 
                    if (exportDriverSetup.Info.Id.ChannelNumber == DataExchangeChannelNumber.Receiver1)
                    {
                        pollerFunction = PollerProgramFunction.Export1;
                    }
                    else if (exportDriverSetup.Info.Id.ChannelNumber == DataExchangeChannelNumber.Receiver2)
                    {
                        pollerFunction = PollerProgramFunction.Export2;
                    }
                    else if (exportDriverSetup.Info.Id.ChannelNumber == DataExchangeChannelNumber.Receiver3)
                    {
                        pollerFunction = PollerProgramFunction.Export3;
                    }
                    else if (exportDriverSetup.Info.Id.ChannelNumber == DataExchangeChannelNumber.Receiver4)
                    {
                        pollerFunction = PollerProgramFunction.Export4;
                    }

                    pollerAccountManipulator.Load(pollerFunction, out var pollerAccountDL);
                    // Exceptions from loading or building the account are not caught here; they
                    // propagate out of Init and leave m_Drivers holding only the drivers built so
                    // far.
                    PollerUserAccount pollerAccount = PollerUserAccountFactory.Get(pollerAccountDL);

                    InitDriver(exportDriverSetup, pollerAccount);
                }
            }
        }

        private void InitDriver(ExportDriverSetup setup, PollerUserAccount pollerAccount)
        {
            // Build export factory instance to allow export driver creation
            IExportFactory exportFactory = ExportFactory.GetFactory(setup, m_PollerObjectsFinder, pollerAccount);
            // A null factory means this setup is skipped, with no driver and no trace.
            if (exportFactory != null)
            {
                IDriverEngine driver = exportFactory.GetDriverEngine();

                driver.WriteFailed += OnWriteFailed;
                driver.ActionPerformed += OnActionPerformed;
                m_Drivers.Add(driver);
                
                // The generator is created after the driver is subscribed and added to m_Drivers;
                // ClearDriver later removes it by the driver's SetupOid.
                m_TaskGeneratorFactory.CreateExportTaskGenerator(driver);
            }
        }

        private void ClearDriver(IDriverEngine driver)
        {
            // Unsubscribing stops a detached driver from still raising this module's events.
            driver.WriteFailed -= OnWriteFailed;
            driver.ActionPerformed -= OnActionPerformed;
            
            m_TaskGeneratorFactory.RemoveExportTaskGenerator(driver.SetupOid);
        }

        #endregion Drivers (Get/Init/Clear) 

        #region Event and callback method
        private void OnWriteFailed(string destination, int writeFailedCount)
        {
            string descriptionFormat = "ExportModule: {0} Write failed: {1} ";
            // Logged before forwarding, so the entry is written even when nobody subscribes;
            // destination X with count 3 gives "ExportModule: X Write failed: 3 ".
            DebugInfo.AddMethodInfo(string.Format(descriptionFormat, destination, writeFailedCount));

            WriteFailed?.Invoke(destination, writeFailedCount);
        }

        private void OnActionPerformed(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long driverOid, string driverName)
        {
            string descriptionFormat = "ExportModule: {0} Action: {1} - {2}";
            // Only the receiver, description and return code are logged; the oid, driver OID and
            // driver name are just forwarded.
            DebugInfo.AddMethodInfo(string.Format(descriptionFormat, receiver, actionDescription, returnCode));

            ActionPerformed?.Invoke(receiver, actionDescription, returnCode, oid, driverOid, driverName);
        }
        #endregion Event and callback method
    }
}
