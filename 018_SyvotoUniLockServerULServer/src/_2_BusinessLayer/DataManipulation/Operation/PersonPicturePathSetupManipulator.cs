/*
 * Saves and loads the list of person master-field setups used to build picture paths, handing
 * storage to an injected repository and turning repository failures and thrown exceptions into
 * UniLockDBResult values rather than letting them escape. Save writes the setups and an operator
 * log entry inside one transaction scope, commits only when both finish, and only after that
 * broadcasts a change message to clients. Load hands the repository's list back through an out
 * parameter. The private helpers rewrap a failed repository result with the action (create or
 * read) and the object type.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonPicturePathSetup;
using PersistenceAction = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PersonPicturePathSetupManipulator : DataManipulatorBase, IPersonPicturePathSetupManipulator
    {
        public PersonPicturePathSetupManipulator(IBusinessLayerFactory bizLayerFactory, IPersonPicturePathSetupRepository repository) : base(bizLayerFactory)
        {
            // A null repository is rejected here, so the later calls can use m_Repository without
            // checking it.
            m_Repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        public UniLockDBResult Save(List<DomPersonMasterFieldSetup> picturePathSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result;

            try
            {
                // If the save fails, the early return leaves the scope without Complete, so
                // disposing it does not commit the repository write.
                using (TransactionScope transaction = TransactionScopeFactory.Get())
                {
                    // The assignment inside the condition keeps the failed result so it can be
                    // returned unchanged.
                    if (!(result = SavePicturePathSetup(picturePathSetups)).IsOk)
                    {
                        return result;
                    }

                    // The log entry is written inside the same scope, so it commits or is
                    // discarded together with the setups.
                    DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.CHANGE_PERSON_PICTURE_PATH, 
                        UniLockObjectType.PERSON_PICTURE_PATH), sessionInfo, saveToLog, showLog);
                    
                    // This is reached only when the save succeeded and the log call did not throw.
                    transaction.Complete();
                }

                // The message is sent after the scope has been disposed and committed. It is
                // skipped on the early return and on any exception.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.PERSON_PICTURE_PATH, ObjectChangedEvent.CHANGE);
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException already carries a prepared result, so that result is
                // returned as is.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception becomes EXCEPTION_CAUGHT with the Create action and the
                // picture-path object type.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.PERSON_PICTURE_PATH),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            // The out argument is passed by reference further down, so if the repository throws
            // before assigning it, the caller still receives this empty list and not null.
            picturePathSetups = new List<DomPersonMasterFieldSetup>();

            UniLockDBResult result;

            try
            {
                result = LoadPicturePathSetup(out picturePathSetups);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.PERSON_PICTURE_PATH),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return result;
        }
        
        #region Private members

        UniLockDBResult SavePicturePathSetup(List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            UniLockDBResult result = m_Repository.Save(picturePathSetups);
            if (!result.IsOk)
            {
                // A failed repository result is rewrapped with the Create action and the object
                // info. A successful result passes through untouched.
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Create, 
                        PersistFactories.ObjectInfo.Get(UniLockObjectType.PERSON_PICTURE_PATH), FunctionFailSeverity.ERROR);
            }

            return result;
        }

        UniLockDBResult LoadPicturePathSetup(out List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            UniLockDBResult result = m_Repository.Load(out picturePathSetups);
            if (!result.IsOk)
            {
                // This is the same rewrapping as in SavePicturePathSetup, with the Read action.
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Read,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.PERSON_PICTURE_PATH), FunctionFailSeverity.ERROR);
            }

            return result;
        }

        #endregion

        readonly IPersonPicturePathSetupRepository m_Repository;
    }
}
