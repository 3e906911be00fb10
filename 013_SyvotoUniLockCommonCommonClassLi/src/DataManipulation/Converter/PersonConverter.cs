/*
 * Saves and loads persons through the data service given at construction. Save stores a live
 * person object and copies the OID that the service reports back onto it. Load fetches one person
 * for editing, found by the value of the chosen unique field, together with master data, keys,
 * direct access rights, group memberships and validity periods. LoadFromCreator lists the persons
 * tied to a program creator and a list of operator creators. Each method returns the service's
 * result code unchanged.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class PersonConverter : IPersonManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public PersonConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }

        public UniLockDBResult Save(LDPerson person, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog=true)
        {
            long personOid;
            // The service takes the session first and returns the OID as an out value after the
            // person, an order different from this method's own parameters.
            var result = m_DataService.SaveResultFromEdit_Personer(sessionInfo, person, out personOid, saveToLog, showLog);
            person.OID = personOid;
            return result;
        }

        public UniLockDBResult Load(out dbPerson person, out Types.LiveDataTypes.LDPersonMasterData masterData, out System.Collections.Generic.List<dbNoegle> keys, out System.Collections.Generic.List<dbPersonDirectAccessRight> directAccessRights, out System.Collections.Generic.List<PersonGroupMembership> personGroupMembership, out System.Collections.Generic.List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue)
        {
            // Outputs are matched by name. The service lists direct access rights before master
            // data and keys, and validity periods before group memberships, so the arguments are
            // reordered here rather than passed in the caller's order.
            return m_DataService.LoadForEdit_Personer(identificationValue, out person, out directAccessRights, out masterData, out keys, out validityPeriods, out personGroupMembership, identificationField);
        }
        
        public event Action<long> PersonChanged
        {
            add { }
            remove { }
        }

        public UniLockDBResult LoadFromCreator(out List<dbPerson> persons, ProgramCreator programCreator, List<long> operatorCreators)
        {
            return m_DataService.LoadPersonsFromCreator(out persons, programCreator, operatorCreators);
        }
    }
}
