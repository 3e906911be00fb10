/*
 * Builds the live-data person for a database person and picks between a plain LDPerson and an
 * LDNortecPerson wrapper. The choice depends on whether the person's stamdata holds the number
 * field named by the Nortec export driver setup.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Person
{
    public static class LDPersonFactory
    {
        public static LDPerson Create(dbPerson person, List<dbNoegle> keyList, List<dbStamdata> personStamData, List<ExportDriverSetup> dataExportDrivers, IEnumerable<PersonGroupMembership> groupAccessRights, IEnumerable<dbPersonDirectAccessRight> directAccessRights)
        {
            var nortecNumberField = ExportDriverSetupNortec.GetNumberField(dataExportDrivers);
            // The validity-period list is always passed empty here.
            var ldPerson = new LDPerson(person, keyList, personStamData, new List<dbGyldighedsPeriode>(), groupAccessRights, directAccessRights);
            return LDNortecPerson.IsUserNumberIncluded(personStamData, nortecNumberField) ? new LDNortecPerson(ldPerson, nortecNumberField) : ldPerson;
        }
    }
}
