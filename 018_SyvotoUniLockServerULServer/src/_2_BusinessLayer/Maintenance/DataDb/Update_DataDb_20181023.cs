/*
 * Calls the inherited AddGuidUniqueIdentifierToTable helper with the column name Guid for four
 * tables in turn: Lokaliteter, Tidstabeller, SikkerhedsniveauTidstabeller and DASGruppe.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181023 : DataDbUpdate
    {
        public override void Execute()
        {
            foreach (string tableName in new List<string> { "Lokaliteter", "Tidstabeller", "SikkerhedsniveauTidstabeller", "DASGruppe" })
            {
                AddGuidUniqueIdentifierToTable(tableName, "Guid");
            }
        }
    }
}
