/*
 * Gives each DAS group that points at a local alarm setup its own copy of that setup. It loads
 * every DASGruppe row, keeps the groups whose Alarmsetup_OID decodes to LocalAlarmSetup, loads the
 * referenced AlarmSetup row, resets its OID to 0 and saves it as a new row. It then saves the
 * group pointing at the OID read back after that save. If the referenced setup cannot be loaded, a
 * blank AlarmSetup built from the table's schema fields is saved in its place.
 */
using System;
using System.Collections.Generic;

using Syvoto.SharedLibrary.Sql;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// DAS-grupper med et lokalt alarmsetup får deres eget eksemplar af alarmsetuppet med en ny OID
    /// </summary>
    internal class Update_DataDb_20140122 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            IRawBaseTypeObjects rawDasGroups;
            // No condition is passed, so every DASGruppe row is loaded as a raw object indexed by
            // column name.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawDasGroups, (uint)DataContractBaseType.DasGroup, this.DatabaseType, "DASGruppe");

            foreach (IRawBaseTypeObject rawDasGroup in rawDasGroups)
            {
                // The object type is encoded in the OID value itself, and
                // UniLockOID.GetTypeFromOID decodes it. Groups pointing at any other setup type
                // are left untouched.
                uint alarmSetupOid = Convert.ToUInt32(rawDasGroup["Alarmsetup_OID"]);

                // Kun hvis vi har lokalt tilknyttet alarmsetup
                if (UniLockOID.GetTypeFromOID(alarmSetupOid) == UniLockObjectType.LocalAlarmSetup)
                {
                    // Vi henter lokal alarmsetup
                    ISqlCompareCondition rawAlarmSetupCondition = SqlCompareCondition.Equals<uint>("OID", alarmSetupOid);
                    IRawBaseTypeObject rawAlarmSetup;
                    // The condition string restricts the AlarmSetup load to the one row whose OID
                    // equals the group's alarmSetupOid.
                    if (RawDataLayerWrapped.LoadBaseTypeObject(out rawAlarmSetup, (uint)DataContractBaseType.AlarmSetup, this.DatabaseType, "AlarmSetup", rawAlarmSetupCondition.ToString()).IsOk)
                    {
                        // Nulstil OID, så alarmsetuppet gemmes som et nyt
                        ((IDictionary<string, object>)rawAlarmSetup)["OID"] = 0;
                    }
                    else
                    {
                        List<string> fields;
                        RawDataLayerWrapped.GetSchema(out fields, this.DatabaseType, "AlarmSetup");

                        // A missing setup still produces a new row, so the group ends up
                        // referencing a blank setup that carries only the schema's field names.
                        rawAlarmSetup = new RawBaseTypeObject((uint)DataContractBaseType.AlarmSetup, fields);
                    }
                    
                    // Gem lokal alarmsetup i databasen
                    RawDataLayerWrapped.SaveBaseTypeObject(ref rawAlarmSetup, this.DatabaseType, "AlarmSetup");

                    // Opdatér alarmsetup-OID på DAS-gruppen
                    ((IDictionary<string, object>)rawDasGroup)["Alarmsetup_OID"] = rawAlarmSetup["OID"];

                    // The condition variable is reused, now matching the group's own OID, so the
                    // save updates exactly this DASGruppe row with the new Alarmsetup_OID.
                    rawAlarmSetupCondition = SqlCompareCondition.Equals("OID", rawDasGroup["OID"]);
                    RawDataLayerWrapped.SaveBaseTypeObject(rawDasGroup, this.DatabaseType, "DASGruppe", rawAlarmSetupCondition.ToString());
                }
            }   
        }
    }
}
