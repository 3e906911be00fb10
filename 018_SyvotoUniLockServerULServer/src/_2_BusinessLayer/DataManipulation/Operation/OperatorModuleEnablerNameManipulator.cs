/*
 * Validates and saves the single operator module enabler name record through an injected
 * repository, and loads it back. Save checks the operator name with
 * DomOperatorModuleEnablerName.IsValidOperatorName and calls the repository only when that check
 * passes. Both Save and Load rebuild any failing repository result so it is reported against an
 * Operator object. Any exception thrown along the way becomes a DBAlfRoutinesFileError result and
 * is traced, so callers get a UniLockDBResult instead of an exception.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorModule;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorModuleEnablerNameManipulator : DataManipulatorBase, IOperatorModuleEnablerNameManipulator
    {

        /// <summary>
        /// Repository that does the actual reads and writes. It is set once in the constructor and
        /// is never null after construction.
        /// </summary>
        private readonly IOperatorModuleEnablerNameRepository m_OperatorModuleEnablerNameRepository;
        /// <summary>
        /// Factories used to build every error result and object-info value in this class. They are
        /// created locally in the constructor.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;

        public OperatorModuleEnablerNameManipulator(IBusinessLayerFactory bizLayerFactory,
            IOperatorModuleEnablerNameRepository operatorModuleEnablerNameRepository)
            : base(bizLayerFactory)
        {
            // A missing repository stops construction at once, so the other methods can use the
            // field without checking for null.
            if (operatorModuleEnablerNameRepository == null)
            {
                throw new ArgumentNullException("operatorModuleEnablerNameRepository");
            }

            m_OperatorModuleEnablerNameRepository = operatorModuleEnablerNameRepository;

            m_PersistFactories = new PersistenceFactories(false);
        }

        /// <summary>
        /// Validation runs before any write, so an invalid operator name returns an
        /// InvalidOperatorName result and the repository is never called.
        /// </summary>
        public UniLockDBResult Save(DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            UniLockDBResult result;

            try
            {
                // A null argument throws here when OperatorName is read, and the catch below turns
                // that into an error result.
                result = ValidateOperatorModuleEnablerName(operatorModuleEnablerName.OperatorName);
                if (result.IsOk == false)
                {
                    return result;
                }

                result = SaveOperatorModuleEnablerName(operatorModuleEnablerName);
            }
            catch (Exception ex)
            {
                // The exception travels inside the result and the method returns normally, so a
                // caller must check IsOk rather than catch.
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorModuleEnablerName));
                SyvotoTrace.Tracer.TraceError("OperatorManipulator::LoadFromLogin  Exception  {0}", ex.ToString());
            }

            return result;
        }

        public UniLockDBResult Load(out DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            // The out value is set first, so it has a defined value even if loading throws before
            // the repository assigns it.
            operatorModuleEnablerName = null;

            UniLockDBResult result;
            try
            {
                result = LoadOperatorModuleEnablerName(out operatorModuleEnablerName);
            }
            catch (Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.DBAlfRoutinesFileError, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.OperatorModuleEnablerName));
                SyvotoTrace.Tracer.TraceError("OperatorManipulator::LoadFromLogin  Exception  {0}", ex.ToString());
            }

            return result;
        }

        #region Internals



        /// <summary>
        /// Returns the shared OK result when the name passes the domain check. Otherwise it returns
        /// an InvalidOperatorName result for a Save on an Operator object.
        /// </summary>
        private UniLockDBResult ValidateOperatorModuleEnablerName(string operatorName)
        {

            if (!DomOperatorModuleEnablerName.IsValidOperatorName(operatorName))
            {
                return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.InvalidOperatorName, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator));
            }

            return UniLockDBResult.OK;
        }

        private UniLockDBResult SaveOperatorModuleEnablerName(DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            UniLockDBResult result = m_OperatorModuleEnablerNameRepository.Save(operatorModuleEnablerName);

            if (!result.IsOk)
            {
                // The repository's result code is kept, but the action and object info are
                // replaced, so the failure is reported as a Save of an Operator.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator));
            }

            return result;
        }

        private UniLockDBResult LoadOperatorModuleEnablerName(out DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            UniLockDBResult result = m_OperatorModuleEnablerNameRepository.Load(out operatorModuleEnablerName);

            if (!result.IsOk)
            {
                // Same rebuilding as on save, with the action set to Load.
                return m_PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Operator));
            }

            return result;
        }

        #endregion Internals

    }
}
