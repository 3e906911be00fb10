/*
 * Manages operator records: creating, editing, deleting, changing passwords, loading by id, Guid
 * or login name, and checking logins. Before any write, it checks the session's group rights, the
 * field rules for the operator type, the license count limit and name uniqueness. The operator
 * row, its group memberships and an operator-action log entry are then written in one transaction
 * scope, and clients and SubscriptionEngine are notified only after that scope closes. Reads try
 * the operator cache first, then the repository, and reload memberships on every call. Writes
 * remove the cache entry so the next read reloads from the store. Public methods turn exceptions
 * into UniLockDBResult values, while the Internal variants let validation exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator;
using Syvoto.SharedLibrary.TypeExtensions;
using static Syvoto.UniLock.Common.Types.DataContracts.Enums.ObjectChangedEvent;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    [SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
    public class OperatorManipulator : IOperatorManipulator
    {
        /// <summary>
        /// The only dependency the constructor rejects when null. Every read and write of operator
        /// rows, names, counts and the admin reset goes through this repository.
        /// </summary>
        private readonly IOperatorRepository m_OperatorRepository;
        /// <summary>
        /// Loads, saves and deletes operator-to-group memberships, keyed by the operator's Guid. It
        /// is used both when an operator is saved and whenever an operator is loaded.
        /// </summary>
        private readonly IOperatorGroupMembershipManipulator m_OperatorGroupMembershipManipulator;
        /// <summary>
        /// Created here rather than injected. SaveInternal, ChangePassword and DeleteInternal each
        /// take one scope from it, so the repository write, the membership write and the log write
        /// commit or roll back together.
        /// </summary>
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        /// <summary>
        /// Built locally and used only to shape failure results with object info, persistence
        /// action and severity.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;
        /// <summary>
        /// Looked up by numeric id, by Guid and by login name. Entries are removed after every
        /// write, and by LoadOperatorGroup when it changes the last-used membership.
        /// </summary>
        private readonly IOperatorCache m_OperatorCache;
        private readonly IManipulatorValidationHelper m_ValidationHelper;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
        private readonly IActivityLogHandler m_ActivityLogHandler;
        /// <summary>
        /// Lazy, so the object identifier cache is only resolved when the unfiltered LoadAll first
        /// runs.
        /// </summary>
        private readonly Lazy<IObjectIdentifierCache> m_ObjectIdentifierCache;
        /// <summary>
        /// Obtained by casting the injected action manipulator. That manipulator must also
        /// implement IOperatorActionManipulatorInternal, or this field is null when a save or
        /// delete tries to write its log entry.
        /// </summary>
        private readonly IOperatorActionManipulatorInternal m_OperatorActionManipulatorInternal;
        private readonly IOperatorModuleSetupManipulator m_OperatorModuleSetup;

        public OperatorManipulator(
            IOperatorRepository operatorRepository,
            IOperatorGroupMembershipManipulator operatorGroupMembershipManipulator,
            IOperatorCache operatorCache,
            IManipulatorValidationHelper validationHelper,
            IOperatorActionManipulator operatorActionManipulator,
            IServerToClientMessageHandler serverToClientMessageHandler,
            IActivityLogHandler activityLogHandler,
            Lazy<IObjectIdentifierCache> objectIdentifierCache,
            IOperatorModuleSetupManipulator operatorModuleSetup)
        {
            // Only the repository is null-checked. All other dependencies are stored exactly as
            // passed in.
            m_OperatorRepository = operatorRepository ?? throw new ArgumentNullException(nameof(operatorRepository));
            m_OperatorGroupMembershipManipulator = operatorGroupMembershipManipulator;
            m_TransactionScopeFactory = new TransactionScopeFactory();
            // The false argument is passed straight to PersistenceFactories; it is only used to
            // build result objects.
            m_PersistFactories = new PersistenceFactories(false);
            m_OperatorCache = operatorCache;
            m_ValidationHelper = validationHelper;
            m_ServerToClientMessageHandler = serverToClientMessageHandler;
            m_ActivityLogHandler = activityLogHandler;
            m_ObjectIdentifierCache = objectIdentifierCache;
            // The `as` cast yields null instead of throwing when the type does not match, so a
            // wrong registration shows up only at the first log write.
            m_OperatorActionManipulatorInternal = operatorActionManipulator as IOperatorActionManipulatorInternal;
            m_OperatorModuleSetup = operatorModuleSetup;
        }

        #region DbSessionInfo

        /// <summary>
        /// Builds a new session on every access that identifies the system operator, the built-in
        /// group and the ULServer software number. Both LogFailedLoginAttempt overloads use it,
        /// because a failed login has no real operator session.
        /// </summary>
        private dbSessionInfo SessionInfo => new dbSessionInfo(
            SystemOperator.Instance,
            BuiltInOperatorGroup.Instance,
            null,
            SoftwareNumber.ULServer);

        #endregion

        /// <summary>
        /// Public save entry point. It delegates to SaveInternal and turns each exception type into
        /// a result, so the caller gets a UniLockDBResult rather than an exception. Catch blocks
        /// are tried in order; a membership rule break is Escalating, a field validation error is
        /// RequestedActionFailed, and anything unexpected becomes InternalError.
        /// </summary>
        public UniLockDBResult Save(out long operatorId, DomOperator Operator, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            // Assigned before the call so the out parameter is definitely set on the catch paths.
            // Because it is passed by reference, it still shows any id that SaveInternal had
            // assigned before an exception.
            operatorId = 0;
            UniLockDBResult result;
            try
            {
                result = SaveInternal(out operatorId, Operator, sessionInfo, saveToLog, showLog);
            }
            catch (StaticMembershipViolationException ex)
            {
                // Raised by ValidateChanges when an edit would take the Administrators group away
                // from the built-in admin operator.
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.StaticMembershipViolationException,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(Operator),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (OperatorValidationException ex)
            {
                // Every OperatorValidationError type maps to OperatorValidationError except
                // OperatorDeleted, which is reported as ObjectAlreadyDeleted. This result is built
                // without the exception object.
                var adjustedResult = UniLockDBResultEnums.OperatorValidationError;

                if (ex.ErrorType == OperatorValidationError.OperatorDeleted)
                {
                    adjustedResult = UniLockDBResultEnums.ObjectAlreadyDeleted;
                }

                result = m_PersistFactories.UniLockDbResult.Get(
                    adjustedResult,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(Operator),
                    FunctionFailSeverity.RequestedActionFailed);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(Operator),
                    FunctionFailSeverity.RequestedActionFailed);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (DataManipulationException ex)
            {
                // The exception already carries a finished result, which is passed back unchanged.
                result = ex.Result;

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                // Any other exception, including validation exceptions not matched above, is
                // reported as InternalError with Escalating severity.
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(Operator),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Runs the write pipeline in a fixed order: rights and field validation (which throws),
        /// license limit, unique Guid, unique name, unique login name, defaults, and then the
        /// transactional save with its log entry. Each check that fails returns its result before
        /// anything is written. Only InvalidOperationException and DataException are caught here;
        /// validation exceptions reach the caller, which is why Save wraps this method.
        /// </summary>
        public UniLockDBResult SaveInternal(out long operatorId, DomOperator domOperator, dbSessionInfo sessionInfo,
            bool saveToLog = true, bool showLog = true)
        {
            operatorId = 0;
            UniLockDBResult result;
            try
            {
                // Add versus edit is decided once here, and the same event type drives the license
                // check, the validation rules, the log number and the change notification.
                var isNewOperator = domOperator.IsNewObject();

                var eventType = isNewOperator ? ObjectChanged_AddObject : ObjectChanged_EditObject;

                // Throws instead of returning a result, so no license or uniqueness query runs for
                // a session that lacks rights.
                ValidateEditingRights(sessionInfo, domOperator, eventType);

                // For an edit, the limit check lets through an operator count exactly at the
                // limit, while an add at that count is rejected; see CheckForLicenseViolation.
                if (!(result = CheckForLicenseViolation(eventType)).IsOk)
                {
                    return result;
                }

                // For a new operator, this check runs before EnsureDefaultValues, so the Guid
                // tested is the one supplied by the caller, which may still be Guid.Empty.
                if (!(result = VerifyUniqueGuid(domOperator)).IsOk)
                {
                    return result;
                }

                // VerifyUniqueNameComplied and VerifyUniqueLoginNameComplied trim the name fields
                // on the passed object in place. The values saved below are therefore the trimmed
                // ones, even if a later check fails.
                if (!(result = VerifyUniqueNameComplied(domOperator)).IsOk)
                {
                    return result;
                }

                if (!(result = VerifyUniqueLoginNameComplied(domOperator)).IsOk)
                {
                    return result;
                }

                // Must run after the uniqueness checks and before SaveOperator, so that a new
                // operator has a Guid before memberships are saved under that Guid.
                EnsureDefaultValues(domOperator, isNewOperator);

                // Returning before Complete lets the scope dispose without committing, which rolls
                // back the operator row and memberships written by SaveOperator.
                using (var tx = m_TransactionScopeFactory.Get())
                {
                    if (!(result = SaveOperator(out operatorId, domOperator)).IsOk)
                    {
                        return result;
                    }

                    // The log entry uses the OID that SaveOperator has just written back, so for a
                    // new operator it carries the id assigned by the database.
                    var logEntry = new dbOperatorAction(isNewOperator ? PollingLogNumber.Operator_AddedNew : PollingLogNumber.Operator_Edited, domOperator.OID, domOperator.ObjectName, domOperator.Guid);
                    m_OperatorActionManipulatorInternal.SaveLogInternal(logEntry, sessionInfo, saveToLog, showLog);

                    // Commit takes place when the using block disposes the completed scope.
                    // Clients are therefore only notified below after the data is committed.
                    tx.Complete();
                }

                m_ServerToClientMessageHandler.SendObjectChangedMessage(domOperator.OID, eventType);
                // SubscriptionEngine receives the same event type that clients were sent.
                SubscriptionEngine.SetupUpdated(domOperator.Guid, domOperator.OID, eventType);
            }
            catch (InvalidOperationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (DataException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so a half-applied or
                // rejected save cannot leave a stale cached copy. The key is the Guid at that
                // moment, which may be one just generated by EnsureDefaultValues.
                m_OperatorCache.RemoveByPrimaryKey(domOperator.Guid);
            }

            return result;
        }

        /// <summary>
        /// Lets an operator change its own password, proving its identity with the old login name
        /// and an exact password match, instead of using the session group rights that SaveInternal
        /// checks. Only basic operators and the built-in admin can use it, and only the built-in
        /// admin can also rename its login.
        /// </summary>
        public UniLockDBResult ChangePassword(string oldLoginName, string oldPassword, string newLoginName, string newPassword)
        {
            UniLockDBResult result;
            try
            {
                // Looks up by login name through the cache, so the comparison below uses the
                // cached password if there is a cached copy.
                var domOperator = LoadOperator(oldLoginName);

                // An unknown login and a wrong password give the same AuthenticationFailed result,
                // so the caller cannot tell them apart.
                if (domOperator == null || //Operator not found
                    domOperator.Password != oldPassword) //Incorrect password
                {
                    return m_PersistFactories.UniLockDbResult.Get(
                        UniLockDBResultEnums.OperatorAuthenticationFailed,
                        PersistenceInfo.PersistenceAction.InsertOrUpdate,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, oldLoginName),
                        FunctionFailSeverity.Escalating);
                }

                // Operators of any other type, such as Active Directory ones, get
                // AuthenticationModeChanged, with a message that names basic login as the required
                // mode.
                if (domOperator.OperatorType != OperatorType.BasicOperator &&
                    domOperator.OperatorType != OperatorType.BuiltInAdmin)
                {
                    return m_PersistFactories.UniLockDbResult.Get(
                        UniLockDBResultEnums.AuthenticationModeChanged,
                        PersistenceInfo.PersistenceAction.InsertOrUpdate,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, oldLoginName),
                        FunctionFailSeverity.Escalating,
                        string.Format(UnilockResources.REQUIRED_AUTHENTICATION_MODE.DefaultEscapeSequences(), UnilockResources.Login_LoginAuthentication_Basic));
                }

                domOperator.Password = newPassword;

                // For basic operators newLoginName is ignored. For the built-in admin an empty or
                // null value keeps the current login name.
                if (domOperator.OperatorType == OperatorType.BuiltInAdmin && !string.IsNullOrEmpty(newLoginName))
                {
                    domOperator.LoginName = newLoginName;
                }

                // Resolved before the transaction because the log entry needs a session built from
                // the operator and its group, recording the change as made by the operator itself.
                // This call may persist a new last-used membership outside the transaction.
                var domOperatorGroup = LoadOperatorGroup(domOperator, null);

                using (var tx = m_TransactionScopeFactory.Get())
                {
                    if (!(result = SaveOperator(out var operatorId, domOperator)).IsOk)
                    {
                        return result;
                    }
                    // SaveOperator has already written the OID back; this assignment sets the same
                    // value again.
                    domOperator.OID = operatorId;

                    var logEntry = new dbOperatorAction(PollingLogNumber.Operator_Edited, domOperator.OID, domOperator.ObjectName, domOperator.Guid);
                    // Uses the default saveToLog and showLog flags, unlike SaveInternal, which
                    // passes the caller's flags.
                    m_OperatorActionManipulatorInternal.SaveLogInternal(logEntry, new dbSessionInfo(domOperator, domOperatorGroup));

                    tx.Complete();
                }

                m_ServerToClientMessageHandler.SendObjectChangedMessage(domOperator.OID, ObjectChanged_EditObject);
                SubscriptionEngine.SetupUpdated(domOperator.Guid, domOperator.OID, ObjectChanged_EditObject);
            }
            catch (DataException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, oldLoginName),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Public delete entry point that wraps DeleteInternal and turns its exceptions into
        /// results carrying the numeric id. Exceptions are matched in order, and anything not
        /// matched by the first two catches becomes InternalError.
        /// </summary>
        public UniLockDBResult Delete(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult result;
            try
            {
                result = DeleteInternal(operatorId, sessionInfo, saveToLog, showLog);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (DataManipulationException ex)
            {
                // The result carried by the exception is passed back unchanged.
                result = ex.Result;

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Validation runs before the built-in admin check, then the row is deleted, its cache
        /// entry and memberships removed and the action logged in one transaction. Notifications
        /// follow only after commit.
        /// </summary>
        public UniLockDBResult DeleteInternal(long operatorId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            UniLockDBResult result;
            try
            {
                // Loads through the cache and reloads memberships, so ValidateChanges sees the
                // stored memberships for the delete rules.
                var domOperator = LoadOperator(operatorId);

                // The loaded operator is not new, so ValidateEditingRights reloads it by Guid as
                // the before image and compares it with this same loaded copy.
                ValidateEditingRights(sessionInfo, domOperator, ObjectChanged_DeleteObject);

                // The built-in admin can never be deleted here. The refusal uses the result code
                // ActiveDirectoryOperatorUnDeletable and is returned before any transaction is
                // opened.
                if (domOperator.OperatorType == OperatorType.BuiltInAdmin)
                {
                    return m_PersistFactories.UniLockDbResult.Get(
                        UniLockDBResultEnums.ActiveDirectoryOperatorUnDeletable,
                        PersistenceInfo.PersistenceAction.Delete,
                        m_PersistFactories.ObjectInfo.Get(domOperator),
                        FunctionFailSeverity.Escalating);
                }

                using (var tx = m_TransactionScopeFactory.Get())
                {
                    // A failed repository delete returns without Complete, so nothing inside the
                    // scope is committed.
                    if (!(result = DeleteOperator(operatorId)).IsOk)
                    {
                        return result;
                    }

                    // The cache removal takes effect at once, even if the scope later rolls back;
                    // the next read then reloads from the repository.
                    m_OperatorCache.RemoveByPrimaryKey(domOperator.Guid);
                    // Memberships are removed in the same scope as the operator row, so a rollback
                    // keeps both.
                    m_OperatorGroupMembershipManipulator.DeleteMembershipsForId(domOperator.Guid);

                    var logEntry = new dbOperatorAction(PollingLogNumber.Operator_Deleted, operatorId, domOperator.ObjectName, domOperator.Guid);
                    m_OperatorActionManipulatorInternal.SaveLogInternal(logEntry, sessionInfo, saveToLog, showLog);

                    tx.Complete();
                }

                // Sent after the using block, so clients hear of the deletion only once it is
                // committed.
                m_ServerToClientMessageHandler.SendObjectChangedMessage(operatorId, ObjectChanged_DeleteObject);
                SubscriptionEngine.SetupUpdated(domOperator.Guid, operatorId, ObjectChanged_DeleteObject);
            }
            catch (DataException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        #region load methods

        /// <summary>
        /// Loads every operator listed in the object identifier cache, one at a time, through the
        /// Guid Load overload. If LoadAllOperators throws, operators keeps whatever list that
        /// method had already assigned through the out parameter.
        /// </summary>
        public UniLockDBResult LoadAll(out List<DomOperator> operators)
        {
            // Assigned first so the out parameter is set even if LoadAllOperators throws before
            // assigning it.
            operators = new List<DomOperator>();
            UniLockDBResult result;
            try
            {
                result = LoadAllOperators(out operators);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Filters by creating program and creating operator in a single repository query, skipping
        /// the operator cache. Memberships are then loaded for each result.
        /// </summary>
        public UniLockDBResult LoadAll(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator)
        {
            operators = new List<DomOperator>();
            UniLockDBResult result;
            try
            {
                result = LoadAllOperators(out operators, programCreator, operatorCreator);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Returns OK with the operator, or EmptyResultSet tagged with the requested id when
        /// nothing is found. A numeric id can also match a built-in UniLock operator, which comes
        /// back without memberships loaded from the store.
        /// </summary>
        public UniLockDBResult Load(out DomOperator domOperator, long operatorId)
        {
            domOperator = null;
            UniLockDBResult result;
            try
            {
                domOperator = LoadOperator(operatorId);
                // A null operator is the only not-found signal; the ternary turns it into
                // EmptyResultSet, which the next statement enriches with object info.
                result = domOperator != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(operatorId),
                        FunctionFailSeverity.Escalating);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Same as the numeric overload, but failure results name only "the operator" generically
        /// rather than the requested Guid.
        /// </summary>
        public UniLockDBResult Load(out DomOperator domOperator, Guid operatorId)
        {
            domOperator = null;
            UniLockDBResult result;
            try
            {
                domOperator = LoadOperator(operatorId);
                result = domOperator != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                        FunctionFailSeverity.Escalating);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Loads an operator and the group it acts under. When operatorGroupId is given, the
        /// operator must belong to that group. When allowValidationExceptionsThrough is true, a
        /// ULValidationException is traced and then rethrown rather than returned as a result.
        /// </summary>
        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, long operatorId, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false)
        {
            domOperator = null;
            domOperatorGroup = null;

            UniLockDBResult result;
            try
            {
                domOperator = LoadOperator(operatorId);

                if (domOperator != null)
                {
                    // The group is only resolved for a found operator. Resolving it may write a
                    // new last-used membership to the repository and remove the operator from the
                    // cache.
                    domOperatorGroup = LoadOperatorGroup(domOperator, operatorGroupId);
                }

                result = domOperator != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(operatorId),
                        FunctionFailSeverity.Escalating);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");

                if (allowValidationExceptionsThrough)
                {
                    // `throw;` keeps the original stack trace. The result assigned just above is
                    // discarded on this path.
                    throw;
                }
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Guid-keyed twin of the previous overload, with the same rethrow option. Its failure
        /// results do not name the Guid.
        /// </summary>
        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, Guid id, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false)
        {
            domOperator = null;
            domOperatorGroup = null;

            UniLockDBResult result;
            try
            {
                domOperator = LoadOperator(id);

                if (domOperator != null)
                {
                    domOperatorGroup = LoadOperatorGroup(domOperator, operatorGroupId);
                }

                result = domOperator != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                        FunctionFailSeverity.Escalating);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");

                if (allowValidationExceptionsThrough)
                {
                    // Rethrows after tracing, so the caller sees the original exception rather
                    // than a result.
                    throw;
                }
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Checks a login. It first hands the credentials to ActiveDirectoryAuthenticator, then
        /// looks up the operator by the possibly rewritten login name, resolves its group and
        /// checks the password. Every ordinary refusal becomes EmptyResultSet and is written to the
        /// activity log as a failed attempt. LDAP failures are logged with domain and error details
        /// instead.
        /// </summary>
        public UniLockDBResult LoadFromLogin(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName, string password = "", OperatorAuthenticationType authType = OperatorAuthenticationType.Unspecified, long? operatorGroupId = null)
        {
            domOperator = null;
            domOperatorGroup = null;
            UniLockDBResult result;
            try
            {
                // loginName and password are passed by reference and may be changed before the
                // lookup below. Failures from this call arrive as LdapException and are handled in
                // the first catch.
                ActiveDirectoryAuthenticator.ValidateCredentials(ref loginName, ref password, authType);

                domOperator = LoadOperator(loginName);

                if (domOperator != null)
                {
                    domOperatorGroup = LoadOperatorGroup(domOperator, operatorGroupId);

                    if (domOperatorGroup == null)
                    {
                        // A found operator with no resolvable group cannot log in. Which catch
                        // below handles this exception depends on its type.
                        throw new MissingValidOperatorGroupException("Missing a valid OperatorGroup");
                    }
                }

                // An explicit auth type admits only Active Directory operators, and Unspecified
                // admits only the other types. For example, a BasicOperator with authType
                // Unspecified passes, while the same operator with any explicit auth type fails
                // and gets EmptyResultSet.
                var check = (authType != OperatorAuthenticationType.Unspecified && domOperator?.OperatorType == OperatorType.ActiveDirectoryOperator) ||
                                (authType == OperatorAuthenticationType.Unspecified && domOperator?.OperatorType != OperatorType.ActiveDirectoryOperator);

                // All four must hold: operator found, auth type matches, password matches, and the
                // operator is not one of the built-in UniLock operators, which can never log in
                // this way.
                if (domOperator != null &&
                    check &&
                    VerifyPassword(domOperator.Password, password) &&
                    !UniLockOperator.IsUniLockOperator(domOperator.Guid))
                {
                    result = UniLockDBResult.OK;
                }
                else
                {
                    result = UniLockDBResult.EmptyResultSet; //Operator not found or inactive
                }

                // Only refusals reach this log call. Successful logins are not logged here.
                if (result.Result == UniLockDBResultEnums.EmptyResultSet)
                {
                    LogFailedLoginAttempt(loginName, authType);
                }

                // The failure result names the attempted login name and uses RequestedActionFailed
                // rather than Escalating severity.
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, loginName),
                        FunctionFailSeverity.RequestedActionFailed);
            }
            catch (LdapException ex)
            {
                // Uses the server's own error message when there is one, and otherwise the
                // exception message.
                var serverErrorMessage = string.IsNullOrWhiteSpace(ex.ServerErrorMessage) ? ex.Message : ex.ServerErrorMessage;
                // loginName here is the value left by ValidateCredentials. When it names no
                // domain, the default NetBIOS domain is used for the log entry.
                ActiveDirectoryAuthenticator.ExtractDomainName(loginName, out var domainInPath, out var userName);
                domainInPath = string.IsNullOrWhiteSpace(domainInPath) ? ActiveDirectoryAuthenticator.GetDefaultNetBIOSDomainName() : domainInPath;
                var errorCode = ActiveDirectoryAuthenticator.ParseErrorDetails(ex);
                // Attaches domain, user, message and parsed error code to the exception's data
                // before it is traced below.
                ActiveDirectoryAuthenticator.SetErrorData(ex, domainInPath, userName, serverErrorMessage, errorCode);
                LogFailedLoginAttempt(domainInPath, userName, authType, serverErrorMessage, errorCode);
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, loginName),
                    FunctionFailSeverity.RequestedActionFailed);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, loginName),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Looks up an operator and its default group by login name alone. No password or auth-type
        /// check is done, and no failed attempt is logged.
        /// </summary>
        public UniLockDBResult LoadFromUserName(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, string loginName)
        {
            domOperator = null;
            domOperatorGroup = null;

            UniLockDBResult result;
            try
            {
                domOperator = LoadOperator(loginName);

                if (domOperator != null)
                {
                    // With no explicit group id, the group comes from the last-used membership or
                    // the first membership.
                    domOperatorGroup = LoadOperatorGroup(domOperator, null);
                }

                result = domOperator != null ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.Read,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, loginName),
                        FunctionFailSeverity.Escalating);
            }
            catch (ULValidationException ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.OperatorValidationError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, loginName),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Gets the operator name, 'Logged out' or 'Unknown' if not found
        /// </summary>
        public UniLockDBResult GetName(dbSessionInfo sessionInfo, out string operatorName)
        {
            // OK unless the repository lookup in the last branch reports otherwise; every other
            // branch answers from the session or from the built-in operator names.
            var result = UniLockDBResult.OK;

            // OID = 0 indicates logged out state or operator has been deleted.
            if (sessionInfo.OperatorOID == 0)
            {
                // An OID of 0 never reaches the repository. An empty session name gives the
                // logged-out text; for example OID 0 with name "Ann" gives "Ann".
                operatorName = !string.IsNullOrEmpty(sessionInfo.OperatorName)
                    ? sessionInfo.OperatorName 
                    : UnilockResources.UniLockOperator_LoggedOut;
            }
            else if (!string.IsNullOrEmpty(sessionInfo.OperatorName))
            {
                operatorName = sessionInfo.OperatorName;
            }
            else if (UniLockOperator.IsUniLockOperator(sessionInfo.OperatorOID))
            {
                operatorName = UniLockOperator.GetUniLockOperatorName(sessionInfo.OperatorOID);
            }
            else
            {
                // The repository result is passed back as it is, but an empty name is still
                // replaced by the unknown text, so the caller always gets a non-empty name.
                result = m_OperatorRepository.GetName(out operatorName, sessionInfo.OperatorOID);

                if (string.IsNullOrEmpty(operatorName))
                {
                    operatorName = UnilockResources.UNKNOWN;
                }
            }

            return result;
        }

        /// <summary>
        /// Resets the admin login through the repository, then refreshes clients. It uses no
        /// transaction scope and writes no operator-action log entry.
        /// </summary>
        public UniLockDBResult ResetAdminPassword()
        {
            UniLockDBResult result;
            try
            {
                result = m_OperatorRepository.ResetAdminLogin(out var adminGuid);

                // The cache entry is dropped even if the reset failed, so the next read reloads
                // from the store.
                m_OperatorCache.RemoveByPrimaryKey(adminGuid);

                result = result.IsOk
                    ? result
                    : m_PersistFactories.UniLockDbResult.Get(
                        result.Result,
                        PersistenceInfo.PersistenceAction.InsertOrUpdate,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                        FunctionFailSeverity.Escalating);

                if (result.IsOk)
                {
                    // Reloaded after the reset so the notification carries the current OID.
                    var domOperator = LoadOperator(adminGuid);
                    m_ServerToClientMessageHandler.SendObjectChangedMessage(domOperator.OID, ObjectChanged_EditObject);
                    SubscriptionEngine.SetupUpdated(domOperator.Guid, domOperator.OID, ObjectChanged_EditObject);
                } 
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        /// <summary>
        /// Runs a repository search and wraps the result in a dbOIDDictionary. On failure, the out
        /// value stays the empty dictionary created first.
        /// </summary>
        public UniLockDBResult PerformSearch(string searchParam, out dbOIDDictionary searchResult)
        {
            var result = UniLockDBResult.OK;
            searchResult = new dbOIDDictionary();

            try
            {
                searchResult = new dbOIDDictionary(m_OperatorRepository.PerformSearch(searchParam));
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.InternalError,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);

                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }

            return result;
        }

        #region Operations

        /// <summary>
        /// Only fills defaults for new operators; edits keep their values. A new operator gets no
        /// last-used membership, a fresh Guid if it had none, and an empty password instead of
        /// null.
        /// </summary>
        private static void EnsureDefaultValues(DomOperator domOperator, bool newObject)
        {
            if (!newObject)
            {
                return;
            }

            domOperator.LastUsedMembershipGuid = null;

            if (domOperator.Guid == Guid.Empty)
            {
                domOperator.Guid = Guid.NewGuid();
            }

            if (domOperator.Password == null)
            {
                domOperator.Password = string.Empty;
            }
        }

        /// <summary>
        /// Builds the before image for ValidateChanges. A new operator is compared with itself,
        /// while an existing one is reloaded by Guid from the cache or repository, falling back to
        /// the incoming object if it is not found. Only sessions in the built-in operator group or
        /// the Administrators group may continue.
        /// </summary>
        private void ValidateEditingRights(dbSessionInfo sessionInfo, DomOperator newOperator, ObjectChangedEvent eventType)
        {
            // Returns a pair of the session's operator and its group; only the group, in Item2, is
            // checked here.
            var sessionOperatorInfo = m_ValidationHelper.GetSessionOperatorInfo(sessionInfo);

            // For an existing operator, this load also reloads memberships on the instance it
            // returns, so the before image holds the stored memberships.
            var query = newOperator.IsNewObject() ? newOperator : LoadOperator(newOperator.Guid);

            var orgOp = query ?? newOperator;

            if (!(sessionOperatorInfo.Item2.GroupType == OperatorGroupType.BuiltInOperatorGroup || sessionOperatorInfo.Item2.GroupType == OperatorGroupType.Administrators))
            {
                throw new ULValidationException("Only <Administrators> group can edit Operators and OperatorGroups");
            }

            // Runs after the group check, so a session without rights gets the generic
            // ULValidationException and never a field-specific error.
            ValidateChanges(sessionOperatorInfo, orgOp, newOperator, eventType);
        }

        /// <summary>
        /// Applies the field rules. Three rules hold for every session: no built-in operator type
        /// before or after, no membership in the built-in group, and an ExternalId for Active
        /// Directory operators. Built-in group sessions skip the rest. For other sessions, edits
        /// and deletes are checked according to the operator type before the change.
        /// </summary>
        private void ValidateChanges((DomOperator, DomOperatorGroup) sessionOperatorInfo, DomOperator beforeChanges, DomOperator afterChanges, ObjectChangedEvent eventType)
        {
            if (beforeChanges.OperatorType == OperatorType.BuiltInOperator || afterChanges.OperatorType == OperatorType.BuiltInOperator)
            {
                throw new OperatorValidationException(OperatorValidationError.EditBuiltInOperator, "BuiltIn Operators are readonly", nameof(DomOperator.OperatorType));
            }

            // Memberships holds group OIDs, so this finds a direct assignment to the built-in
            // group by OID.
            if (afterChanges.Memberships.Contains(BuiltInOperatorGroup.Instance.OID))
            {
                throw new OperatorValidationException(OperatorValidationError.AssignBuiltInOperatorGroup, "BuiltIn OperatorGroup is only for the BuiltIn Operators");
            }

            if (afterChanges.OperatorType == OperatorType.ActiveDirectoryOperator && string.IsNullOrWhiteSpace(afterChanges.ExternalId))
            {
                throw new OperatorValidationException(OperatorValidationError.MissingField, $"Operator missing [{nameof(afterChanges.ExternalId)}]", nameof(afterChanges.ExternalId));
            }

            // This return comes after the general rules, so even the built-in group session cannot
            // break them.
            if (sessionOperatorInfo.Item2.GroupType == OperatorGroupType.BuiltInOperatorGroup)
            {
                return;
            }

            switch (eventType)
            {
                // An add needs nothing beyond the general rules checked above.
                case ObjectChanged_AddObject:
                    break;

                // ReSharper disable once RedundantCaseLabel
                case ObjectChanged_EditObject:
                    // The rules depend on the stored type, so changing OperatorType in the same
                    // edit does not avoid them.
                    switch (beforeChanges.OperatorType)
                    {
                        case OperatorType.ActiveDirectoryOperator:
                            if (beforeChanges.ObjectName != afterChanges.ObjectName)
                            {
                                throw new OperatorValidationException(OperatorValidationError.ReadOnlyField, "Can't edit a readonly field", "Name");
                            }

                            if (beforeChanges.LoginName != afterChanges.LoginName)
                            {
                                throw new OperatorValidationException(OperatorValidationError.ReadOnlyField, "Can't edit a readonly field", nameof(DomOperator.LoginName));
                            }

                            // Counts as unchanged only when every old group is in the new set and
                            // the counts match. For example, {1,2} to {2,1} passes, {1,2} to
                            // {1,2,3} fails on count, and {1,2} to {1,3} fails on All.
                            if (!beforeChanges.Memberships.All(afterChanges.Memberships.Contains) ||
                                     beforeChanges.Memberships.Count != afterChanges.Memberships.Count)
                            {
                                throw new OperatorValidationException(OperatorValidationError.ReadOnlyField, "Can't edit a readonly field", nameof(DomOperator.Memberships));
                            }
                            break;

                        case OperatorType.BuiltInAdmin:
                            if (!beforeChanges.Memberships.All(afterChanges.Memberships.Contains) ||
                                     beforeChanges.Memberships.Count != afterChanges.Memberships.Count)
                            {
                                // A membership change is allowed for the built-in admin only if at
                                // least one of the new groups, each loaded by its id, is of type
                                // Administrators. The login name stays editable.
                                if (!afterChanges.Memberships.Select(m_ValidationHelper.LoadOperatorGroup).ToList().Exists(x => x.GroupType == OperatorGroupType.Administrators))
                                {
                                    throw new StaticMembershipViolationException("You can not remove the <Administrators> group from the Administrator operator");
                                }
                            }

                            if (beforeChanges.ObjectName != afterChanges.ObjectName)
                            {
                                throw new OperatorValidationException(OperatorValidationError.ReadOnlyField, "Can't edit a readonly field", "Name");
                            }
                            break;
                        // Basic operators have no field restrictions beyond the general rules.
                        default:
                            break;
                    }

                    break;
                case ObjectChanged_DeleteObject:
                    switch (beforeChanges.OperatorType)
                    {
                        // Uses the same set comparison as for edits. Since DeleteInternal passes
                        // the stored operator for both images, this normally passes, and
                        // DeleteInternal then refuses the built-in admin by its type.
                        case OperatorType.BuiltInAdmin:
                            if (!beforeChanges.Memberships.All(afterChanges.Memberships.Contains) ||
                                     beforeChanges.Memberships.Count != afterChanges.Memberships.Count)
                            {
                                throw new RemoveBuiltInObjectException("You can not remove the built-in Operators and OperatorGroups");
                            }
                            break;
                        default:
                            break; //Ignored by design.
                    }
                    break;
                // Any other event type returns without further checks.
                default:
                    return;
            }
        }

        /// <summary>
        /// Resolution order is cache, then repository, then the built-in UniLock operators. A
        /// built-in match is returned at once: it is not cached and its memberships are not loaded.
        /// Every other found operator gets its memberships reloaded, even on a cache hit, which
        /// replaces the list on the cached instance.
        /// </summary>
        private DomOperator LoadOperator(long id)
        {
            if (!m_OperatorCache.TryGet(id, out var domOperator))
            {
                domOperator = m_OperatorRepository.LoadOperator(id);

                if (domOperator == null && UniLockOperator.TryGetUniLockOperator(id, out domOperator))
                {
                    return domOperator;
                }

                if (domOperator != null)
                {
                    // Cached before memberships are loaded, so the cached instance receives the
                    // membership list through the call below.
                    m_OperatorCache.AddOrUpdate(domOperator);
                }
            }

            LoadMemberships(domOperator);

            return domOperator;
        }

        /// <summary>
        /// Same order as the numeric overload, keyed on the Guid in both the cache and the
        /// repository.
        /// </summary>
        private DomOperator LoadOperator(Guid id)
        {
            if (!m_OperatorCache.TryGetByPrimaryKey(id, out var domOperator))
            {
                domOperator = m_OperatorRepository.LoadOperator(id);

                if (domOperator == null && UniLockOperator.TryGetUniLockOperator(id, out domOperator))
                {
                    return domOperator;
                }

                if (domOperator != null)
                {
                    m_OperatorCache.AddOrUpdate(domOperator);
                }
            }

            LoadMemberships(domOperator);

            return domOperator;
        }

        /// <summary>
        /// Login-name lookup. Unlike the id overloads, it has no built-in UniLock operator
        /// fallback, so an unknown name returns null.
        /// </summary>
        private DomOperator LoadOperator(string username)
        {
            if (!m_OperatorCache.TryGet(username, out var domOperator))
            {
                domOperator = m_OperatorRepository.LoadOperator(username);

                if (domOperator != null)
                {
                    m_OperatorCache.AddOrUpdate(domOperator);
                }
            }

            LoadMemberships(domOperator);

            return domOperator;
        }

        /// <summary>
        /// Replaces the operator's Memberships with what the membership manipulator returns for its
        /// Guid. A null operator is ignored, which lets the LoadOperator overloads call this on a
        /// miss.
        /// </summary>
        private void LoadMemberships(DomOperator loadOperator)
        {
            if (loadOperator == null) return;

            m_OperatorGroupMembershipManipulator.LoadMembershipsForOperator(
                loadOperator.Guid,
                out var memberships);

            loadOperator.Memberships = memberships;
        }

        /// <summary>
        /// Picks the group the operator acts under and records the membership used as the
        /// operator's last-used membership. An Active Directory operator is forced into the admin
        /// group while the operator module is disabled, whatever group was asked for. A valid group
        /// whose membership differs from the stored last-used one is written to the repository, and
        /// the cache entry is removed.
        /// </summary>
        private DomOperatorGroup LoadOperatorGroup(DomOperator targetOperator, long? operatorGroupOid)
        {
            if (targetOperator.OperatorType == OperatorType.ActiveDirectoryOperator && !m_ValidationHelper.OperatorModuleEnabled)
            {
                var operatorGroup = m_ValidationHelper.LoadAdminOperatorGroup();
                operatorGroupOid = operatorGroup.OID;
            }

            var result = LoadOperatorGroupForOperator(targetOperator, operatorGroupOid, out var membership);

            // Example: stored last-used membership A, and the requested group resolves to
            // membership B, so B is written. If it resolves to A again, nothing is written. An
            // Invalid group type or a null group never triggers a write.
            if (result != null &&
                result.GroupType != OperatorGroupType.Invalid &&
                targetOperator.LastUsedMembershipGuid != membership?.Guid)
            {
                targetOperator.LastUsedMembershipGuid = membership?.Guid;
                // This write happens during reads and login as well as saves, outside any
                // transaction scope opened here.
                m_OperatorRepository.SetLastUsedMembership(targetOperator.Guid, targetOperator.LastUsedMembershipGuid);
                m_OperatorCache.Remove(targetOperator);
            }

            return result;
        }

        /// <summary>
        /// Order of resolution: built-in operators always get the built-in group. An explicit group
        /// id must match a membership, or OperatorGroupImpersonationException is thrown. Otherwise
        /// the last-used membership is tried, then the first entry in Memberships. If none of these
        /// works, null is returned with membership null.
        /// </summary>
        private DomOperatorGroup LoadOperatorGroupForOperator(DomOperator targetOperator, long? operatorGroupOid, out OperatorGroupMembership membership)
        {
            membership = null;
            DomOperatorGroup result = null;

            if (targetOperator.OperatorType == OperatorType.BuiltInOperator)
            {
                // No membership is looked up here, so the caller sees a null membership for
                // built-in operators.
                return BuiltInOperatorGroup.Instance;
            }

            if (operatorGroupOid != null)
            {
                // The returned result is ignored; only whether membership comes back null decides
                // between success and the exception.
                m_OperatorGroupMembershipManipulator.LoadMembership(
                        targetOperator.Guid,
                        operatorGroupOid.Value,
                        out membership);

                if (membership == null)
                {
                    throw new OperatorGroupImpersonationException("Operator is not a member of the specified OperatorGroup");
                }

                result = m_ValidationHelper.LoadOperatorGroup(membership.OperatorGroupGuid);
            }
            else if (m_OperatorGroupMembershipManipulator.LoadMembership(
                         targetOperator.LastUsedMembershipGuid,
                         out membership)
                 .IsOk)
            {
                result = m_ValidationHelper.LoadOperatorGroup(membership.OperatorGroupGuid);
            }
            else
            {
                // If Memberships is empty, FirstOrDefault passes 0, and a group is only used when
                // that lookup returns OK with a membership.
                if (m_OperatorGroupMembershipManipulator.LoadMembership(
                        targetOperator.Guid,
                        targetOperator.Memberships.FirstOrDefault(),
                        out membership)
                        .IsOk && membership != null)
                {
                    result = m_ValidationHelper.LoadOperatorGroup(membership.OperatorGroupGuid);
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts an exact match, or a match with the entered password after it has been passed
        /// through InvertCase.
        /// </summary>
        private static bool VerifyPassword(string operatorPassword, string password) =>
            operatorPassword.Equals(password) || operatorPassword.Equals(password.InvertCase());

        private UniLockDBResult VerifyUniqueGuid(DomOperator domOperator)
        {
            // The operator's own OID is passed along with the Guid to the repository check. A
            // non-OK result is rewrapped as a function-specific action with this operator's info.
            var result = m_OperatorRepository.IsGuidUnique(domOperator.OID, domOperator.Guid);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.FunctionSpecificAction,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        private UniLockDBResult VerifyUniqueNameComplied(DomOperator domOperator)
        {
            // Trimming happens in place, so "  Ann " is checked, and later saved, as "Ann".
            domOperator.ObjectName = domOperator.ObjectName.Trim();

            var result = m_OperatorRepository.IsNameValid(domOperator.OID, domOperator.ObjectName);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.FunctionSpecificAction,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        private UniLockDBResult VerifyUniqueLoginNameComplied(DomOperator domOperator)
        {
            // The login name is trimmed in place before the uniqueness check, like ObjectName
            // above.
            domOperator.LoginName = domOperator.LoginName.Trim();

            var result = m_OperatorRepository.IsLoginNameValid(domOperator.OID, domOperator.LoginName);
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.FunctionSpecificAction,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        /// <summary>
        /// Writes the operator row and, only if that succeeds, its memberships. Memberships are
        /// then reloaded from the store and the cache entry removed, so the object and the next
        /// read reflect what was persisted. Callers must run this inside a transaction scope so
        /// that the two writes commit together.
        /// </summary>
        private UniLockDBResult SaveOperator(out long operatorId, DomOperator domOperator)
        {
            var result = m_OperatorRepository.Save(out operatorId, domOperator);
            // The id from the repository is copied onto the object on every path, before the
            // membership save that is keyed by Guid.
            domOperator.OID = operatorId;

            if (result.IsOk)
            {
                result = m_OperatorGroupMembershipManipulator.SaveMembershipsForOperator(domOperator.Guid, domOperator.Memberships);
            }

            // Runs even after a failed save, replacing the caller's membership list with the
            // stored one.
            LoadMemberships(domOperator);
            m_OperatorCache.RemoveByPrimaryKey(domOperator.Guid);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.InsertOrUpdate,
                    m_PersistFactories.ObjectInfo.Get(domOperator),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        private UniLockDBResult DeleteOperator(long operatorId)
        {
            // Removes only the operator row. Memberships, the cache entry and the log entry are
            // handled by DeleteInternal.
            var result = m_OperatorRepository.Delete(operatorId);

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.Delete,
                    m_PersistFactories.ObjectInfo.Get(operatorId),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }
        /// <summary>
        /// Goes through the identifier list for Operator objects and loads each one by Guid through
        /// the cache. It stops at the first failure, leaving the operators loaded so far in the out
        /// list, and returns a generic read failure.
        /// </summary>
        private UniLockDBResult LoadAllOperators(out List<DomOperator> operators)
        {
            var result = UniLockDBResult.OK;
            operators = new List<DomOperator>();

            foreach (var x in m_ObjectIdentifierCache.Value.GetObjectIdentifierList(UniLockObjectType.Operator))
            {
                // Each Load call catches its own exceptions, so one bad operator returns a result
                // instead of throwing out of the loop.
                result = Load(out var domOperator, x.Guid);

                if (!result.IsOk)
                {
                    break;
                }

                operators.Add(domOperator);
            }

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        private UniLockDBResult LoadAllOperators(out List<DomOperator> operators, ProgramCreator programCreator, long operatorCreator)
        {
            // Memberships are loaded for whatever the repository returned before its result is
            // checked, so a failed call still has its partial list filled.
            var result = m_OperatorRepository.LoadAll(out operators, programCreator, operatorCreator);
            foreach (var op in operators)
            {
                LoadMemberships(op);
            }

            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    result.Result,
                    PersistenceInfo.PersistenceAction.Read,
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                    FunctionFailSeverity.Escalating);
            }

            return result;
        }

        /// <summary>
        /// Writes a failed-login entry as the system session, carrying the attempted user name, the
        /// generic login error text and the auth type as a number.
        /// </summary>
        private void LogFailedLoginAttempt(string userName, OperatorAuthenticationType authenticationType)
        {
            var logEntry = new dbLogEntry(PollingLogNumber.Login_UnknownOperator, SessionInfo);
            logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.attempt_user_name), userName));
            logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.additional_information), UnilockResources.Login_LoginError));
            logEntry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.authentication_type), (long)authenticationType));

            m_ActivityLogHandler.AddLog(logEntry);
        }

        /// <summary>
        /// LDAP variant: it also records the domain, the server's raw message and the parsed error
        /// code, and uses the message in place of the generic login error text.
        /// </summary>
        private void LogFailedLoginAttempt(string domainName, string userName, OperatorAuthenticationType authenticationType, string rawMessage, OperatorLoginErrorCodes errorCode)
        {
            var logEntry = new dbLogEntry(PollingLogNumber.Login_UnknownOperator, SessionInfo);
            logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.domain_name), domainName));
            logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.attempt_user_name), userName));
            logEntry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.additional_information), rawMessage));
            logEntry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.error_code), (long)errorCode));
            logEntry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.authentication_type), (long)authenticationType));

            m_ActivityLogHandler.AddLog(logEntry);
        }

        /// <summary>
        /// Without the Edit_TOTAL_Restrictions right, the number of operators is capped at 2. For
        /// example, with 2 stored operators an add is refused but an edit passes; with 3, both are
        /// refused. Other event types, such as delete, always pass.
        /// </summary>
        private UniLockDBResult CheckForLicenseViolation(ObjectChangedEvent eventType)
        {
            if (!ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Edit_TOTAL_Restrictions))
            {
                // The result of the count query is not checked; only the count it returns is used.
                m_OperatorRepository.GetObjectCount(out var objectCount);

                if ((eventType == ObjectChanged_AddObject && objectCount >= 2) ||
                    (eventType == ObjectChanged_EditObject && objectCount > 2))
                {
                    // The refusal carries the module name returned by ProgramLicense and the limit
                    // of 2 as message arguments.
                    return m_PersistFactories.UniLockDbResult.Get(
                        UniLockDBResultEnums.LicenseMaxNumberOfArticlePerModuleExceeded,
                        PersistenceInfo.PersistenceAction.InsertOrUpdate,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator, GrammarNouns.NONE, GrammarArticle.Capital_The),
                        FunctionFailSeverity.Escalating,
                        ProgramLicense.GetModuleName((ushort)SoftwareNumber.ULServer, 1 << 9, LicenseRight.Edit_TOTAL_Restrictions),
                        2);
                }
            }
            return UniLockDBResult.OK;
        }

        #endregion
    }
}
