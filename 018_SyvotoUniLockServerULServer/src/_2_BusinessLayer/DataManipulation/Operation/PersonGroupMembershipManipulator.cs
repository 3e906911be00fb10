/*
 * Exposes load, save, delete and add operations on person-to-group memberships by handing each one
 * to an injected repository and turning the repository's UniLockDBResult into either a returned
 * result or a DataManipulationException. Each of the three public load methods wraps a private
 * _Exe method. The _Exe method throws when the repository reports neither success nor an empty
 * result, and the wrapper catches the exception, traces it and returns a result instead. The save,
 * delete and add methods have no catch blocks, so their failures reach the caller as exceptions.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository;

using PersistInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PersonGroupMembershipManipulator : DataManipulatorBase, IPersonGroupMembershipManipulator
    {
        #region Data Members

        /// <summary>
        /// This is the only data source for every operation here. It is set once in the constructor
        /// and cannot be null afterwards because of the guard there.
        /// </summary>
        readonly IPersonGroupMembershipRepository m_PersonGroupMembershipRepository;

        #endregion
        #region Constructors

        public PersonGroupMembershipManipulator(IBusinessLayerFactory bizLayerFactory,
            IPersonGroupMembershipRepository personGroupMembershipRepository) : base(bizLayerFactory)
        {
            // Rejects a missing repository at construction so later calls cannot fail on a null
            // field; the factory goes on to the base constructor without a check here.
            if (personGroupMembershipRepository == null)
                throw new ArgumentNullException(nameof(personGroupMembershipRepository));

            m_PersonGroupMembershipRepository = personGroupMembershipRepository;
        }
        #endregion
        #region Implementation of IPersonGroupMembershipManipulator

        public UniLockDBResult LoadAll(out List<PersonGroupMembership> personGroupMemberships)
        {
            // An out parameter must be set on every return path, including the catch blocks, so it
            // is assigned first. Because it is passed by reference into LoadAll_Exe, the caller
            // sees any list the repository wrote before a failure, and this empty list otherwise.
            personGroupMemberships = new List<PersonGroupMembership>();
            try
            {
                return LoadAll_Exe(out personGroupMemberships);
            }
            catch (DataManipulationException dataManException)
            {
                // A DataManipulationException already carries the result built by
                // ThrowConditional, so it is traced and that result is returned unchanged.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataManException.ToString()));

                return dataManException.Result;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception.ToString()));

                // Any other exception, such as one raised inside the repository, becomes a
                // GeneralError LOAD result for the membership object type, so load callers get a
                // result instead of an exception.
                return PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError,
                                              PersistInfo.PersistenceAction.LOAD,
                                              ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP),
                                              FunctionFailSeverity.ERROR);
            }
        }

        public UniLockDBResult Load(out List<PersonGroupMembership> personGroupMemberships, long personOid)
        {
            // Follows the same pattern as LoadAll: an empty list first, then a load filtered by
            // person.
            personGroupMemberships = new List<PersonGroupMembership>();
            try
            {
                return Load_Exe(out personGroupMemberships, personOid);
            }
            catch (DataManipulationException dataManException)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataManException.ToString()));

                return dataManException.Result;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception.ToString()));

                return PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError,
                                              PersistInfo.PersistenceAction.LOAD,
                                              ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP),
                                              FunctionFailSeverity.ERROR);
            }
        }

        /// <summary>
        /// Filters by group instead of person; elementId is passed to LoadByGroupId_Exe as the
        /// group id.
        /// </summary>
        public UniLockDBResult LoadByGroupId(out List<PersonGroupMembership> personGroupMemberships, long elementId)
        {
            personGroupMemberships = new List<PersonGroupMembership>();
            try
            {
                return LoadByGroupId_Exe(out personGroupMemberships, elementId);
            }
            catch (DataManipulationException dataManException)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataManException.ToString()));

                return dataManException.Result;
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", exception.ToString()));

                return PersistFactories.UniLockDbResult.Get(exception, UniLockDBResultEnums.GeneralError,
                                              PersistInfo.PersistenceAction.LOAD,
                                              ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP),
                                              FunctionFailSeverity.ERROR);
            }
        }


        /// <summary>
        /// Unlike the loads, nothing is caught here, so a non-OK repository result is thrown to the
        /// caller as a DataManipulationException.
        /// </summary>
        public UniLockDBResult SaveGroupMembershipsForPerson(List<PersonGroupMembership> personGroupMemberships, long personOid)
        {
            // Must run before the repository call, because it rewrites the foreign-key fields on
            // the caller's objects in place so that every membership and its exception entries
            // point at personOid.
            PreparePersonGroupMembership(personGroupMemberships, personOid); //prepare for fk
            UniLockDBResult result = m_PersonGroupMembershipRepository.SaveGroupMembershipsForPerson(personGroupMemberships, personOid);
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.SAVE, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("SaveGroupMembershipsForPerson"));
            // Uses the IsOk check, not the IsOkOrEmptyResult check of the loads. On failure the
            // exception carries the persistence info built above.
            DataManipulationException.ThrowConditional(!result.IsOk, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }

        public UniLockDBResult DeletePersonGroupMemberships(List<PersonGroupMembership> personGroupMemberships)
        {
            // The list goes straight to the repository with no preparation step, so the items keep
            // whatever ids they already hold.
            UniLockDBResult result = m_PersonGroupMembershipRepository.DeletePersonGroupMemberships(personGroupMemberships);
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.SAVE, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("DeletePersonGroupMemberships"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }
        public UniLockDBResult AddNewPersonsToGroup(List<PersonGroupMembership> personGroupMemberships)
        {
            // Like DeletePersonGroupMemberships, this tags the persistence info with the SAVE
            // action and throws on any non-OK result.
            UniLockDBResult result = m_PersonGroupMembershipRepository.AddNewPersonsToGroup(personGroupMemberships);
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.SAVE, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("AddNewPersonsToGroup"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Mutates the given list in place. A null list fails in the foreach with a
        /// NullReferenceException, which SaveGroupMembershipsForPerson does not catch.
        /// </summary>
        private void PreparePersonGroupMembership(List<PersonGroupMembership> personGroupMemberships, long personOid)
        {
            foreach (var elemB in personGroupMemberships)
            {
                elemB.PersonOid = personOid;
                //for fk
                foreach (var exception in elemB.ExceptionContainer.Elements)
                {
                    // Each exception entry copies its membership's person id and priority so it
                    // stays tied to that row. PersonOid was set just above, so the owner id equals
                    // personOid.
                    exception.OwnerOid = elemB.PersonOid;
                    exception.OwnerPriority = elemB.Priority;
                }
            }
        }

        #region Execute Methods

        private UniLockDBResult LoadAll_Exe(out List<PersonGroupMembership> personGroupMembership)
        {
            UniLockDBResult result = m_PersonGroupMembershipRepository.LoadAllGroupMemberships(out personGroupMembership);
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.LOAD, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("LoadAll_Exe"));
            // Throws for anything other than success or an empty result, so an empty load comes
            // back as a normal result carrying whatever list the repository supplied.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }
        private UniLockDBResult Load_Exe(out List<PersonGroupMembership> personGroupMembership, long personOid)
        {
            UniLockDBResult result = m_PersonGroupMembershipRepository.LoadGroupMembershipsByPerson(out personGroupMembership, personOid); 
            // The person id is written into the message info, which the thrown exception carries
            // if the check below fails.
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.LOAD, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("Load_Exe  listId={0}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }

        /// <summary>
        /// Group counterpart of Load_Exe; LoadByGroupId calls it with its elementId as groupOid.
        /// </summary>
        private UniLockDBResult LoadByGroupId_Exe(out List<PersonGroupMembership> personGroupMembership, long groupOid)
        {
            UniLockDBResult result = m_PersonGroupMembershipRepository.LoadGroupMembershipsByGroupId(out personGroupMembership, groupOid); 
            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(result, PersistInfo.PersistenceAction.LOAD, ObjectInfo.Get(UniLockObjectType.GROUPS_MEMBERSHIP), PersistFactories.MessageInfo.Get("LoadByGroupId_Exe  elementId={0}", groupOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistenceInfo, FunctionFailSeverity.ERROR);

            return result;
        }

        #endregion
        #endregion
    }
}
