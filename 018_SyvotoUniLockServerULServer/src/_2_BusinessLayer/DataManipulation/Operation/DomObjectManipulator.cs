/*
 * Reads lookup data for one object type: OID and GUID dictionaries, identifier lists, names and
 * counts. Each public method starts with a result of OK and a null or empty out value. It picks
 * the type's repository through GetObjectRepository, which resolves a repository interface from
 * the shared Unity container, and passes the repository's output back through the out parameter.
 * Any exception, including the one thrown for an unsupported object type, is caught in the method.
 * It is traced and turned into a UniLockDBResult by m_PersistFactories, so callers get a status
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SpecialDayCalendars;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Tasks;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class DomObjectManipulator : IDomObjectManipulator, IGeneralObjectManipulator
    {
        /// <summary>
        /// Used only in the catch blocks, to build an error result from the exception, the Get
        /// action and the object's info.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;

        public DomObjectManipulator()
        {
            m_PersistFactories = new PersistenceFactories(false);
        }

        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType) 
        {
            UniLockDBResult dbRes = UniLockDBResult.OK;
            oidDictionary = null;
            
            try
            {
                var repo = GetObjectRepository(objectType);
                // GetObjectRepository either returns what the container resolved or throws, so
                // this branch runs only if the container returns null. An unsupported type ends in
                // the catch block instead.
                if (repo == null)
                    dbRes = UniLockDBResult.Error;
                else
                {
                    // Any outcome short of an exception leaves the result at OK, and an empty
                    // dictionary is not reported as EmptyResultSet here.
                    repo.GetOidDictionary(out oidDictionary);
                }
            }
            catch (Exception exc)
            {
                dbRes = m_PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Error, PersistenceAction.Get, m_PersistFactories.ObjectInfo.Get(objectType));
                SyvotoTrace.Tracer.TraceError("DomObjectManipulator::GetOidDictionary  Exception  {0}", exc.ToString());
            }

            return dbRes;            
        }

        public UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            UniLockDBResult dbRes = UniLockDBResult.OK;
            guidDictionary = null;
            
            try
            {
                var repo = GetObjectRepository(objectType);
                if (repo == null)
                    dbRes = UniLockDBResult.Error;
                else
                {
                    // As with the OID dictionary, the result stays OK whenever the repository call
                    // does not throw.
                    repo.GetGuidDictionary(out guidDictionary);
                }
            }
            catch (Exception exc)
            {
                dbRes = m_PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Error, PersistenceAction.Get, m_PersistFactories.ObjectInfo.Get(objectType));
                SyvotoTrace.Tracer.TraceError("DomObjectManipulator::GetGuidDictionary  Exception  {0}", exc.ToString());
            }

            return dbRes;
        }
        
        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            UniLockDBResult dbRes = UniLockDBResult.OK;
            identifierList = null;
            
            try
            {
                var repo = GetObjectRepository(objectType);
                if (repo == null)
                    dbRes = UniLockDBResult.Error;
                else
                {
                    repo.GetObjectIdentifiers(out identifierList);
                    // An empty sequence gives EmptyResultSet, and identifierList still holds that
                    // empty sequence for the caller.
                    if (!identifierList.Any())
                        dbRes = UniLockDBResult.EmptyResultSet;
                }
            }
            catch (Exception exc)
            {
                dbRes = m_PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Error, PersistenceAction.Get, m_PersistFactories.ObjectInfo.Get(objectType));
                SyvotoTrace.Tracer.TraceError("DomObjectManipulator::GetObjectIdentifiers  Exception  {0}", exc.ToString());
            }

            return dbRes;
        }
        
        public UniLockDBResult GetName(out string name, long oid)
        {
            UniLockDBResult dbRes = UniLockDBResult.OK;
            name = string.Empty;
            
            try
            {
                // The type is taken from the oid itself, so the caller does not pass one. For
                // example, an oid of a timetable leads to ITimetableRepository.
                UniLockObjectType objectType = UniLockOID.GetTypeFromOID(oid);
                
                var repo = GetObjectRepository(objectType);
                if (repo == null)
                    dbRes = UniLockDBResult.Error;
                else
                {
                    repo.GetName(out name, oid);
                    // A null or empty name counts as not found and is reported as EmptyResultSet.
                    if (string.IsNullOrEmpty(name))
                        dbRes = UniLockDBResult.EmptyResultSet;
                }
            }
            catch (Exception exc)
            {
                // The object info is built from the oid rather than from the type, because the
                // exception may come from GetTypeFromOID before any type is known.
                dbRes = m_PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Error, PersistenceAction.Get, m_PersistFactories.ObjectInfo.Get(oid));
                SyvotoTrace.Tracer.TraceError("DomObjectManipulator::GetName  Exception  {0}", exc.ToString());
            }

            return dbRes;
        }
        
        public UniLockDBResult GetObjectCount(out int objectCount, UniLockObjectType objectType)
        {
            objectCount = 0;
            // Not initialised here, since every path below assigns it, either from the repository,
            // as Error, or in the catch block.
            UniLockDBResult dbRes;
            
            try
            {
                var repo = GetObjectRepository(objectType);
                if (repo == null)
                    dbRes = UniLockDBResult.Error;
                else
                {
                    // Unlike the other methods, the status comes from the repository call itself,
                    // so an empty table's result depends on the repository.
                    dbRes = repo.GetObjectCount(out objectCount);
                }
            }
            catch (Exception exc)
            {
                dbRes = m_PersistFactories.UniLockDbResult.Get(exc, UniLockDBResultEnums.Error, PersistenceAction.Get, m_PersistFactories.ObjectInfo.Get(objectType));
                SyvotoTrace.Tracer.TraceError("DomObjectManipulator::GetObjectCount  Exception  {0}", exc.ToString());
            }

            return dbRes;
        }
        
        // ---- Private --------------------------------------------------------------------------------------------

        private IObjectRepository GetObjectRepository(UniLockObjectType objectType)
        {
            // Each call resolves the repository anew from the container, so how long a repository
            // object lives follows the container's registration. For example, SecurityTimetable
            // maps to ISecurityTimetableRepository.
            switch (objectType)
            {
                case UniLockObjectType.OperatorGroup:
                    return UnityConfiguration.Container.Resolve<IOperatorGroupRepository>();
                case UniLockObjectType.Operator:
                    return UnityConfiguration.Container.Resolve<IOperatorRepository>();
                case UniLockObjectType.ScheduledTask:
                    return UnityConfiguration.Container.Resolve<ITasksRepository>();
                case UniLockObjectType.WirelessGateway:
                    return UnityConfiguration.Container.Resolve<IGatewayRepository>();
                case UniLockObjectType.SpecialDaysCalendar:
                    return UnityConfiguration.Container.Resolve<ISpecialDayCalendarRepository>();
                case UniLockObjectType.Timetable:
                    return UnityConfiguration.Container.Resolve<ITimetableRepository>();
                case UniLockObjectType.SecurityTimetable:
                    return UnityConfiguration.Container.Resolve<ISecurityTimetableRepository>();
                default:
                    // Any other type throws, and the exception message names the type. Every
                    // public method catches it and returns an error result, so an unsupported type
                    // never reaches the caller as an exception.
                    throw new ArgumentOutOfRangeException($"DomObjectManipulator::GetObjectRepository  objectType = {objectType}");
            }
        }
    }
}
