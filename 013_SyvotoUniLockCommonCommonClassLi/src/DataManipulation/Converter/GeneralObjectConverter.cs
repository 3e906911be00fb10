/*
 * Answers lookups about stored objects by passing each request straight to the data service given
 * at construction. It can return an OID dictionary or an identifier list for an object type, or
 * the name stored for an OID. Each method returns the service's result code unchanged and hands
 * back the service's output through its out parameter.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;


namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class GeneralObjectConverter : IGeneralObjectManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public GeneralObjectConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }

        public UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            return m_DataService.GetPersistedULOIDDictionary(out oidDictionary, objectType);
        }

        public UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            // An out argument must match the parameter type exactly, so the service's List output
            // lands in this local first and is then assigned to the IEnumerable out parameter.
            List<ObjectIdentifiers> identifierList2;
            var result = m_DataService.GetPersistedULObjectIdentifierList(out identifierList2, objectType);
            identifierList = identifierList2;
            return result;
        }
        

        public UniLockDBResult GetName(out string name, long oid)
        {
            return m_DataService.GetPersistedULObjectNameFromOID(oid, out name);
        }
    }
}
