/*
 * Manages the single stored Web API setup record for a session: loading it, deleting it by id,
 * saving it, and keeping a demo countdown that limits how long the Web API server may run. Each
 * public operation checks the session's rights, does its repository work inside a transaction
 * scope, and only after that scope closes sends an object-changed message to clients. Failures are
 * not rethrown; they are traced and turned into a UniLockDBResult that the caller must inspect.
 * Save runs the license and demo check first, which may write new demo values through
 * SaveLicenseInformation, and then reloads the record so those values go into the final write.
 * Subscribers learn of changes through the Updated and ServerRestartRequired events.
 */
using System;
using System.Linq;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.WebAPI;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Keeps no per-call state of its own; it holds only the injected collaborators and the two
    /// factories built in the constructor.
    /// </summary>
    internal class WebApiConfigurationManipulator : IWebApiConfigurationManipulatorInternal
    {
        private readonly IWebAPISetupRepository m_WebAPISetupRepository;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
        private readonly IManipulatorValidationHelper m_ValidationHelper;
        /// <summary>
        /// Resolved on first access to Value, inside Save and SaveLicenseInformation, to write the
        /// operator-action log entry within the same transaction scope as the repository save.
        /// </summary>
        private readonly Lazy <IDataManipulationHandlerInternal> m_DataManipulationHandler;
        
        /// <summary>
        /// Created here rather than injected. Each operation opens a scope with Get in a using
        /// block and calls Complete as its last step inside it.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        /// <summary>
        /// Builds the UniLockDBResult and object description that every catch block returns in
        /// place of the exception.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;
        
        public WebApiConfigurationManipulator(IWebAPISetupRepository webAPISetupRepository, IServerToClientMessageHandler serverToClientMessageHandler, IManipulatorValidationHelper validationHelper,
                                              Lazy <IDataManipulationHandlerInternal> dataManipulationHandler)
        {
            this.m_WebAPISetupRepository = webAPISetupRepository;
            this.m_ServerToClientMessageHandler = serverToClientMessageHandler;
            // Only the validation helper is null-checked; the other dependencies are stored as
            // passed.
            this.m_ValidationHelper = validationHelper ?? throw new ArgumentNullException(nameof(validationHelper));
            this.m_DataManipulationHandler = dataManipulationHandler;

            this.m_TransactionScopeFactory = new TransactionScopeFactory();
            this.m_PersistFactories = new PersistenceFactories(false);
        }

        /// <summary>
        /// Raised with the record that was written, after the transaction has closed and clients
        /// have been notified. Save can raise it twice when its license check also writes demo
        /// values through SaveLicenseInformation.
        /// </summary>
        public event Action<WebApiSetup> Updated;
        /// <summary>
        /// Raised only from Save, and only when its serverRestart argument is true.
        /// </summary>
        public event Action ServerRestartRequired;
        
        /// <summary>
        /// Removes the setup with the given id and tells clients that Web API configuration objects
        /// were deleted. Returns OK on success or a failure result describing a delete.
        /// </summary>
        public UniLockDBResult Delete(Guid id, dbSessionInfo sessionInfo)
        {
            var persistenceResult = UniLockDBResult.OK;
            try
            {
                // Runs before the transaction opens, so if it throws, the store is never touched
                // and one of the catch blocks below builds the result.
                this.m_ValidationHelper.VerifySufficientRights(sessionInfo, UniLockObjectType.Servers, UniLockObjectType.WebApiConfiguration, AccessRight.Delete);

                using (var transaction = m_TransactionScopeFactory.Get()) {
                    this.m_WebAPISetupRepository.Delete(id);

                    // If the repository delete throws, this is skipped and the scope is disposed
                    // without being completed.
                    transaction.Complete();
                }

                // Sent only after the using block has disposed the completed scope; any exception
                // earlier in the try skips the notification.
                this.m_ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.WebApiConfiguration, ObjectChangedEvent.Deleted);
            }
            catch (ArgumentException persistEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(persistEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Delete, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {persistEx}");
            }
            catch (System.Data.DataException dbEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(dbEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Delete, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {dbEx}");
            }
            catch (ULValidationException valEx)
            {
                // A ULValidationException maps to ConstraintException, and unlike the other
                // branches the exception object is not passed into the result; it is only traced.
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ConstraintException, PersistenceInfo.PersistenceAction.Delete, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {valEx}");
            }

            catch (Exception ex)
            {
                // Last in the chain so the more specific handlers above take precedence; any other
                // exception still yields a failure result instead of propagating.
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Delete, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }

            return persistenceResult;
        }

        /// <summary>
        /// Returns the stored setup together with a result. On any failure the setup part of the
        /// tuple stays default (null), so callers must check the result before using the setup.
        /// </summary>
        public (UniLockDBResult result, WebApiSetup webApiSetup) Load(dbSessionInfo sessionInfo)
        {
            WebApiSetup webApiSetup = default;
            var persistenceResult = UniLockDBResult.OK;
            try
            {
                this.m_ValidationHelper.VerifySufficientRights(sessionInfo, UniLockObjectType.Servers, UniLockObjectType.WebApiConfiguration, AccessRight.Read);
                using (var transaction = m_TransactionScopeFactory.Get())
                {
                    webApiSetup = m_WebAPISetupRepository.Load();

                    transaction.Complete();
                }
            }
            catch (ArgumentException persistEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(persistEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Load, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {persistEx}");
            }
            catch (System.Data.DataException dbEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(dbEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Load, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {dbEx}");
            }
            catch (ULValidationException valEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ConstraintException, PersistenceInfo.PersistenceAction.Load, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {valEx}");
            }


            catch (Exception ex)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Load, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }

            return (persistenceResult, webApiSetup);
        }

        /// <summary>
        /// Writes a caller-supplied setup, optionally asking for a server restart, and logs a
        /// configuration-saved action with the given log flags.
        /// </summary>
        public UniLockDBResult Save(WebApiSetup webApiSetup, dbSessionInfo sessionInfo, bool serverRestart = true, bool saveToLog = true, bool showLog = true)
        {
            // Thrown before the try block, so a null setup reaches the caller as an exception
            // rather than as a failure result.
            if (webApiSetup == null) throw new ArgumentNullException(nameof(webApiSetup));

            var persistenceResult = UniLockDBResult.OK;
            try
            {
                this.m_ValidationHelper.VerifySufficientRights(sessionInfo, UniLockObjectType.Servers, UniLockObjectType.WebApiConfiguration, AccessRight.Delete);

                using (var transaction = m_TransactionScopeFactory.Get())
                {
                    // The license and demo check runs only when the setup asks to start the
                    // server. It works on a copy and writes its own changes, leaving this object's
                    // demo fields as they were.
                    if (webApiSetup.StartServer)
                    {
                        LicenseAndDemoCheck(webApiSetup, sessionInfo);
                    }

                    // Loaded after the license check so that any demo values it wrote are the ones
                    // copied onto the incoming setup. Load opens its own scope and catches its own
                    // errors.
                    var (persistRes, dbWebApiSetUp) = Load(sessionInfo);

                    // The demo fields are always taken from the stored record, so whatever the
                    // caller set in DemoRoundEnds or DemoRoundsSpent is overwritten before the
                    // save.
                    webApiSetup.DemoRoundEnds = dbWebApiSetUp.DemoRoundEnds;
                    webApiSetup.DemoRoundsSpent = dbWebApiSetUp.DemoRoundsSpent;

                    this.m_WebAPISetupRepository.Save(webApiSetup);
                    // Logs a ConfigurationSaved operator action inside the same scope; saveToLog
                    // and showLog are passed through unchanged.
                    this.m_DataManipulationHandler.Value.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.ConfigurationSaved, UniLockObjectType.WebApiConfiguration), sessionInfo, saveToLog, showLog);

                    transaction.Complete();
                }

                // These calls are still inside the try, so an exception from a client message or
                // an event handler is reported as a save failure even though the transaction has
                // already been completed.
                this.m_ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.WebApiConfiguration, ObjectChangedEvent.Changed);
                if(serverRestart)
                {
                    ServerRestartRequired?.Invoke();
                }

                Updated?.Invoke(webApiSetup);
            }
            catch (System.InvalidOperationException optimEx)
            {
                // InvalidOperationException is caught first and mapped the same way as the other
                // operation failures.
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(optimEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {optimEx}");
            }
            catch (ArgumentException persistEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(persistEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {persistEx}");
            }
            catch (System.Data.DataException dbEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(dbEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {dbEx}");
            }
            catch (ULValidationException valEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ConstraintException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {valEx}");
            }


            catch (Exception ex)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }

            return persistenceResult;
        }
        
        /// <summary>
        /// Advances the demo countdown when a licensed setup is started by an ordinary operator, or
        /// clears the countdown when the start right is held without the Web_Suite flag. Either
        /// change is written at once through SaveLicenseInformation.
        /// </summary>
        private void LicenseAndDemoCheck(WebApiSetup webApiSetup, dbSessionInfo sessionInfo)
        {
            // Changes are made on a deep copy so the caller's setup object is not altered; only
            // the values passed to SaveLicenseInformation leave this method.
            var cloneWebApiSetup = DeepCopyByExpressionTree.Clone(webApiSetup);

            // FirstOrDefault yields the enum's zero value when no active flag includes Web_Suite,
            // so a nonzero result means at least one active flag does.
            var applicationLicenseFlags = ULLicense.Instance.ActiveLicenseFlags.FirstOrDefault(x =>
                        x.HasFlag(LicenseFlags.Web_Suite));

            bool isLicensed = (applicationLicenseFlags != 0);

            if (isLicensed && cloneWebApiSetup.StartServer)
            {
                // A new demo round is granted only when no end time is recorded and the request
                // does not come from the Web API operator itself. An existing end time, even one
                // already past, is left alone.
                if (!cloneWebApiSetup.DemoRoundEnds.HasValue)
                {
                    if (sessionInfo.OperatorOID != WebAPIOperator.Instance.OID)
                    {
                        // The round count goes up before the window is chosen, so the first start
                        // after a reset (0 becomes 1) gets eight hours.
                        cloneWebApiSetup.DemoRoundsSpent += 1;

                        // The window shrinks as rounds build up: rounds 1 to 3 get 8 hours, 4 and
                        // 5 get 4 hours, 6 and 7 get 1 hour, 8 to 15 get 10 minutes, and any other
                        // count, such as 16, ends the demo at once. For example, the fifth start
                        // sets the end to now plus 4 hours.
                        if (cloneWebApiSetup.DemoRoundsSpent >= 0 && cloneWebApiSetup.DemoRoundsSpent <= 3)
                        {
                            // Times use UtcNow, matching the UtcNow limit that EnsureValidEndTime
                            // applies when the value is stored.
                            cloneWebApiSetup.DemoRoundEnds = DateTime.UtcNow.AddHours(8);
                        }
                        else if (cloneWebApiSetup.DemoRoundsSpent >= 4 && cloneWebApiSetup.DemoRoundsSpent <= 5)
                        {
                            cloneWebApiSetup.DemoRoundEnds = DateTime.UtcNow.AddHours(4);
                        }
                        else if (cloneWebApiSetup.DemoRoundsSpent >= 6 && cloneWebApiSetup.DemoRoundsSpent <= 7)
                        {
                            cloneWebApiSetup.DemoRoundEnds = DateTime.UtcNow.AddHours(1);
                        }
                        else if (cloneWebApiSetup.DemoRoundsSpent >= 8 && cloneWebApiSetup.DemoRoundsSpent <= 15)
                        {
                            cloneWebApiSetup.DemoRoundEnds = DateTime.UtcNow.AddMinutes(10);
                        }
                        else
                        {
                            cloneWebApiSetup.DemoRoundEnds = DateTime.UtcNow;
                        }

                        // Writes the new count and end time right away, in its own try and
                        // transaction scope, logging the action without showing it.
                        SaveLicenseInformation(cloneWebApiSetup.DemoRoundEnds, cloneWebApiSetup.DemoRoundsSpent, sessionInfo, saveToLog: true, showLog: false);
                    }
                }
            }

            // Checked separately from the branch above, but it can only run when not licensed:
            // holding the start right without the Web_Suite flag resets the demo to no end time
            // and zero rounds.
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.WebAPI_configuration_Start, true) && !isLicensed)
            {   
                cloneWebApiSetup.DemoRoundEnds = null;
                cloneWebApiSetup.DemoRoundsSpent = 0;

                SaveLicenseInformation(cloneWebApiSetup.DemoRoundEnds, cloneWebApiSetup.DemoRoundsSpent, sessionInfo, saveToLog: true, showLog: false);
            }
            
        }

        /// <summary>
        /// Stores only the two demo fields. It reloads the current record, overwrites DemoRoundEnds
        /// (after EnsureValidEndTime) and DemoRoundsSpent, then saves and logs inside one scope.
        /// After that it notifies clients and raises Updated; failures come back as a result, as in
        /// the other operations.
        /// </summary>
        public UniLockDBResult SaveLicenseInformation(DateTime? demoRoundEnds, int demoRoundsSpent, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var persistenceResult = UniLockDBResult.OK;
            try
            {
                this.m_ValidationHelper.VerifySufficientRights(sessionInfo, UniLockObjectType.Servers, UniLockObjectType.WebApiConfiguration, AccessRight.Delete);

                WebApiSetup webApiSetup;
                using (var transaction = m_TransactionScopeFactory.Get())
                {
                    webApiSetup = m_WebAPISetupRepository.Load();

                    // The end time is capped here, so a value more than eight hours ahead is
                    // stored as no end time rather than as given.
                    webApiSetup.DemoRoundEnds = EnsureValidEndTime(demoRoundEnds);
                    webApiSetup.DemoRoundsSpent = demoRoundsSpent;
                    
                    this.m_WebAPISetupRepository.Save(webApiSetup);

                    this.m_DataManipulationHandler.Value.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.ConfigurationSaved, UniLockObjectType.WebApiConfiguration), sessionInfo, saveToLog, showLog);

                    transaction.Complete();
                }

                this.m_ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.WebApiConfiguration, ObjectChangedEvent.Changed);
                
                // Raised with the reloaded record, which carries every other setup field as
                // stored, not the unsaved values a caller of Save may still hold.
                Updated?.Invoke(webApiSetup);
            }
            catch (System.InvalidOperationException optimEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(optimEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {optimEx}");
            }
            catch (ArgumentException persistEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(persistEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {persistEx}");
            }
            catch (System.Data.DataException dbEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(dbEx, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {dbEx}");
            }
            catch (ULValidationException valEx)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ConstraintException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {valEx}");
            }


            catch (Exception ex)
            {
                persistenceResult = this.m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.OperationException, PersistenceInfo.PersistenceAction.Save, this.m_PersistFactories.ObjectInfo.Get(UniLockObjectType.WebApiConfiguration, GrammarNouns.Singular, GrammarArticle.DefiniteArticle), FunctionFailSeverity.ErrorMessage);
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Exception {ex}");
            }

            return persistenceResult;
        }

        /// <summary>
        /// Keeps null as null, turns any time beyond now plus eight hours into null, and returns
        /// every other time unchanged. For example, now plus 9 hours becomes null and now plus 2
        /// hours is kept. An 8-hour window set just before this call is also kept, because the
        /// limit is measured a moment later.
        /// </summary>
        private DateTime? EnsureValidEndTime(DateTime? endTime)
        {
            if (endTime == null)
            {
                return null;
            }
            
            if (endTime.Value > DateTime.UtcNow.AddHours(8))
            {
                return null;
            }

            return endTime.Value; //endtime må gerne være forbi allerede...
        }
    }
}
