/*
 * Moves door access rights out of the single AdgangsRettigheder table, whose Type column tells
 * persons (0) from groups (1), into the new GroupDoorAccessRights and PersonDoorAccessRights
 * tables. First each table is created with one index per column and a primary key on owner plus
 * control point. The rows are then copied with INSERT ... SELECT and the foreign keys are added.
 * Only after that is the old table dropped, so the source data stays in place until every copy and
 * key has been made. A time table OID of 1 becomes NULL in the new tables.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181012 : DataDbUpdate
    {
        public override void Execute()
        {
            // Create new tables
            List<ColumnSetup> columns = new List<ColumnSetup>()
            {
                new ColumnSetup("GroupOID", ULDataType.Int, false),
                new ColumnSetup("ControlPointOID", ULDataType.Int, false),
                new ColumnSetup("TimeTableOID", ULDataType.Int, true),
            };
            // Only TimeTableOID is created with the third argument true, and it is the column the
            // copies below fill with NULL when the old time table OID is 1.
            SchemaManipulator.CreateTable(DatabaseType, "GroupDoorAccessRights", columns);

            List<IndexSetup> indexes = new List<IndexSetup>()
            {
                new IndexSetup(IndexSetup.GetDefaultName("GroupOID", false), ULIndexKeyType.Default, "GroupOID", null, false),
                new IndexSetup(IndexSetup.GetDefaultName("ControlPointOID", false), ULIndexKeyType.Default, "ControlPointOID", null, false),
                new IndexSetup(IndexSetup.GetDefaultName("TimeTableOID", false), ULIndexKeyType.Default, "TimeTableOID", null, false)
            };
            SchemaManipulator.AddIndexes(DatabaseType, "GroupDoorAccessRights", indexes);

            // The key allows one row per group and control point, so a second old row for the same
            // pair would make the copy below fail; Update_DataDb_20181011 keeps only the highest
            // OID of each pair for that reason.
            List<string> keyColumns = new List<string>() { "GroupOID", "ControlPointOID" };
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("GroupDoorAccessRights"), keyColumns);
            SchemaManipulator.AddPrimaryKey(DatabaseType, "GroupDoorAccessRights", primaryKey);

            columns = new List<ColumnSetup>()
            {
                new ColumnSetup("PersonOID", ULDataType.Int, false),
                new ColumnSetup("ControlPointOID", ULDataType.Int, false),
                new ColumnSetup("TimeTableOID", ULDataType.Int, true),
            };
            SchemaManipulator.CreateTable(DatabaseType, "PersonDoorAccessRights", columns);

            indexes = new List<IndexSetup>()
            {
                new IndexSetup(IndexSetup.GetDefaultName("PersonOID", false), ULIndexKeyType.Default, "PersonOID", null, false),
                new IndexSetup(IndexSetup.GetDefaultName("ControlPointOID", false), ULIndexKeyType.Default, "ControlPointOID", null, false),
                new IndexSetup(IndexSetup.GetDefaultName("TimeTableOID", false), ULIndexKeyType.Default, "TimeTableOID", null, false)
            };
            SchemaManipulator.AddIndexes(DatabaseType, "PersonDoorAccessRights", indexes);

            keyColumns = new List<string>() { "PersonOID", "ControlPointOID" };
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("PersonDoorAccessRights"), keyColumns);
            SchemaManipulator.AddPrimaryKey(DatabaseType, "PersonDoorAccessRights", primaryKey);

            // Copy data to new tables

            string query = $@"INSERT INTO GroupDoorAccessRights (GroupOID, ControlPointOID, TimeTableOID)
                SELECT 
                PersonGruppe_OID,
                KPunkt_OID,
                Tidstabel_OID
                FROM 
                AdgangsRettigheder
                INNER JOIN PersonGrupper ON (PersonGrupper.OID = AdgangsRettigheder.PersonGruppe_OID)
                INNER JOIN KPunkter ON (KPunkter.OID = AdgangsRettigheder.KPunkt_OID)
                WHERE
                (AdgangsRettigheder.Type=1) AND
                (Tidstabel_OID != 1)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            // Example: an old row with Type=1, PersonGruppe_OID=5, KPunkt_OID=9 and
            // Tidstabel_OID=1 becomes the GroupDoorAccessRights row (5, 9, NULL).
            query = $@"INSERT INTO GroupDoorAccessRights (GroupOID, ControlPointOID, TimeTableOID)
                SELECT 
                PersonGruppe_OID,
                KPunkt_OID,
                NULL
                FROM 
                AdgangsRettigheder
                INNER JOIN PersonGrupper ON (PersonGrupper.OID = AdgangsRettigheder.PersonGruppe_OID)
                INNER JOIN KPunkter ON (KPunkter.OID = AdgangsRettigheder.KPunkt_OID)
                WHERE
                (AdgangsRettigheder.Type=1) AND
                (Tidstabel_OID = 1)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            // Person rights are the Type=0 rows, where the same PersonGruppe_OID column holds the
            // person OID and is checked against Personer instead of PersonGrupper.
            query = $@"INSERT INTO PersonDoorAccessRights (PersonOID, ControlPointOID, TimeTableOID) 
                SELECT 
                PersonGruppe_OID,
                KPunkt_OID,
                Tidstabel_OID
                FROM
                AdgangsRettigheder
                INNER JOIN Personer ON (Personer.OID = AdgangsRettigheder.PersonGruppe_OID)
                INNER JOIN KPunkter ON (KPunkter.OID = AdgangsRettigheder.KPunkt_OID)
                WHERE
                (AdgangsRettigheder.Type=0) AND
                (Tidstabel_OID != 1)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            query = $@"INSERT INTO PersonDoorAccessRights (PersonOID, ControlPointOID, TimeTableOID)
                SELECT
                PersonGruppe_OID,
                KPunkt_OID,
                NULL
                FROM
                AdgangsRettigheder
                INNER JOIN Personer ON (Personer.OID = AdgangsRettigheder.PersonGruppe_OID)
                INNER JOIN KPunkter ON (KPunkter.OID = AdgangsRettigheder.KPunkt_OID)
                WHERE
                (AdgangsRettigheder.Type=0) AND
                (Tidstabel_OID = 1)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);

            // Convert foreign keys
            List<ForeignKeySetup> newForeignKeys = new List<ForeignKeySetup>();

            // Each new table gets foreign keys to its owner table, to KPunkter and to
            // Tidstabeller, all with cascade as the first action and no action as the second.
            ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("PersonDoorAccessRights", "Personer"), "PersonOID", "Personer", "OID");
            newForeignKeys.Add(foreignKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("PersonDoorAccessRights", "KPunkter"), "ControlPointOID", "KPunkter", "OID");
            newForeignKeys.Add(foreignKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("PersonDoorAccessRights", "Tidstabeller"), "TimeTableOID", "Tidstabeller", "OID");
            newForeignKeys.Add(foreignKey);

            SchemaManipulator.AddForeignKeys(DatabaseType, "PersonDoorAccessRights", newForeignKeys);

            // The list is reused for the group table and is cleared so the person keys are not
            // added to GroupDoorAccessRights as well.
            newForeignKeys.Clear();

            // Convert foreign keys
            foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("GroupDoorAccessRights", "PersonGrupper"), "GroupOID", "PersonGrupper", "OID");
            newForeignKeys.Add(foreignKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("GroupDoorAccessRights", "KPunkter"), "ControlPointOID", "KPunkter", "OID");
            newForeignKeys.Add(foreignKey);

            foreignKey = new ForeignKeySetup(ULForeignKeyAction.ForeignKeyCascade, ULForeignKeyAction.ForeignKeyNoAction, ForeignKeySetup.GetDefaultName("GroupDoorAccessRights", "Tidstabeller"), "TimeTableOID", "Tidstabeller", "OID");
            newForeignKeys.Add(foreignKey);

            // Once these keys exist, AdgangsRettigheder is dropped, and the old rows and their
            // Type column go with it.
            SchemaManipulator.AddForeignKeys(DatabaseType, "GroupDoorAccessRights", newForeignKeys);

            // Drop old table
            SchemaManipulator.DropTable(DatabaseType, "AdgangsRettigheder");
        }
    }
}
