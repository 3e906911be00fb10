/*
 * Loads priority lists from the data layer, either by list id or by group element id. Each public
 * method hands off to an _Exe helper. The helper calls DataLayer.LoadPriorityList and throws a
 * DataManipulationException when the result is neither OK nor an empty result; the exception
 * carries persistence info whose message includes the id. The public wrappers catch that exception
 * and return its result, turn any other exception into a DBAlfRoutinesFileError result, and trace
 * both.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PriorityListManipulator : DataManipulatorBase, IPriorityListManipulator
    {
        public UniLockDBResult Load(out List<dbPrioritet> priorityList, long listId)
        {
            // Starts as an empty list, so the out value is set even when loading throws before the
            // data layer assigns it.
            priorityList = new List<dbPrioritet>();

            UniLockDBResult result;
            try
            {
                result = Load_Exe(out priorityList, listId);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PriorityList));
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }
        /// <summary>
        /// Same flow as Load, except that it calls the three-argument LoadPriorityList with true.
        /// </summary>
        public UniLockDBResult LoadByGroupId(out List<dbPrioritet> priorityList, long elementId)
        {
            priorityList = new List<dbPrioritet>();

            UniLockDBResult result;
            try
            {
                result = LoadByGroupId_Exe(out priorityList, elementId);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PriorityList));
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }
        #region Internals

        private UniLockDBResult Load_Exe(out List<dbPrioritet> priorityList, long listId)
        {
            UniLockDBResult result = DataLayer.LoadPriorityList(out priorityList, listId);

            // The persistence info is built on every call, including successful ones, and its
            // message gets the listId as its argument.
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PriorityList), PersistFactories.MessageInfo.Get("Load_Exe  listId={0}", listId));
            // An empty result counts as success, so a list with no entries returns the
            // empty-result status and the list the data layer gave, not an error.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, info);
            return result;
        }
        private UniLockDBResult LoadByGroupId_Exe(out List<dbPrioritet> priorityList, long elementId)
        {
            UniLockDBResult result = DataLayer.LoadPriorityList(out priorityList, elementId, true);

            IPersistenceInfo info = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PriorityList), PersistFactories.MessageInfo.Get("LoadByGroupId_Exe  elementId={0}", elementId));
            // The same OK-or-empty rule as in Load_Exe, with elementId in the message.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, info);
            return result;
        }
        #endregion Internals

        #region Constructor
        public PriorityListManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {

        }
        #endregion Constructor
    }
}
