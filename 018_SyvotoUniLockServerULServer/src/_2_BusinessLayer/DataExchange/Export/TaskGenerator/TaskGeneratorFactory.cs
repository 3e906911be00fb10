/*
 * Keeps one export task generator per export driver setup, keyed by setup OID, and passes each new
 * activity log to all of them. CreateExportTaskGenerator finds the subscriber's setup among the
 * driver setups given to SetDrivers and builds the generator that matches its channel type. It
 * then copies in the current license flags, the subscriber and the action logger before storing
 * the generator. SetLicense and SetActionLogger also push their values to generators already
 * stored. SetDrivers clears all stored generators, so subscribers must be added again after the
 * driver setups change.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public class TaskGeneratorFactory : ITaskGeneratorFactory
    {
        /// <summary>
        /// Generators keyed by their subscriber's setup OID. Dictionary.Add throws if the same OID
        /// is added twice without being removed in between.
        /// </summary>
        private readonly Dictionary<long, ITaskGenerator> m_TaskGenerators;

        private readonly IPollerFactory m_PollerFactory;
        private readonly IIntegrationFactory m_IntegrationFactory;

        /// <summary>
        /// Read only when a generator is created, so a new list affects generators created
        /// afterwards; SetDrivers also clears the existing ones.
        /// </summary>
        private List<ExportDriverSetup> m_ExportDriverSetups;
        private bool m_IsDemo;
        private bool m_IsExportModulePurchased;

        private IActionLogger m_ActionLogger;

        public TaskGeneratorFactory(IPollerFactory pollerFactory, IIntegrationFactory integrationFactory, List<ExportDriverSetup> exportDriverSetups, bool isDemo, bool isExportModulePurchased)
        {
            m_TaskGenerators = new Dictionary<long, ITaskGenerator>();

            m_PollerFactory = pollerFactory;
            m_IntegrationFactory = integrationFactory;

            SetDrivers(exportDriverSetups);
            // The dictionary is still empty here, so SetLicense only stores the flags.
            SetLicense(isDemo, isExportModulePurchased);

            // No logger until SetActionLogger is called. Generators created before then start
            // without the ActionPerformed handler and get it when a logger is set.
            m_ActionLogger = null;
        }

        public void SetDrivers(List<ExportDriverSetup> exportDriverSetups)
        {
            m_ExportDriverSetups = exportDriverSetups;
            RemoveAll();
        }

        public void SetLicense(bool isDemo, bool isExportModulePurchased)
        {
            m_IsDemo = isDemo;
            m_IsExportModulePurchased = isExportModulePurchased;
            // Updates generators that already exist; new ones copy the stored flags in
            // CreateExportTaskGenerator.
            foreach (KeyValuePair<long, ITaskGenerator> taskGenerator in m_TaskGenerators)
            {
                taskGenerator.Value.DemoMode = m_IsDemo;
                taskGenerator.Value.ExportModulePurchaged = m_IsExportModulePurchased;
            }
        }

        public void SetActionLogger(IActionLogger actionLogger)
        {
            // The old logger is detached from every stored generator before the new one is
            // attached, so a generator is never left with both handlers. Setting the same logger
            // twice does not register it twice. Passing null only detaches.
            if (m_ActionLogger != null)
            {
                foreach (KeyValuePair<long, ITaskGenerator> taskGenerator in m_TaskGenerators)
                {
                    taskGenerator.Value.ActionPerformed -= m_ActionLogger.OnActionPerformed;
                }
            }

            m_ActionLogger = actionLogger;

            if (m_ActionLogger != null)
            {
                foreach (KeyValuePair<long, ITaskGenerator> taskGenerator in m_TaskGenerators)
                {
                    taskGenerator.Value.ActionPerformed += m_ActionLogger.OnActionPerformed;
                }
            }
        }

        public void CreateExportTaskGenerator(ITaskSubscriber taskSubscriber)
        {
            if (taskSubscriber == null)
            {
                return;
            }

            // If no driver setup matches the subscriber's setup OID, GetTaskGenerator gets null
            // and returns null, and the method returns quietly.
            IExportDriverSetup exportDriverSetup = m_ExportDriverSetups.FirstOrDefault(s => s.Info.Oid == taskSubscriber.SetupOid);
            ITaskGenerator taskGenerator = GetTaskGenerator(exportDriverSetup);
            if (taskGenerator == null)
            {
                return;
            }

            taskGenerator.DemoMode = m_IsDemo;
            taskGenerator.ExportModulePurchaged = m_IsExportModulePurchased;
            taskGenerator.TaskSubscriber = taskSubscriber;

            if (m_ActionLogger != null)
            {
                taskGenerator.ActionPerformed += m_ActionLogger.OnActionPerformed;
            }

            // The generator is stored only after all settings are copied in.
            m_TaskGenerators.Add(taskSubscriber.SetupOid, taskGenerator);
        }

        public void RemoveExportTaskGenerator(long setupOid)
        {
            // Unknown OIDs are ignored.
            if (!m_TaskGenerators.ContainsKey(setupOid))
            {
                return;
            }

            ITaskGenerator taskGenerator = m_TaskGenerators[setupOid];

            if (m_ActionLogger != null)
            {
                // The handler is detached before removal, so the logger no longer receives this
                // generator's actions.
                taskGenerator.ActionPerformed -= m_ActionLogger.OnActionPerformed;
            }

            m_TaskGenerators.Remove(setupOid);
        }

        public void RemoveAll()
        {
            // Drops every stored generator. SetDrivers calls this, so a new list of driver setups
            // starts from an empty set.
            m_TaskGenerators.Clear();
        }

        /// <summary>
        /// Returns false when no generator is stored for the OID, and true after forwarding the
        /// channel type to it.
        /// </summary>
        public bool Sync(long setupOid, Syvoto.UniLock.Common.Types.DataExchange.Export.ExportChannelType channelType)
        {
            if (!m_TaskGenerators.ContainsKey(setupOid))
            {
                return false;
            }

            m_TaskGenerators[setupOid].Sync(channelType);
            return true;
        }

        public void OnActivityLogAdded(LDLogEntryId logEntry)
        {
            foreach (KeyValuePair<long, ITaskGenerator> taskGenerator in m_TaskGenerators)
            {
                // Each stored generator gets the wrapped entry's Value and decides for itself
                // whether to act on it.
                taskGenerator.Value.OnActivityLogAdded(logEntry.Value);
            }
        }

        /// <summary>
        /// Maps a channel type to a generator class. Example: AccessRegistration with an
        /// ExportDriverSetupAccessRegistration yields a TaskGeneratorAccessRegistration built from
        /// the first three master data fields. If the setup is not of that type, the case breaks
        /// and null is returned. Channel types not listed also give null.
        /// </summary>
        private ITaskGenerator GetTaskGenerator(IExportDriverSetup exportDriverSetup)
        {
            if (exportDriverSetup == null)
            {
                return null;
            }

            switch (exportDriverSetup.ChannelType)
            {
                case ExportChannelType.OutReaderControl_OutData:
                case ExportChannelType.LivePersonDataRequest:
                case ExportChannelType.BroadcastUdpDataRequest:
                case ExportChannelType.Salto:
                case ExportChannelType.Test:
                    // Five channel types share the plain poller-based generator.
                    return new TaskGenerator(m_PollerFactory);
                case ExportChannelType.SafetyIntegration:
                    return new TaskGeneratorNortec(m_PollerFactory, m_IntegrationFactory);
                case ExportChannelType.AccessRegistration:
                    {
                        ExportDriverSetupAccessRegistration exportDriverSetupAccessRegistration = exportDriverSetup as ExportDriverSetupAccessRegistration;
                        if (exportDriverSetupAccessRegistration != null)
                        {
                            // Reads MasterDataFields entries 0 to 2, so the setup must hold at
                            // least three entries.
                            return new TaskGeneratorAccessRegistration(
                                exportDriverSetupAccessRegistration.MasterDataFields[0].MasterDataFieldNo,
                                exportDriverSetupAccessRegistration.MasterDataFields[1].MasterDataFieldNo,
                                exportDriverSetupAccessRegistration.MasterDataFields[2].MasterDataFieldNo);
                        }
                        break;
                    }
                case ExportChannelType.TransactionRegistration:
                    {
                        ExportDriverSetupTransaction exportDriverSetupTransaction = exportDriverSetup as ExportDriverSetupTransaction;
                        if (exportDriverSetupTransaction != null)
                        {
                            // Only the first master data field is used for transaction
                            // registration.
                            return new TaskGeneratorTransactionRegistration(
                                exportDriverSetupTransaction.MasterDataFields[0].MasterDataFieldNo);
                        }
                        break;
                    }
                case ExportChannelType.LiveMessageUserProfiles: {
                        IExportDriverSetupNoxUserProfiles setup = exportDriverSetup as IExportDriverSetupNoxUserProfiles;
                        if (setup != null) {
                            return new TaskGeneratorNox(m_PollerFactory, setup);
                        }
                        break;
                    }
                case ExportChannelType.SiaSecurityAccounts: {
                        // This generator receives the setup's OID rather than the setup object.
                        return new TaskGeneratorSia(m_PollerFactory, exportDriverSetup.Info.Oid);
                    }
            }

            return null;
        }
    }
}
