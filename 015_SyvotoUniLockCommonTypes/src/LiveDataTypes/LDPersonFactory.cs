/*
 * Builds an LDPerson from database records, passing empty lists for both kinds of validity
 * periods. It then wraps the person in an LDNortecPerson when LDNortecPerson.IsUserNumberIncluded
 * finds, in personStamData, the field number taken from the Nortec export driver setup.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    public static class LDPersonFactory
    {
        public static LDPerson Create(dbPerson person, 
            List<dbNoegle> keyList,
            List<dbStamdata> personStamData, bool keyValid,
            List<ExportDriverSetup> dataExportDrivers,
            IEnumerable<dbPersonGruppe> groupAccessRights,
            IEnumerable<dbPersonDirectAccessRight> directAccessRights)
        {
            var nortecFieldNo = ExportDriverSetupNortec.GetNumberField(dataExportDrivers);
            var res = new LDPerson(person, keyList, personStamData, keyValid, new List<dbGyldighedsPeriode>(), groupAccessRights, new List<dbGroupAccessRightValidityPeriods>(), directAccessRights);
            // On success the already built LDPerson is passed to the wrapper together with the
            // same field number; otherwise the plain LDPerson is returned.
            if(LDNortecPerson.IsUserNumberIncluded(personStamData, nortecFieldNo))
            {
                res = new LDNortecPerson(res, nortecFieldNo);
            }
            return res;
        }
    }
}
