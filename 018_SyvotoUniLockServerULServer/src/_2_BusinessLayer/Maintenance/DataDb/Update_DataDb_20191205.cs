/*
 * Drops the NoegletabelStoerrelse, AktueltAntalNoegler and LS10_RevisionGemt columns from the
 * KPunkter table in one call, which removes their stored values.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

internal class Update_DataDb_20191205 : DataDbUpdate
{
    public override void Execute()
    {
        List<string> columnSetups = new()
        {
            "NoegletabelStoerrelse",
            "AktueltAntalNoegler",
            "LS10_RevisionGemt"
        };

        SchemaManipulator.DropColumns(DatabaseType, "KPunkter", columnSetups);
    }
}
