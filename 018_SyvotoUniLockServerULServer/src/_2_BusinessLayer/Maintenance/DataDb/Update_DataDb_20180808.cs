/*
 * Removes access rights of Type 0 whose PersonGruppe_OID matches no OID in Personer. The person
 * OIDs are collected into a HashSet first, so each access right is checked with one set lookup.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180808 : DataDbUpdate
    {
        public override void Execute()
        {
            // load person oids
            IRawBaseTypeObjects rawPersons;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawPersons, (int)DataAccessFunction.PersonDataAccess, DatabaseType, "Personer");
            HashSet<int> personoids = new HashSet<int>();

            foreach (var rawPerson in rawPersons)
            {
                personoids.Add((int)rawPerson["OID"]);
            }

            IRawBaseTypeObjects rawAccessRights;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawAccessRights, (int)DataAccessFunction.AccessRightDataAccess, DatabaseType, "AdgangsRettigheder");
            // look for type of persongroup and see if the personoid exists
            foreach (var rawAccess in rawAccessRights)
            {
                // Access rights of any other Type are left in place, whatever their
                // PersonGruppe_OID holds.
                if ((int)rawAccess["Type"] == 0)
                {
                    // if not delete
                    var personGroupId = (int)rawAccess["PersonGruppe_OID"];
                    // Each orphaned row is deleted on its own by its OID.
                    if (!personoids.Contains(personGroupId))
                        RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "AdgangsRettigheder", "OID", (int)rawAccess["OID"]);
                }
            }
        }
    }
}
