/*
 * Calls the inherited AddGuidUniqueIdentifierToTable helper with the column name Guid for
 * UndtagelsesPerioder, Personer and PersonGrupper, one table after another in list order.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181024 : DataDbUpdate
    {
        public override void Execute()
        {
            foreach (string tableName in new List<string> { "UndtagelsesPerioder", "Personer", "PersonGrupper"})
            {
                AddGuidUniqueIdentifierToTable(tableName, "Guid");
            }
        }
    }
}
