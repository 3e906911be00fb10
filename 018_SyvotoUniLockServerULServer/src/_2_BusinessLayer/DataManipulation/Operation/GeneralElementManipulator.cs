/*
 * Reads and writes general elements through a repository, with a cache in front of it that holds
 * one element per element type. Save runs the repository write inside a transaction scope and
 * drops that type from the cache both before the write and after the commit. Load serves from the
 * cache when it can and caches only successful repository reads. LoadMultiple calls Load once per
 * requested type and stops at the first failure. Each public method turns an exception thrown
 * inside its try block into a general-failure result and traces it.
 */
using System.Collections.Generic;
using System.Transactions;
using Syvoto.UniLock.Common.CommonClassLib.Db.TransactionScopes;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GeneralElement;
using Syvoto.SharedLibrary.Tracing;
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class GeneralElementManipulator : IGeneralElementManipulator
    {
        #region Fields
        private readonly IGeneralElementRepository m_GeneralElementRepository;
        private readonly TransactionScopeFactory m_TransactionScopeFactory;
        private readonly IPersistenceFactories m_PersistFactories;
        /// <summary>
        /// Keyed by element type, so saving any element of a type invalidates whatever Load cached
        /// for that type.
        /// </summary>
        private readonly ITypedObjectCache<GeneralElementType, DomGeneralElement> m_GeneralElementsCache;
        #endregion

        #region Ctor
        public GeneralElementManipulator(
            IGeneralElementRepository generalElementRepository,
            ITypedObjectCache<GeneralElementType, DomGeneralElement> generalElementsCache
        )
        {
            m_GeneralElementRepository = generalElementRepository ?? throw new ArgumentNullException(nameof(generalElementRepository));
            m_GeneralElementsCache = generalElementsCache ?? throw new ArgumentNullException(nameof(generalElementsCache));
            // This changes the policy of the injected cache instance, so an entry that is not read
            // for 24 hours is dropped and the next Load reads the repository again.
            m_GeneralElementsCache.CacheItemPolicy.SlidingExpiration = System.TimeSpan.FromHours(24);
            m_TransactionScopeFactory = new TransactionScopeFactory();
            // These factories build every failure result and object description returned below.
            m_PersistFactories = new PersistenceFactories(false);
        }
        #endregion


        #region Implement IGeneralElementManipulator
        public UniLockDBResult Save(DomGeneralElement generalElement)
        {
            UniLockDBResult result;

            try
            {
                // Returning early at the failed-result branch disposes the scope without Complete,
                // which rolls the repository write back.
                using (TransactionScope scope = m_TransactionScopeFactory.Get())
                {
                    result = SaveGeneralElement(generalElement);
                    if (!result.IsOk)
                    {
                        return result;
                    }
                    scope.Complete();
                }
                // Runs only after the scope has been disposed, so after the commit. A Load between
                // the first removal and the commit may have cached the old row again, and this
                // clears it. A failed result or an exception skips this second removal.
                m_GeneralElementsCache.Remove(generalElement.ElementType);
            }
            catch (System.Exception ex)
            {
                // Also catches failures from the commit itself, raised when the scope is disposed
                // without the transaction completing.
                result = m_PersistFactories.UniLockDbResult.Get(
                        ex, UniLockDBResultEnums.GeneralFailure,
                        Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.Save,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            return result;
        }

        public UniLockDBResult Load(out DomGeneralElement generalElement, GeneralElementType elementType)
        {
            // Assigned up front so the out parameter has a value on the catch path too.
            generalElement = new DomGeneralElement();

            UniLockDBResult result;
            try
            {
                result = LoadGeneralElement(out generalElement, elementType);
                if (!result.IsOk)
                {
                    return result;
                }
            }
            catch (System.Exception ex)
            {
                result = m_PersistFactories.UniLockDbResult.Get(
                        ex, UniLockDBResultEnums.GeneralFailure,
                        Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            return result;
        }

        public UniLockDBResult LoadMultiple(out List<DomGeneralElement> generalElements, IEnumerable<GeneralElementType> elementTypes)
        {
            // Starts as OK, so an empty elementTypes gives OK with an empty list.
            var result = UniLockDBResult.OK;
            generalElements = new List<DomGeneralElement>();

            try
            {
                foreach (var elementType in elementTypes)
                {
                    // Load handles its own exceptions. On failure the caller still gets the
                    // elements read so far: for types A, B, C with B failing, the list holds only
                    // A's element, together with B's result.
                    if (!(result = Load(out var generalElement, elementType)).IsOk)
                    {
                        return result;
                    }
                    generalElements.Add(generalElement);
                }
            }
            catch (System.Exception ex)
            {
                // Reached only by exceptions thrown outside Load, such as from enumerating
                // elementTypes.
                result = m_PersistFactories.UniLockDbResult.Get(
                        ex, UniLockDBResultEnums.GeneralFailure,
                        Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load,
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}");
            }
            return result;
        }

        #endregion

        #region Utility
        private UniLockDBResult SaveGeneralElement(DomGeneralElement generalElement)
        {
            // The cached copy is dropped before the repository write and again after the commit
            // in Save, so a later load cannot return the old value once the save succeeds. The removal is not undone if the save
            // fails or the transaction rolls back, which only costs one extra database read.
            m_GeneralElementsCache.Remove(generalElement.ElementType);
            var result = m_GeneralElementRepository.Save(generalElement);
            if (!result.IsOk)
            {
                // Keeps the repository's result code but re-tags it with the Save action,
                // describing the object from the element itself. The load path uses the object
                // type instead.
                return m_PersistFactories.UniLockDbResult.Get(result.Result,
                            Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.Save,
                            m_PersistFactories.ObjectInfo.Get(generalElement));
            }
            return result;
        }

        private UniLockDBResult LoadGeneralElement(out DomGeneralElement generalElement, GeneralElementType elementType)
        {
            var result = UniLockDBResult.OK;
            // On a cache hit, result stays OK and the repository is not touched.
            if (!m_GeneralElementsCache.TryGet(elementType, out generalElement)) 
            {
                result = m_GeneralElementRepository.Load(out generalElement, elementType);

                if (result.IsOk)
                {
                    // Failed reads are not cached, so the next Load for that type tries the
                    // repository again.
                    m_GeneralElementsCache.AddOrUpdate(elementType, generalElement);
                }
            }

            // Only a failed repository read can reach this branch. Its code is kept and re-tagged
            // with the Load action.
            if (!result.IsOk)
            {
                return m_PersistFactories.UniLockDbResult.Get(result.Result,
                            Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load,
                            m_PersistFactories.ObjectInfo.Get(UniLockObjectType.GeneralElement));
            }

            return result;
        }
        #endregion
    }
}
