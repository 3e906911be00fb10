/*
 * Wraps effective-access-right queries so that exceptions from the repositories become
 * UniLockDBResult values instead of propagating. Each public method follows the same pattern. It
 * sets its out values, calls one repository method, and returns OK or the repository's own result.
 * A DataManipulationException is mapped to the result it carries. A SQLServerException becomes a
 * plain Error where it is caught separately. Any other exception becomes a Major load error built
 * through PersistenceFactories. Every caught exception is traced. Only LoadFromControlpointOID
 * goes through m_DataRepository, via a private helper that turns a failed result into a thrown
 * DataManipulationException.
 */
using System.Collections.Generic;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class EffectiveAccessRightsManipulator : IEffectiveAccessRightsManipulator
    {
        /// <summary>
        /// Used only by LoadControlpointEffectiveAccessRights; every other query goes to
        /// m_EffectiveRightsRepository.
        /// </summary>
        private readonly IDataRepository m_DataRepository;
        private readonly IEffectiveAccessRightsRepository m_EffectiveRightsRepository;

        public EffectiveAccessRightsManipulator(IDataRepository dataRepository, IEffectiveAccessRightsRepository effectiveRightsRepository)
        {
            m_DataRepository = dataRepository;
            m_EffectiveRightsRepository = effectiveRightsRepository;
        }

        public UniLockDBResult LoadPersonAndKeyAccessForControlPoint(long controlPointOid, out List<PersonAccess> personAccess, out List<KeyAccess> keyAccess)
        {
            var result = UniLockDBResult.OK;
            // The out lists start empty, so if the repository throws before assigning them the
            // caller gets empty lists rather than null.
            personAccess = new List<PersonAccess>();
            keyAccess = new List<KeyAccess>();
            try
            {
                // The result stays OK unless this call throws; the repository call returns
                // nothing, so failure is signalled only by an exception.
                m_EffectiveRightsRepository.LoadPersonAndKeyAccessForControlPoint(
                    controlPointOid, out personAccess, out keyAccess);
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException already carries a prepared result, so it is returned
                // as is rather than rebuilt from the exception.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()), new object[0]);
            }
            catch (System.Exception ex)
            {
                // Any other exception is wrapped into an Error result with Major severity for a
                // Load action, so callers only ever see a result code.
                PersistenceFactories factories = new PersistenceFactories(true);
                result = factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                    PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                        GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()), new object[0]);
            }

            return result;
        }

        public UniLockDBResult LoadCalculatedRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights, bool forceLoadInactiveRights = false)
        {
            var result = UniLockDBResult.OK;
            // Unlike the person-and-key load, the out value starts as null, so on an early
            // exception the caller receives null and must check the result first.
            effectiveAccessRights = null;

            try
            {
                // forceLoadInactiveRights is passed straight through; this layer applies no
                // filtering of its own.
                m_EffectiveRightsRepository.LoadCalculatedAccessRightsForPerson(personOid, out effectiveAccessRights, forceLoadInactiveRights);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()), new object[0]);
            }
            catch (System.Exception ex)
            {
                PersistenceFactories factories = new PersistenceFactories(true);
                result = factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                    PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                        GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()), new object[0]);
            }
            return result;
        }

        public UniLockDBResult LoadCalculatedPersonAccessForControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> effectiveAccessRights)
        {
            var result = UniLockDBResult.OK;
            effectiveAccessRights = null;

            try
            {
                m_EffectiveRightsRepository.LoadCalculatedPersonAccessForControlPoint(controlPointOid, out effectiveAccessRights);
            }
            catch (SQLServerException ex)
            {
                // SQL Server failures are reduced to the generic Error result without exception
                // details; the details only reach the trace.
                result = UniLockDBResult.Error;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()), new object[0]);
            }
            catch (System.Exception ex)
            {
                PersistenceFactories factories = new PersistenceFactories(true);
                result = factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                    PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                        GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()), new object[0]);
            }
            return result;
        }

        public UniLockDBResult LoadFromControlpointOID(out List<dbEffektivAdgangsRettighed> effectiveAccessRights,
            long controlpointOid)
        {
            var result = UniLockDBResult.OK;
            effectiveAccessRights = null;

            try
            {
                // The helper reports failure by throwing a DataManipulationException, which the
                // next catch turns back into its stored result.
                LoadControlpointEffectiveAccessRights(out effectiveAccessRights, controlpointOid);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()), new object[0]);
            }
            catch (System.Exception ex)
            {
                PersistenceFactories factories = new PersistenceFactories(true);
                result = factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                    PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                        GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()), new object[0]);
            }

            return result;
        }

        public UniLockDBResult LoadFutureValidityPeriodsWithControlPoints(out List<ValidityPeriodsChangeForControlPoint> validityPeriods)
        {
           validityPeriods = null;

           try
           {
               // The repository's own result is returned directly, so a failure reported without
               // an exception reaches the caller unchanged.
               return m_EffectiveRightsRepository.LoadFutureValidityPeriodsWithControlPoints(out validityPeriods);
           }
           catch (SQLServerException ex)
           {
               SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"SQLServerException  {ex}"), new object[0]);

               // Only the trace keeps the SQL exception text; the caller just sees Error, with
               // validityPeriods still null.
               return UniLockDBResult.Error;
           }
           catch (System.Exception ex)
           {
               PersistenceFactories factories = new PersistenceFactories(true);
               SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"), new object[0]);

               return factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                   PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                       GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
           }
        }

        public UniLockDBResult LoadAllPossibleControlPointsForSharedExceptions(List<long> sharedExceptionOids,
            out HashSet<long> possiblyChangedControlPoints)
        {
            // An empty set is assigned before the call, so callers can iterate it even when an
            // exception is caught before the repository assigns it.
            possiblyChangedControlPoints = new HashSet<long>();

            try
            {
                // As with the validity periods, a non-throwing repository failure is passed
                // through as its own result.
                return m_EffectiveRightsRepository.LoadAllPossibleControlPointsForSharedExceptions(sharedExceptionOids,
                    out possiblyChangedControlPoints);
            }
            catch (SQLServerException ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"SQLServerException  {ex}"), new object[0]);
                return UniLockDBResult.Error;
            }
            catch (System.Exception ex)
            {
                PersistenceFactories factories = new PersistenceFactories(true);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"), new object[0]);
                return factories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Error,
                    PersistenceInfo.PersistenceAction.Load, factories.ObjectInfo.Get(UniLockObjectType.OperatorAction,
                        GrammarNouns.Singular, GrammarArticle.Definite), FunctionFailSeverity.Major);
            }
        }

        /// <summary>
        /// Turns the data repository's result code into an exception, so that
        /// LoadFromControlpointOID can handle all failures in its catch blocks.
        /// </summary>
        private void LoadControlpointEffectiveAccessRights(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long controlpointOid)
        {
            UniLockDBResult result = m_DataRepository.LoadCalculatedEffectiveAccessRightsForControlPoint(
                controlpointOid, out effectiveAccessRights);

            PersistenceFactories factories = new PersistenceFactories(true);
            // The message info records the control point OID, so a traced failure identifies which
            // control point could not be loaded.
            IPersistenceInfo persistInfo = factories.PersistInfo.Get(result, PersistenceInfo.PersistenceAction.Load,
                factories.ObjectInfo.Get(UniLockObjectType.OperatorAction, GrammarNouns.Singular, GrammarArticle.Definite),
                factories.MessageInfo.Get("LoadControlpointEffectiveAccessRights  controlpointOid={0}", controlpointOid));

            // Throws only when the load result is not OK; on success the out list filled by the
            // repository is left for the caller.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Major);
        }
    }
}
