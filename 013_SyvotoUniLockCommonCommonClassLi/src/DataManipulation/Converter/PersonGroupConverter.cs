/*
 * Saves a person group together with the OIDs of its member persons and its control point access
 * rights, delegating to the data service given at construction and returning its result code. The
 * OID that the service reports is then written onto the group object passed in.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class PersonGroupConverter : IGroupManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public PersonGroupConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(dbPersonGruppe personGroup, List<long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true, bool limitGroupMembershipChanges = false)
        {
            long personGroupOid;
            var result = m_DataService.SaveResultFromEdit_Grupper(sessionInfo, personGroup, persons, controlpointAccessRights, out personGroupOid, saveToLog, showLog);
            // Set whatever the result code says, so the group takes the value the service put in
            // the out variable; check the returned result before relying on this OID.
            personGroup.OID = personGroupOid;
            return result;
        }
    }
}
