using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Saves and loads time period types; errors are returned as result codes and traced.
    /// </summary>
    public class PeriodTypeManipulator : DataManipulatorBase, IPeriodTypeManipulator
    {
        #region Public Members

        /// <summary>
        /// periodTypes is passed by ref because the data layer may replace the list, for example
        /// with saved values. saveToLog and showLog are not used here, so no operator action is
        /// logged and no change message is sent.
        /// </summary>
        public UniLockDBResult Save(ref List<dbPeriodeType> periodTypes, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // The save runs in a transaction scope; if SavePeriodTypes throws, Complete is
                // skipped and the scope rolls back when disposed.
                using (var ts = TransactionScopeFactory.Get())
                {
                    // Save to the repository
                    DataLayerWrapped.SavePeriodTypes(ref periodTypes);

                    // Complete transaction
                    ts.Complete();
                }
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException already carries a specific result, so it is passed
                // on unchanged.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic file-error result for the time period
                // type.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimePeriodType));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out List<dbPeriodeType> periodTypes)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Gives callers an empty list if loading fails before the out value is assigned.
            periodTypes = new List<dbPeriodeType>();

            try
            {
                // Load from the repository
                DataLayerWrapped.LoadPeriodTypes(out periodTypes);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                    result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimePeriodType));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }
        #endregion Public Members

        #region Constructor

        public PeriodTypeManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {

        }

        #endregion Constructor
    }
}
