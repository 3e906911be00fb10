/*
 * Replaces and reads the picture path setup, a list of dbNavnefeltUdfyldning records. Save deletes
 * and re-saves the PicturePathSetup objects and writes an operator-action log entry, all inside
 * one transaction scope. Only after the scope closes does Save send an all-objects-changed message
 * for PicturePathSetup. Load reads the stored list directly through the wrapped data layer. Errors
 * come back as results, not exceptions: a DataManipulationException gives its own result, and
 * anything else gives a DBAlfRoutinesFileError result.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PicturePathSetupManipulator : DataManipulatorBase, IPicturePathSetupManipulator
    {
        #region Public Members

        public UniLockDBResult Save(List<dbNavnefeltUdfyldning> picturePathSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var ts = TransactionScopeFactory.Get())
                {
                    // Save to the repository
                    SavePicturePathSetup(picturePathSetup);

                    // The log entry is written before Complete, so a failure while logging also
                    // skips Complete for the setup save.
                    var log = new dbOperatorAction(PollingLogNumber.UserChangedSearchNameSetup, UniLockObjectType.PicturePathSetup);
                    DataManipulation.OperatorActionInternal.SaveLogInternal(log, sessionInfo, saveToLog, showLog);

                    // Complete transaction
                    ts.Complete();
                }

                // This message is sent only after the scope has been disposed. It is skipped when
                // anything above throws, so no change message follows a failed save.
                ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.PicturePathSetup, ObjectChangedEvent.Changed);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.PicturePathSetup));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out List<dbNavnefeltUdfyldning> picturePathSetup)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Starts as an empty list, so the out value is set even when loading throws before
            // assigning it.
            picturePathSetup = new List<dbNavnefeltUdfyldning>();

            try
            {
                DataLayerWrapped.LoadPicturePathSetup(out picturePathSetup);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                    result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PicturePathSetup));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        #endregion Public Members

        #region Private Methodes

        private void SavePicturePathSetup(List<dbNavnefeltUdfyldning> picturePathSetup)
        {
            // The delete runs before the save, and both run within the caller's transaction scope.
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.PicturePathSetup, String.Empty);
            DataLayerWrapped.SaveBaseTypeDomObjects(picturePathSetup, UniLockObjectType.PicturePathSetup);
        }

        #endregion Private Methodes

        #region Constructor

        public PicturePathSetupManipulator(IBusinessLayerFactory bizLayerFactory) :
            base(bizLayerFactory)
        {

        }

        #endregion Constructor
    }
}
