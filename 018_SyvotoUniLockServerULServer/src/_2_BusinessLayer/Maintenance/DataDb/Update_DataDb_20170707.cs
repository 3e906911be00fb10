/*
 * Adds six single-column standard indexes across four tables: two on Adgangsrettigheder, one on
 * LogOpsaetninger_Tidstabeller, two on AlarmSetup and one on TidstabelUndtagelser. The table,
 * column and indexSetup locals are reassigned between steps. This is safe because each setup is
 * passed to AddIndexes before it is replaced.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170707 : DataDbUpdate
    {
        public override void Execute()
        {
            string table = "Adgangsrettigheder";
            string column = "KPunkt_OID";
            // The name comes from the table plus a suffix written separately from the column. Only
            // the one-element list decides which column is indexed.
            IndexSetup indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "KPunktOid"),
                ULIndexKeyType.Standard, new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);

            // The table variable still holds Adgangsrettigheder here, so this second index goes on
            // that table.
            column = "Tidstabel_OID";
            indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "TidstabelOid"), ULIndexKeyType.Standard,
                new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);

            // The suffix is the same as the previous index's, but it is combined with a different
            // table name.
            table = "LogOpsaetninger_Tidstabeller";
            column = "Tidstabel_OID";
            indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "TidstabelOid"), ULIndexKeyType.Standard,
                new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);

            // AlarmSetup gets two separate indexes rather than one composite index, so each
            // time-table column can be searched on its own.
            table = "AlarmSetup";
            column = "ArbejdstidTidstabel_OID";
            indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "ArbejdstidTidstabelOid"),
                ULIndexKeyType.Standard, new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);

            column = "BagstopperTidstabel_OID";
            indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "BagstopperTidstabelOid"),
                ULIndexKeyType.Standard, new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);

            // The suffix "Function" differs from the column "Funktion". This changes only the
            // index name, not the column that is indexed.
            table = "TidstabelUndtagelser";
            column = "Funktion";
            indexSetup = new IndexSetup(IndexSetup.GetDefaultName(table, "Function"), ULIndexKeyType.Standard,
                new List<string> { column });
            SchemaManipulator.AddIndexes(DatabaseType, table, indexSetup);
        }
    }
}
