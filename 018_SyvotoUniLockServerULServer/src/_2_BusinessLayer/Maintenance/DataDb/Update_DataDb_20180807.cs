/*
 * Removes duplicate rows from EffektiveAdgangsRettigheder, keeping one row for each (KPunkt_OID,
 * Person_OID) pair. It then adds a primary key on that pair and an IsDeleted bit column. The key
 * and the column are each added only when absent.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180807 : DataDbUpdate

    {
        /// <summary>
        /// Passes a twenty-minute span to the base, where DataDbUpdate uses it.
        /// </summary>
        public Update_DataDb_20180807() :  base(TimeSpan.FromMinutes(20))
        { }

        public override void Execute()
        {
            /// Delete dublicates for primary key.
            var deleteDublicatesQuery = "WITH CTE AS" +
                                        "(" +
                                            "SELECT" +
                                             "[KPunkt_OID]" +
                                             ", [Person_OID]" +
                                             ", [Tidstabel_OID]" +
                                             ", RN = ROW_NUMBER()OVER(PARTITION BY[KPunkt_OID], [Person_OID] ORDER BY[KPunkt_OID])" +
                                            " FROM[EffektiveAdgangsRettigheder]" +
                                        ") DELETE FROM CTE WHERE RN > 1";
            // This must run before the primary key is added. For example, three rows with the same
            // pair get RN 1, 2 and 3, and rows 2 and 3 are deleted. Rows that differ only in
            // Tidstabel_OID count as duplicates.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, deleteDublicatesQuery);


            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("EffektiveAdgangsRettigheder"), new[] { "KPunkt_OID", "Person_OID" });
            // The check is by name, so a key on these columns under another name would not stop
            // the add.
            if (!SchemaManipulator.ExistingIndex(DatabaseType, "EffektiveAdgangsRettigheder", primaryKeySetup.Name))
            {
                SchemaManipulator.AddPrimaryKey(DatabaseType, "EffektiveAdgangsRettigheder", primaryKeySetup);
            }

            if (!SchemaManipulator.ExistingColumn(DatabaseType, "EffektiveAdgangsRettigheder", "IsDeleted"))
            {
                // The default of 0 fills IsDeleted for every existing row, since the column is
                // created not nullable.
                var column = new ColumnSetup("IsDeleted", ULDataType.Bit, false, false, $"{0}");
                SchemaManipulator.AddColumns(DatabaseType, "EffektiveAdgangsRettigheder", column);
            }
        }
    }
}
