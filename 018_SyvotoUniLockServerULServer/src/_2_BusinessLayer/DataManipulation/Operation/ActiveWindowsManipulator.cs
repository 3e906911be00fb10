/*
 * Saves and loads the list of active windows for a program setup through the business-layer data
 * layer. Any exception becomes an error result with persistence info and is traced instead of
 * escaping. Saving runs inside a transaction scope that is completed only when the data layer
 * reports success.
 */
using System.Collections.Generic;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class ActiveWindowsManipulator : DataManipulatorBase, IActiveWindowsManipulator
    {
        public ActiveWindowsManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory) { }

        #region Actions available in this module
        public UniLockDBResult Save(dbProgramSetup programSetup, List<dbAktivVindue> activeWindows)
        {
            UniLockDBResult result;
            try
            {
                // The scope is disposed without Complete when the result is not IsOk or an
                // exception is thrown, which for a transaction scope rolls the save back.
                using (var ts = TransactionScopeFactory.Get())
                {
                    result = DataLayer.SaveActiveWindows(programSetup, activeWindows);
                    if (result.IsOk)
                        ts.Complete();
                }
            }
            catch (System.Exception exception)
            {
                result = PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.Error, PersistenceInfo.PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.ctActiveWindowsInfo));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception));
            }

            return result;
        }

        public UniLockDBResult Load(dbProgramSetup programSetup, out List<dbAktivVindue> activeWindows)
        {
            // Set first so the caller gets an empty list, not null, if the data layer throws
            // before assigning the out parameter.
            activeWindows = new List<dbAktivVindue>();

            UniLockDBResult result;
            try
            {
                result = DataLayer.LoadActiveWindows(programSetup, out activeWindows);
            }
            catch (System.Exception exception)
            {
                // Same conversion as in Save, but tagged as a Load action.
                result = PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.Error, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.ctActiveWindowsInfo));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception));
            }

            return result;
        }
        #endregion
    }
}
