/*
 * Migrates the data database in place: it moves operator module enabler data into GeneralElement,
 * rekeys the operator, group, membership and rights tables on Guid and adds a default
 * administrator group, and moves program setups, window lists and log searches into new session
 * configuration tables. Execute runs four private steps in a fixed order. Each step drops keys,
 * indexes and foreign keys, copies rows with SQL into new or temporary tables, drops the old
 * tables, and then adds the keys back. Every statement runs through SchemaManipulator with the
 * inherited DatabaseType, and the class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// One dated update step; the only entry point is Execute.
    /// </summary>
    class Update_DataDb_20190821 : DataDbUpdate
    {
        /// <summary>
        /// The order matters. OperatorGroupMemberships creates the membership Guid column that
        /// OperatorSessionConfiguration links to. OperatorGroupRights deletes from the rights table
        /// after it has been rebuilt.
        /// </summary>
        public override void Execute()
        {
            MergeFixOperatorModule();
            OperatorGroupMemberships();
            OperatorGroupRights();
            OperatorSessionConfiguration();
        }

        /// <summary>
        /// Merges the single-row enabler table into the GeneralElement rows of type 1, then removes
        /// that table.
        /// </summary>
        private void MergeFixOperatorModule()
        {
            // Each subquery takes one row of OperatorModuleEnablerName. If that table is empty,
            // both values become NULL, but ValidFields is still set to 14. Every row with
            // GeneralElementType 1 gets the same values.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "update GeneralElement set TextValue = (select top 1 OperatorName from OperatorModuleEnablerName), DateValue = (select top 1 EnablingDate from OperatorModuleEnablerName), ValidFields = 14 where GeneralElementType = 1");
            // The drop has to follow the update, because the update reads from this table.
            SchemaManipulator.DropTable(DatabaseType, "OperatorModuleEnablerName");
        }

        /// <summary>
        /// Rebuilds OperatorGroupMembership and OperatorGroupRights so that they reference
        /// operators and groups by Guid instead of OID. It then seeds an administrator group and
        /// operator and drops the old administrator flag columns.
        /// </summary>
        private void OperatorGroupMemberships()
        {
            // The membership table loses its key and Priority column here. The table is copied and
            // recreated further down, keyed on a new Guid column.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "OperatorGroupMembership");
            SchemaManipulator.DropColumns(DatabaseType, "OperatorGroupMembership", new[] { "Priority" } );

            // A membership with no group could not survive the inner join to OperatorGroups in the
            // copy below. Such rows are removed first.
            const string deleteQuery = "delete from OperatorGroupMembership where OperatorGroup_OID is NULL";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, deleteQuery);
            // The value is spliced into SQL verbatim, so the empty string has to be passed with
            // its own quotes.
            UpdateValueIfNull("OperatorGroups", "Note", "''");
            

            // These foreign keys reference the primary keys of Operators and OperatorGroups. They
            // must be dropped before those keys are dropped.
            SchemaManipulator.DropForeignKeys(DatabaseType, "OperatorGroupMembership",
                new[] { ForeignKeySetup.GetDefaultName("OperatorGroupMembership", "OperatorGroups"),
                ForeignKeySetup.GetDefaultName("OperatorGroupMembership", "Operators") });

            // The old operator index goes away with the table. A new index over the Guid pair is
            // added near the end.
            SchemaManipulator.DropIndexes(DatabaseType, "OperatorGroupMembership", new []{"IX_OperatorGroupMembershipOperator_OID"});
            // Rights also reference OperatorGroups, so their foreign key is dropped here, before
            // the group key is dropped.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "OperatorGroupRights");
            SchemaManipulator.DropForeignKeys(DatabaseType, "OperatorGroupRights",
                new[] { ForeignKeySetup.GetDefaultName("OperatorGroupRights", "OperatorGroups") });

            // Both tables lose their current primary keys. New keys on Guid are added once the
            // copies are done.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "Operators");
            SchemaManipulator.DropPrimaryKey(DatabaseType, "OperatorGroups");

            // SELECT INTO creates Tmp_OperatorGroupMembership. Each row gets a fresh Guid, and the
            // two OIDs are replaced by the matching Guids. For example, (Operator_OID 5,
            // OperatorGroup_OID 9) becomes (new Guid, Guid of operator 5, Guid of group 9). Rows
            // whose operator or group no longer exists are not copied.
            var query = "Select NEWID() as Guid, Operators.Guid as Operator_Guid, OperatorGroups.Guid as OperatorGroup_Guid Into Tmp_OperatorGroupMembership " +
                        "From OperatorGroupMembership Join Operators on Operators.OID = OperatorGroupMembership.Operator_OID " +
                        "Join OperatorGroups on OperatorGroups.OID = OperatorGroupMembership.OperatorGroup_OID ";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);
            // The original is dropped only after its rows sit in the temporary table.
            SchemaManipulator.DropTable(DatabaseType, "OperatorGroupMembership");

            // The column order matches the column order of the temporary table, because the insert
            // below uses Select * and fills columns by position.
            var tableSetup = new[]
            {
                new ColumnSetup("Guid", ULDataType.UniqueIdentifier, false, false, "NEWID()"),
                new ColumnSetup("Operator_Guid", ULDataType.UniqueIdentifier, false, false),
                new ColumnSetup("OperatorGroup_Guid", ULDataType.UniqueIdentifier, false, false),
            };
            SchemaManipulator.CreateTable(DatabaseType, "OperatorGroupMembership", tableSetup);
            // The insert is positional: the first temporary column goes into Guid, the second into
            // Operator_Guid, the third into OperatorGroup_Guid.
            query = "Insert Into OperatorGroupMembership Select * from Tmp_OperatorGroupMembership";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);
            SchemaManipulator.DropTable(DatabaseType, "Tmp_OperatorGroupMembership");

            // Rights are copied with the group OID swapped for the group Guid. Rights of groups
            // that no longer exist fall out at the inner join.
            query = "Select OperatorGroups.Guid as OperatorGroup_Guid, ObjectType, SubObjectType, AccessRight Into Tmp_OperatorGroupRights from OperatorGroupRights join OperatorGroups on OperatorGroups.OID = OperatorGroupRights.OperatorGroup_OID";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);
            SchemaManipulator.DropTable(DatabaseType, "OperatorGroupRights");

            // This column order again mirrors the Tmp_OperatorGroupRights select, for the
            // positional insert.
            tableSetup = new[]
            {
                new ColumnSetup("OperatorGroup_Guid", ULDataType.UniqueIdentifier, false, false),
                new ColumnSetup("ObjectType", ULDataType.Int, false, false),
                new ColumnSetup("SubObjectType", ULDataType.Int, false, false),
                new ColumnSetup("AccessRight", ULDataType.SmallInt, true, false),
            };

            SchemaManipulator.CreateTable(DatabaseType, "OperatorGroupRights", tableSetup);
            query = "Insert into OperatorGroupRights select * from Tmp_OperatorGroupRights";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, query);
            SchemaManipulator.DropTable(DatabaseType, "Tmp_OperatorGroupRights");

            // Primary keys are added only after the data is back in place. The new Guid keys on
            // Operators and OperatorGroups are what the foreign keys below point to.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorGroupMembership"), "Guid");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorGroupMembership", primaryKeySetup);

            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("Operators"), "Guid");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "Operators", primaryKeySetup);

            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorGroups"), "Guid");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorGroups", primaryKeySetup);

            // This key allows one row per group, object type and sub-object type. If the copied
            // data holds the same triple twice, adding the key fails.
            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorGroupRights"), new List<string> { "OperatorGroup_Guid", "ObjectType", "SubObjectType" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorGroupRights", primaryKeySetup);

            // The foreign keys come after the Guid primary keys they reference, since the
            // referenced column needs a key first.
            var foreignKeySetups = new[]
                {
                new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorGroupRights", "OperatorGroups"), "OperatorGroup_Guid", "OperatorGroups", "Guid")
            };
            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorGroupRights", foreignKeySetups);

            foreignKeySetups = new[]
            {
                new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorGroupMembership", "Operators"), "Operator_Guid", "Operators", "Guid"),
                new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorGroupMembership", "OperatorGroups"), "OperatorGroup_Guid", "OperatorGroups", "Guid"),
            };

            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorGroupMembership", foreignKeySetups);

            // An index over the operator and group pair replaces the operator index dropped
            // earlier.
            var col = new IndexSetup(IndexSetup.GetDefaultName("OperatorGroupMembership", true), ULIndexKeyType.Column, new List<string>() { "Operator_Guid", "OperatorGroup_Guid" }, null, false);
            SchemaManipulator.AddIndexes(DatabaseType, "OperatorGroupMembership", new[] { col });

            // Existing groups get GroupType 0 from the default. Only the group inserted below gets
            // 1, so the lookup for GroupType=1 further down finds that group.
            SchemaManipulator.AddColumns(DatabaseType, "OperatorGroups", new[] { new ColumnSetup("GroupType", ULDataType.Int,false, false, "0") });
            // The column starts empty for every existing operator.
            SchemaManipulator.AddColumns(DatabaseType, "Operators", new[] { new ColumnSetup("LastUsedMembership_Guid", ULDataType.UniqueIdentifier, true, false) });
            long oid;
            // Fetches the next OID for OperatorGroups into oid. The new group uses this value only
            // when groups already exist.
            RawDataLayerWrapped.GetNextOid(out oid, "OperatorGroups", 57u);
            const int operatorId = 956301312;
            // If OperatorGroups already has rows, the administrator group takes the OID fetched
            // above. If the table is empty, it takes the fixed operatorId constant. Either way,
            // GroupType is 1 and Changed is set to 1800-01-01.
            var standardAdminGroupOperation = "IF exists (select * from OperatorGroups) BEGIN insert into OperatorGroups (OID, Name, Created, Changed, Note, GroupType) " +
                                              string.Format("values ({0}, '{1}', CURRENT_TIMESTAMP, '1800-01-01', '', 1) ", oid, "Administratoer") +
                                              "END ELSE BEGIN insert into OperatorGroups (OID, Name, Created, Changed, Note, GroupType) " +
                                              string.Format("values ({0}, '{1}', CURRENT_TIMESTAMP, '1800-01-01', '', 1) ", operatorId, "Administratoer") +
                "END";

            SchemaManipulator.ExecuteNonQuery(DatabaseType, standardAdminGroupOperation);

            // Inserts a default Administrator operator with the fixed OID 452984833 and
            // OperatorType 2, but only if no operator has Administrator = 1. It runs before the
            // membership insert, so this operator also joins the administrator group.
            string standardAdminOperation = "if Not exists (select Operators.Guid from operators where Administrator = 1) begin insert into Operators (OID, Name, Created, Updated, Note, LoginName, Password, Administrator, AutoLogoutEnabled, AutoLogoutDelay, Guid, ProgramCreator, OperatorCreator, OperatorType, ExternalId, LastUsedMembership_Guid) "+
                string.Format("values ({0}, '{1}', CURRENT_TIMESTAMP, '1800-01-01', '', 'Admin', '', 1, 0, 15, NEWID(), 0, 0, 2, NULL, NULL) ", 452984833, "Administrator") +
                "end";

         
            SchemaManipulator.ExecuteNonQuery(DatabaseType, standardAdminOperation);
            
            // Existing administrators get the same OperatorType 2 as the seeded one.
            const string updateAdmin = "update Operators set OperatorType = 2 where Administrator = 1";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, updateAdmin);
            // Every operator with either admin flag gets a fresh membership in the GroupType 1
            // group. At this point only the group inserted above has GroupType 1, so TOP 1 always
            // resolves to it.
            const string updateAdminAccounts = "Insert Into OperatorGroupMembership (Operator_Guid, OperatorGroup_Guid, Guid) Select Guid, (select TOP 1 Guid from OperatorGroups where GroupType=1), NEWID() from Operators where AdministratorRights = 1 or Administrator = 1";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, updateAdminAccounts);


            // Both flag columns are dropped only after the two statements above have read them.
            SchemaManipulator.DropColumns(DatabaseType, "Operators", new[] { "AdministratorRights" });
            SchemaManipulator.DropColumns(DatabaseType, "Operators", new[] { "Administrator" });
        }

        

        /// <summary>
        /// Replaces ProgramOpsaetning, VinduesListe, LogSoegninger and LogSoegeParametre with
        /// OperatorSessionConfigurations, OperatorSessionActiveWindows, LogSearchSetups and
        /// LogSearchParameters. Old OIDs are kept, so existing references still match.
        /// OperatorSettings is then repointed at the new configurations.
        /// </summary>
        private void OperatorSessionConfiguration()
        {
            // Log searches whose program setup is gone would later break the foreign key from
            // LogSearchSetups to OperatorSessionConfigurations, because setup OIDs become
            // configuration OIDs.
            const string deleteQuery = "delete from LogSoegninger where not exists (select OID from ProgramOpsaetning where ProgramOpsaetning.OID = LogSoegninger.ProgramSetupOID)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, deleteQuery);
            // The old index, foreign keys and primary keys are dropped before the data is copied
            // and the old tables are dropped.
            SchemaManipulator.DropIndexes(DatabaseType, "OperatorSettings", new[] { "IX_OperatorSettings" });
            SchemaManipulator.DropForeignKeys(DatabaseType, "OperatorSettings", new [] {ForeignKeySetup.GetDefaultName("OperatorSettings", "ProgramOpsaetning")});
            SchemaManipulator.DropForeignKeys(DatabaseType, "LogSoegeParametre", new[] { ForeignKeySetup.GetDefaultName("LogSoegeParametre", "LogSoegninger") });
            // The three old tables lose their primary keys here.
            SchemaManipulator.DropPrimaryKey(DatabaseType, "ProgramOpsaetning");
            SchemaManipulator.DropPrimaryKey(DatabaseType, "LogSoegninger");
            SchemaManipulator.DropPrimaryKey(DatabaseType, "LogSoegeParametre");

            

            // These nulls become 0, so the copies into ProgramNumber, Priority and WindowNumber
            // carry 0 rather than null.
            UpdateValueIfNull("ProgramOpsaetning", "ProgramNummer");
            UpdateValueIfNull("VinduesListe", "Prioritet");
            UpdateValueIfNull("VinduesListe", "VinduesNummer");

            // Holds one row per old program setup. OID is kept as is, so OperatorSettings, window
            // rows and log searches can keep their numeric references.
            ColumnSetup[] scpc = new[]
            {
                new ColumnSetup("OID", ULDataType.BigInt, false,false),
                new ColumnSetup("ProgramNumber", ULDataType.SmallInt, false, false, "0"),
                new ColumnSetup("OperatorGroupMembership_Guid", ULDataType.UniqueIdentifier, true, false),
                new ColumnSetup("PCName", ULDataType.NVarChar(50), true, false),
                new ColumnSetup("ScreenResolutionX", ULDataType.Int, true, false),
                new ColumnSetup("ScreenResolutionY", ULDataType.Int, true, false)
            };

            // The table is created without keys. Its primary and foreign keys are added after the
            // rows are copied.
            SchemaManipulator.CreateTable(DatabaseType, "OperatorSessionConfigurations", scpc);
            // Each old program setup is linked to its operator's membership through Operatoer_OID.
            // The scalar subquery takes one membership if the operator belongs to more than one
            // group, and yields NULL if the operator has no membership.
            const string migrateCPSs = "Insert Into OperatorSessionConfigurations (OID, ProgramNumber, OperatorGroupMembership_Guid, PCName, ScreenResolutionX, ScreenResolutionY) " +
                                       "Select OID, ProgramNummer, (select TOP 1 OperatorGroupMembership.Guid from Operators join OperatorGroupMembership on OperatorGroupMembership.Operator_Guid = Operators.Guid where Operators.OID = Operatoer_OID), PCNavn, ScreenResolutionX, ScreenResolutionY from ProgramOpsaetning";

            SchemaManipulator.ExecuteNonQuery(DatabaseType, migrateCPSs);


            // OperatorGroupMembership_Guid stays nullable, so configurations with no membership
            // still satisfy the foreign key.
            var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorSessionConfigurations"), "OID");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorSessionConfigurations", primaryKeySetup);
            var foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorSessionConfigurations", "OperatorGroupMembership"), "OperatorGroupMembership_Guid", "OperatorGroupMembership", "Guid");

            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorSessionConfigurations", new[] { foreignKeySetup });

            // Holds the window rows of each configuration.
            var osc = new[]
            {
                new ColumnSetup("OperatorSessionConfiguration_OID", ULDataType.BigInt, false, false),
                new ColumnSetup("Priority", ULDataType.TinyInt, false, false, "0"),
                new ColumnSetup("WindowNumber", ULDataType.Int, false, false, "0"),
                new ColumnSetup("InstanceId", ULDataType.BigInt, false, false, "0"),
            };

            SchemaManipulator.CreateTable(DatabaseType, "OperatorSessionActiveWindows", osc);

            // ProgramOpsaetnings_OID carries straight over, because configuration OIDs equal the
            // old setup OIDs.
            const string migrateWindows = "Insert Into OperatorSessionActiveWindows (OperatorSessionConfiguration_OID, Priority, WindowNumber, InstanceId) " +
                                          "Select ProgramOpsaetnings_OID, Prioritet, VinduesNummer, InstanceId from VinduesListe";

            SchemaManipulator.ExecuteNonQuery(DatabaseType, migrateWindows);
            
            // This key allows one window per priority in a configuration. Two old rows with the
            // same setup and priority would make adding it fail.
            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("OperatorSessionActiveWindows"), new List<string>{ "OperatorSessionConfiguration_OID", "Priority"} );

            SchemaManipulator.AddPrimaryKey(DatabaseType, "OperatorSessionActiveWindows", primaryKeySetup);

            foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorSessionActiveWindows", "OperatorSessionConfigurations"), "OperatorSessionConfiguration_OID", "OperatorSessionConfigurations", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorSessionActiveWindows", new[] { foreignKeySetup });

            // The column is renamed, then set to BigInt so that it matches
            // OperatorSessionConfigurations.OID before the foreign key is added.
            SchemaManipulator.RenameColumns(DatabaseType, "OperatorSettings", new[] { new ColumnRenaming("ProgramConfigurationOID", "OperatorSessionConfiguration_OID") });
            SchemaManipulator.AlterColumns(DatabaseType, "OperatorSettings", new[] { new ColumnAlter("OperatorSessionConfiguration_OID", ULDataType.BigInt, false) });
            SchemaManipulator.AlterColumns(DatabaseType, "OperatorSettings", new[] { new ColumnAlter("WindowNumber", ULDataType.Int, false) });

            foreignKeySetup = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("OperatorSettings", "OperatorSessionConfigurations"), "OperatorSessionConfiguration_OID", "OperatorSessionConfigurations", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "OperatorSettings", new[] { foreignKeySetup });

            // This index over configuration, window number and instance replaces
            // IX_OperatorSettings, which was dropped earlier.
            var col = new IndexSetup(IndexSetup.GetDefaultName("OperatorSettings", true), ULIndexKeyType.Column, new List<string>() { "OperatorSessionConfiguration_OID", "WindowNumber", "InstanceId" }, null, false);
            SchemaManipulator.AddIndexes(DatabaseType, "OperatorSettings", new [] { col});

            
            // OID here is Int, while the configuration reference is BigInt like
            // OperatorSessionConfigurations.OID.
            var lss = new[]
            {
                new ColumnSetup("OID", ULDataType.Int, false,false),
                new ColumnSetup("OperatorSessionConfiguration_OID", ULDataType.BigInt, false, false, "0"),
                new ColumnSetup("Type", ULDataType.Int, false, false, "0"),
                new ColumnSetup("Name", ULDataType.VarChar(50), false, false, "''"),
            };

            SchemaManipulator.CreateTable(DatabaseType, "LogSearchSetups", lss);

            // ProgramSetupOID becomes the configuration reference. Orphans were already deleted,
            // so every row has a matching configuration.
            const string migrateLSS = "Insert Into LogSearchSetups (OID, OperatorSessionConfiguration_OID, Type, Name) " +
                                      "Select OID, ProgramSetupOID, Type, Navn from LogSoegninger";

            SchemaManipulator.ExecuteNonQuery(DatabaseType, migrateLSS);
            
            // SELECT INTO creates LogSearchParameters directly, with renamed columns. Its column
            // types come from LogSoegeParametre.
            const string migrateLSPs = "Select LogSoegningOID as LogSearchSetup_OID, LogParameterID as LogSearchParameterID, Aktiv as Active, " +
                                       "TypeID, String1, Datetime1, Long1 into LogSearchParameters from LogSoegeParametre";

            SchemaManipulator.ExecuteNonQuery(DatabaseType, migrateLSPs);

            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LogSearchSetups"), "OID");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "LogSearchSetups", primaryKeySetup);

            // This key allows one row per log search and parameter id.
            primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LogSearchParameters"), new List<string> { "LogSearchSetup_OID", "LogSearchParameterID" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "LogSearchParameters", primaryKeySetup);
            var foreignKeySetup1 = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Restrict, ForeignKeySetup.GetDefaultName("LogSearchParameters", "LogSearchSetups"), "LogSearchSetup_OID", "LogSearchSetups", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "LogSearchParameters", new[] { foreignKeySetup1 });

            var foreignKeySetup2 = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("LogSearchSetups", "OperatorSessionConfigurations"), "OperatorSessionConfiguration_OID", "OperatorSessionConfigurations", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "LogSearchSetups", new[] { foreignKeySetup2 });

            // The old tables are dropped only once all four copies are done.
            SchemaManipulator.DropTable(DatabaseType, "ProgramOpsaetning");
            SchemaManipulator.DropTable(DatabaseType, "VinduesListe");
            SchemaManipulator.DropTable(DatabaseType, "LogSoegninger");
            SchemaManipulator.DropTable(DatabaseType, "LogSoegeParametre");

            // Rows with program number 125 that have no membership are deleted after migration.
            // The keys above do not cascade deletes, so their active windows, settings, log
            // searches and the searches' parameters are deleted first.
            const string cleanupParameters = "delete LogSearchParameters where LogSearchSetup_OID in (select LogSearchSetups.OID from LogSearchSetups join OperatorSessionConfigurations on OperatorSessionConfigurations.OID = LogSearchSetups.OperatorSessionConfiguration_OID where ProgramNumber = 125 and OperatorGroupMembership_Guid is null)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, cleanupParameters);
            const string cleanupLogSearches = "delete LogSearchSetups where OperatorSessionConfiguration_OID in (select OID from OperatorSessionConfigurations where ProgramNumber = 125 and OperatorGroupMembership_Guid is null)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, cleanupLogSearches);
            const string cleanupWindows = "delete OperatorSessionActiveWindows where OperatorSessionConfiguration_OID in (select OID from OperatorSessionConfigurations where ProgramNumber = 125 and OperatorGroupMembership_Guid is null)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, cleanupWindows);
            const string cleanupSettings = "delete OperatorSettings where OperatorSessionConfiguration_OID in (select OID from OperatorSessionConfigurations where ProgramNumber = 125 and OperatorGroupMembership_Guid is null)";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, cleanupSettings);
            // Configurations are deleted last, after the four statements above have removed every
            // row that refers to them.
            const string cleanup = "delete OperatorSessionConfigurations where ProgramNumber = 125 and OperatorGroupMembership_Guid is null";
            SchemaManipulator.ExecuteNonQuery(DatabaseType, cleanup);
        }

        /// <summary>
        /// Sets every null in the column to value. The table, column and value are concatenated
        /// into the SQL unquoted, so a string value has to include its own quotes. The default is
        /// 0.
        /// </summary>
        private void UpdateValueIfNull(string tableName, string columnName, string value = "0")
        {
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "Update " + tableName + " Set " + columnName + " = "+ value+ " where " + columnName + " is null");
        }

        /// <summary>
        /// Runs after the rights table has been rebuilt, so it deletes from the Guid-keyed version.
        /// </summary>
        private void OperatorGroupRights()
        {
            // The two placeholders are filled with the object types 57 and 27, so rights of both
            // types are deleted in one statement.
            const string deleteQuery = "delete from OperatorGroupRights where ObjectType in ({0},{1})";
            var classNameDelete = string.Format(deleteQuery, 57, 27);
            SchemaManipulator.ExecuteNonQuery(DatabaseType, classNameDelete);
        }
    }
}
