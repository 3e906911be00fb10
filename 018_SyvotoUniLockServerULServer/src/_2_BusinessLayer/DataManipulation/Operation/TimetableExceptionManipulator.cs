/*
 * Loads the exceptions for one timetable, chosen by tableOid, through the wrapped data layer. The
 * result stays OK unless the load call throws. A DataManipulationException gives its carried
 * result, and any other exception gives a DBAlfRoutinesFileError result for TimetableExceptions;
 * both are traced rather than rethrown.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class TimetableExceptionManipulator : DataManipulatorBase, ITimetableExceptionManipulator
    {
        public UniLockDBResult Load(out List<dbTidstabelUndtagelse> timetableExceptions, long tableOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Starts as an empty list, so the out value is set even when loading throws before it
            // is assigned.
            timetableExceptions = new List<dbTidstabelUndtagelse>();

            try
            {
                DataLayerWrapped.LoadAllTimetableExceptions(out timetableExceptions, tableOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableExceptions));
                SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("Exception  {0}", false, SharedLibrary.Diagnostics.DebugInfo.CalledFrom.SourceSite, ex.ToString()));
            }

            return result;
        }

        #region Constructor

        public TimetableExceptionManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {

        }

        #endregion Constructor
    }
}
