/*
 * Adds a foreign key from KPunktAlarmSetup.KPunkt_OID to KPunkter.OID in the Data database, with
 * its default name built from both table names.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

internal class Update_DataDb_20200106 : DataDbUpdate
{
    public override void Execute()
    {
        
        // The first foreign key action is Cascade and the second is NoAction, so the two kinds of
        // change to the KPunkter row are handled differently.
        List<ForeignKeySetup> foreignKeys = new()
        {
            new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.NoAction,
                ForeignKeySetup.GetDefaultName("KPunktAlarmSetup", "KPunkter"),
                "KPunkt_OID",
                "KPunkter",
                "OID")
        };
        
        SchemaManipulator.AddForeignKeys(DatabaseType, "KPunktAlarmSetup", foreignKeys);
    }
}
