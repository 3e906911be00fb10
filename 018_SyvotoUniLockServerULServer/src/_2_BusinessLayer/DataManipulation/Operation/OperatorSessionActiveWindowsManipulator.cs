/*
 * Loads and saves the list of active windows stored for an operator session. Before touching the
 * active-windows repository, both operations resolve the owning session configuration through the
 * configurations manipulator's Load, which can create and store a configuration when none exists,
 * and then use its OID as the repository key. Failures are not thrown to the caller. They come
 * back as a UniLockDBResult, with validation exceptions mapped to MissingReferences and all others
 * to DatabaseError, and are written to the trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionActiveWindows;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorSessionActiveWindowsManipulator : IOperatorSessionActiveWindowsManipulator
    {
        private readonly IOperatorSessionActiveWindowsRepository m_Repository;
        private readonly IManipulatorValidationHelper m_ValidationHelper;
        private readonly IOperatorSessionConfigurationsManipulator m_SessionConfigurationsManipulator;
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        private readonly PersistenceFactories m_PersistFactories;
        /// <summary>
        /// Obtained by an 'as' cast in the constructor, so it holds null when the injected action
        /// manipulator does not also implement the internal interface.
        /// </summary>
        private IOperatorActionManipulatorInternal m_OperatorActionManipulatorInternal;

        public OperatorSessionActiveWindowsManipulator(
            IOperatorSessionActiveWindowsRepository repository,
            IManipulatorValidationHelper validationHelper,
            IOperatorActionManipulator operatorActionManipulator,
            IOperatorSessionConfigurationsManipulator sessionConfigurationsManipulator)
        {
            m_Repository = repository;
            m_ValidationHelper = validationHelper;
            m_SessionConfigurationsManipulator = sessionConfigurationsManipulator;
            m_TransactionScopeFactory = new TransactionScopeFactory();
            m_PersistFactories = new PersistenceFactories(false);
            m_OperatorActionManipulatorInternal = operatorActionManipulator as IOperatorActionManipulatorInternal;
        }

        public UniLockDBResult Load(dbSessionInfo sessionInfo, out List<ActiveWindow> activeWindows)
        {
            // Assigned before anything else so the caller always receives a non-null list; it
            // stays empty when the configuration load fails or an exception is caught.
            activeWindows = new List<ActiveWindow>();
            UniLockDBResult dbResult;
            try
            {
                OperatorSessionConfiguration sessionConfiguration;
                // A non-OK result here is returned as it is, with the list still empty; an
                // exception thrown inside the configurations manipulator is caught by the clauses
                // below.
                dbResult = m_SessionConfigurationsManipulator.Load(sessionInfo, out sessionConfiguration);
                if (dbResult.IsOk)
                    activeWindows = m_Repository.Load(sessionConfiguration.OID).ToList();
            }
            catch (ULValidationException ul_ex)
            {
                // C# requires this more specific clause to precede the general Exception clause;
                // validation failures are reported as missing references for the active-window
                // object type.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ul_ex, UniLockDBResultEnums.MissingReferences,
                    PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionActiveWindow));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ul_ex.GetType().Name, ul_ex));
            }
            catch (Exception ex)
            {
                // Any other exception, including repository or database errors, becomes a
                // DatabaseError result tagged with the Load action.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DatabaseError,
                    PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionActiveWindow));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ex.GetType().Name, ex));
            }

            return dbResult;
        }

        public UniLockDBResult Save(dbSessionInfo sessionInfo, List<ActiveWindow> activeWindows)
        {
            UniLockDBResult dbResult;
            try
            {
                OperatorSessionConfiguration sessionConfiguration;
                // The configuration is resolved before the scope below is opened, so any
                // configuration this call creates is not part of that scope.
                dbResult = m_SessionConfigurationsManipulator.Load(sessionInfo, out sessionConfiguration);

                if (dbResult.IsOk)
                {
                    using (var transaction = m_TransactionScopeFactory.Get())
                    {
                        // The windows are written under the configuration's OID; if this call
                        // throws, Complete is skipped and the scope is disposed uncompleted, so
                        // the write is not committed.
                        m_Repository.Save(sessionConfiguration.OID, activeWindows);
                        transaction.Complete();
                    }
                }
            }
            catch (ULValidationException ul_ex)
            {
                // Same mapping as in Load, but the result is tagged with the Save action.
                dbResult = m_PersistFactories.UniLockDbResult.Get(ul_ex, UniLockDBResultEnums.MissingReferences,
                    PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionActiveWindow));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ul_ex.GetType().Name, ul_ex));
            }
            catch (Exception ex)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DatabaseError,
                    PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorSessionActiveWindow));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("{0} {1}", ex.GetType().Name, ex));
            }
            // OK when both the configuration load and the save succeed; otherwise it holds the
            // configuration result or the mapped exception result.
            return dbResult;
        }
    }
}
