/*
 * Replaces table PrioritetsLister with PersonGroupMembership, and runs only while PrioritetsLister
 * exists, so after the rename a later run does nothing. It first removes rows pointing to no
 * Personer or PersonGrupper row, then renames the table and its columns. Next it rebuilds the
 * indexes and adds foreign keys. Finally it moves validity period data from
 * groupAccessRightsValidityPeriods into two new columns and drops that table.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20190518 : DataDbUpdate
    {
        public Update_DataDb_20190518() : base(TimeSpan.FromMinutes(20.0)) { }

        public override void Execute()
        {
            if (SchemaManipulator.ExistingTable(DatabaseType, "PrioritetsLister"))
            {
                // Orphans are removed first, so every Person_OID and PersonGroup_OID left matches
                // a row in the tables that the foreign keys below refer to.
                string sql = @"DELETE FROM PrioritetsLister WHERE NOT EXISTS (SELECT OID FROM Personer WHERE Personer.OID = PrioritetsLister.ListeID)";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

                sql = @"DELETE FROM PrioritetsLister WHERE NOT EXISTS (SELECT OID FROM PersonGrupper WHERE PersonGrupper.OID = PrioritetsLister.Element_OID )";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

                SchemaManipulator.RenameTable(DatabaseType, "PrioritetsLister", "PersonGroupMembership");
                SchemaManipulator.RenameColumns(DatabaseType, "PersonGroupMembership", new ColumnRenaming("ListeID", "Person_OID"), new ColumnRenaming("Element_OID", "PersonGroup_OID"), new ColumnRenaming("Prioritet", "Priority"));

                // The indexes keep their old names after the table rename. Each old index is
                // dropped under both spellings, with and without the underscore.
                SchemaManipulator.DropIndexes(DatabaseType, "PersonGroupMembership", "IX_PrioritetsListerElement_OID");
                SchemaManipulator.DropIndexes(DatabaseType, "PersonGroupMembership", "IX_PrioritetsLister_Element_OID");
                SchemaManipulator.DropIndexes(DatabaseType, "PersonGroupMembership", "IX_PrioritetsListerPrioritet");
                SchemaManipulator.DropIndexes(DatabaseType, "PersonGroupMembership", "IX_PrioritetsLister_Prioritet");

                // PersonGroup_OID becomes a nullable int before the new index and foreign key on
                // it are created.
                SchemaManipulator.AlterColumns(DatabaseType, "PersonGroupMembership", new ColumnAlter("PersonGroup_OID", ULDataType.Int, nullable: true));

                SchemaManipulator.AddIndexes(DatabaseType, "PersonGroupMembership", new IndexSetup(IndexSetup.GetDefaultName("PersonGroupMembership", "PersonGroup_OID"), ULIndexKeyType.NonUnique, "PersonGroup_OID", new[] { "Person_OID", "Priority" }, null, false));
                SchemaManipulator.AddIndexes(DatabaseType, "PersonGroupMembership", new IndexSetup(IndexSetup.GetDefaultName("PersonGroupMembership", "Priority"), ULIndexKeyType.NonUnique, "Priority", new[] { "Person_OID", "PersonGroup_OID" }, null, false));

                // The two foreign keys differ only in their second action: NoAction for Personer
                // and Cascade for PersonGrupper.
                var fkPerson = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.NoAction, ForeignKeySetup.GetDefaultName("PersonGroupMembership", "Personer"), "Person_OID", "Personer", "OID");
                var fkPersonGroup = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("PersonGroupMembership", "PersonGrupper"), "PersonGroup_OID", "PersonGrupper", "OID");
                SchemaManipulator.AddForeignKeys(DatabaseType, "PersonGroupMembership", fkPerson, fkPersonGroup);

                // The primary key index also kept its old name, and here it gets the default name
                // for the new table.
                SchemaManipulator.RenameIndex(DatabaseType, "PersonGroupMembership", "PK_PrioritetsLister", PrimaryKeySetup.GetDefaultName("PersonGroupMembership"));

                SchemaManipulator.AddColumns(DatabaseType, "PersonGroupMembership", new ColumnSetup("SharedExceptionPeriod_OID", ULDataType.Int));
                // The column is non-null with default 0, so existing rows start at 0 and only rows
                // matched by the updates below become 1 or 2.
                SchemaManipulator.AddColumns(DatabaseType, "PersonGroupMembership", new ColumnSetup("ValidityPeriodType", ULDataType.Int, false, defaultValue: "0"));
                SchemaManipulator.AddIndexes(DatabaseType, "PersonGroupMembership", new IndexSetup(IndexSetup.GetDefaultName("PersonGroupMembership", "ValidityPeriodType"), ULIndexKeyType.NonUnique, "ValidityPeriodType", new[] { "Person_OID", "PersonGroup_OID" }, null, false));


                // Lowers OwnerPriority by one, for example from 3 to 2, for each exception whose
                // OwnerOid is any person with a group membership. It runs only once because the
                // rename makes the guard false on later runs.
                sql = @"UPDATE ExceptionList SET ExceptionList.OwnerPriority = ExceptionList.OwnerPriority-1 WHERE ExceptionList.OwnerOid IN (SELECT Person_OID FROM PersonGroupMembership)";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

                // Period rows match by person and by a Priority one above the membership's, so a
                // period Priority of 4 matches membership Priority 3. A Period_OID of 0 sets type
                // 1, while the next statement sets type 2 for nonzero periods and copies the
                // Period_OID.
                sql = @"UPDATE PersonGroupMembership SET PersonGroupMembership.ValidityPeriodType = 1 FROM groupAccessRightsValidityPeriods WHERE PersonGroupMembership.Person_OID = groupAccessRightsValidityPeriods.Person_OID AND PersonGroupMembership.Priority = groupAccessRightsValidityPeriods.Priority-1 AND groupAccessRightsValidityPeriods.Period_OID = 0";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

                sql = @"UPDATE PersonGroupMembership SET PersonGroupMembership.SharedExceptionPeriod_OID = groupAccessRightsValidityPeriods.Period_OID, PersonGroupMembership.ValidityPeriodType = 2 FROM groupAccessRightsValidityPeriods WHERE PersonGroupMembership.Person_OID = groupAccessRightsValidityPeriods.Person_OID AND PersonGroupMembership.Priority = groupAccessRightsValidityPeriods.Priority-1 AND groupAccessRightsValidityPeriods.Period_OID != 0";
                SchemaManipulator.ExecuteNonQuery(DatabaseType, sql);

                // The table is dropped only after its period data has been copied into the
                // membership rows.
                SchemaManipulator.DropTable(DatabaseType, "groupAccessRightsValidityPeriods");
            }
        }
    }
}
