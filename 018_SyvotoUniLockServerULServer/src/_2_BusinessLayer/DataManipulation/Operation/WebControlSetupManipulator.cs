/*
 * Stores and reads the web control setup record. Save writes the setup, raises Updated and logs an
 * operator action inside one transaction, then tells clients that all web control configuration
 * objects were edited. Load reads the record through the data layer. As with the other
 * manipulators, a DataManipulationException supplies the returned result, and any other exception
 * becomes a critical BusinessLogicError.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    using System;
    using System.Transactions;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Tracing;

    using Common.CommonClassLib.DataManipulation;
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;

    using Exceptions;
    using Factory;


    public class WebControlSetupManipulator
        : DataManipulatorBase,
        IWebControlSetupManipulator
    {
        public WebControlSetupManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        /// <summary>
        /// Raised with the setup just saved, from inside Save's transaction.
        /// </summary>
        public event Action<dbWebControl> Updated;

        public UniLockDBResult Save(dbWebControl setup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;

            try
            {
                using (TransactionScope tranScope = this.TransactionScopeFactory.Get())
                {
                    // Save web control setup
                    SaveWebControlSetup(setup);

                    // Logged as an edit on every save. The caller's saveToLog and showLog flags
                    // are passed through unchanged.
                    this.DataManipulation.OperatorActionInternal.SaveLogInternal(
                        new dbOperatorAction(
                            PollingLogNumber.WebControlSetupEdited,
                            UniLockObjectType.WebControlConfiguration),
                        sessionInfo,
                        saveToLog,
                        showLog);

                    // Disposing the scope without Complete rolls back both the setup and the log
                    // entry.
                    tranScope.Complete();
                }

                // Sent only after the transaction has finished. It is aimed at the whole object
                // type rather than at one OID.
                this.ServerToClientMessageHandler.SendAllObjectsChangedMessage(
                    UniLockObjectType.WebControlConfiguration,
                    ObjectChangedEvent.Edited);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.BusinessLogicError,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.WebControlConfiguration),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out dbWebControl setup)
        {
            var result = UniLockDBResult.OK;
            // A fresh object is set first, so the out value is not null if the data-layer call
            // throws before assigning it. Once the data layer returns, its value replaces this
            // one, even when the result is an error.
            setup = new dbWebControl();

            try
            {
                LoadWebControlSetup(out setup);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.BusinessLogicError,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.WebControlConfiguration),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        private void SaveWebControlSetup(dbWebControl setup)
        {
            var result = this.DataLayer.SaveWebControl(setup);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.WebControlConfiguration),
                PersistFactories.MessageInfo.Get("SaveWebControlSetup"));

            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Critical);
            // Handlers run before the operator log is written and before the scope completes, so
            // they can see a setup that is later rolled back. An exception from a handler is
            // caught by Save like any other and rolls the transaction back.
            NotifyUpdated(setup);
        }

        private void LoadWebControlSetup(out dbWebControl setup)
        {
            var result = this.DataLayer.LoadWebControl(out setup);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.WebControlConfiguration),
                PersistFactories.MessageInfo.Get("LoadWebControlSetup"));

            // Any non-OK result, including an empty one, is raised as a DataManipulationException.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Critical);
        }

        private void NotifyUpdated(dbWebControl setup)
        {
            // Handlers are called only when at least one is attached.
            if (this.Updated != null)
            {
                this.Updated(setup);
            }
        }
    }
}
