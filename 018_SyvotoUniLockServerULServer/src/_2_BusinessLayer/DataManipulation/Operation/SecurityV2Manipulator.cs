/*
 * Passes saves, loads and deletes of security records to a repository and turns exceptions it
 * raises into a UniLockDBResult for the caller. A DataManipulationException carries its own
 * result, which is passed on unchanged. Any other exception becomes an UnknownError result built
 * by PersistFactories, tagged with the action and object. Both kinds are traced. A successful save
 * also tells connected clients the object was modified.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityV2;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class SecurityV2Manipulator : DataManipulatorBase, ISecurityV2Manipulator
    {
        /// <summary>
        /// Repository given by the constructor; every method delegates to it.
        /// </summary>
        private readonly ISecurityV2Repository m_SecurityRepository;

        public SecurityV2Manipulator(IBusinessLayerFactory bizLayerFactory, ISecurityV2Repository securityRepository) :
            base(bizLayerFactory)
        {
            m_SecurityRepository = securityRepository;
        }

        public UniLockDBResult Save(DomainSecurityV2 securityV2)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                m_SecurityRepository.Save(securityV2);
                // Notify connected clients.
                ServerToClientMessageHandler.SendObjectChangedMessage(securityV2.OID, ObjectChangedEvent.ObjectModified);
            }
            catch (DataManipulationException ex)
            {
                // This catch sits before the general Exception catch so the result already carried
                // by the exception is kept rather than replaced with UnknownError.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("DataManipulationException  {0}", ex));
            }
            catch (Exception ex)
            {
                // Save reports the failure against the Security object type, not against the
                // record's OID.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.UnknownError,
                    PersistenceInfo.PersistenceAction.Save,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Security));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }
            return result;
        }

        public UniLockDBResult Load(long oid, out DomainSecurityV2 security)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // The out value is cleared first so a caller still gets a defined value when an
            // exception is caught below.
            security = null;
            try
            {
                m_SecurityRepository.Load(oid, out security);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("DataManipulationException  {0}", ex));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.UnknownError,
                    PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(oid));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
            }

            return result;
        }

        public UniLockDBResult LoadAll(out List<DomainSecurityV2> securitySettings)
        {
            securitySettings = null;
            try
            {
                // Unlike Save and Load, which return OK when nothing is thrown, this passes on the
                // repository's own result.
                return m_SecurityRepository.LoadAll(out securitySettings);
            }
            catch (DataManipulationException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("DataManipulationException  {0}", ex));
                return ex.Result;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Exception  {0}", ex));
                return PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.UnknownError,
                    PersistenceInfo.PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.Security));
            }
        }

        // Deletes only unused securities.
        public UniLockDBResult DeleteUnusedSecurityOids(HashSet<long> securityUsedOids)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                // The set holds the OIDs still in use; which records count as unused and are
                // removed is decided by the repository.
                m_SecurityRepository.DeleteUnusedSecurityOids(securityUsedOids);
            }
            catch (Exception)
            {
                // Any exception, DataManipulationException included, maps to the generic Error
                // result with no trace and no details.
                result = UniLockDBResult.Error;
            }

            return result;
        }
    }
}
