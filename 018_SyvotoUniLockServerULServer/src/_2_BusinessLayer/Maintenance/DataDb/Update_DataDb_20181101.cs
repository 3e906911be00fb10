/*
 * Upgrades a database from the old operator and operator-right tables to new tables for operators,
 * operator groups, group rights and group membership, and reshapes several related tables. Execute
 * runs only while the old operator table exists. It reads every old operator and right into memory
 * and creates the four new tables. SaveOperatorGroupsAndOperators then copies each operator under
 * its old OID and gives each non-administrator a group of its own, holding its translated rights
 * and a membership row. After that the module-enabler table is renamed and keyed, GeneralElement
 * and Languages get new column rules and primary keys, OperatorImportInformation is created, and
 * the old tables are dropped last. All steps share the inherited DatabaseType, SchemaManipulator
 * and RawDataLayerWrapped, and their order matters because later steps read the schemas of, or
 * hold foreign keys to, tables made by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Db;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181101 : DataDbUpdate
    {
        /// <summary>
        /// Names ending in Dk are old table and column names that are read or renamed here, names
        /// ending in Uk belong to the new tables, and names with neither suffix are used on both
        /// sides.
        /// </summary>
        private const string TableOperatorsDk = "Operatoerer";

        private const string TableOperatorRightsDk = "OperatoerRettigheder";

        private const string TableOperatorGroups = "OperatorGroups";

        private const string ColumnOid = "OID";

        private const string ColumnNameUk = "Name";

        private const string ColumnCreatedUk = "Created";

        private const string ColumnChangedUk = "Changed";

        private const string ColumnNote = "Note";

        private const string TableOperatorsUk = "Operators";

        private const string ColumnOperatorGroupOidUk = "OperatorGroup_OID";

        private const string ColumnOperatorOidDk = "Operatoer_OID";

        private const string ColumnLoginNameUk = "LoginName";

        private const string ColumnPasswordUk = "Password";

        private const string ColumnAdministrator = "Administrator";

        private const string ColumnAdministratorRights = "AdministratorRights";

        private const string ColumnAutoLogoutDelayUk = "AutoLogoutDelay";

        private const string ColumnAutoLogoutEnabledUk = "AutoLogoutEnabled";

        private const string TableOperatorGroupRightsUk = "OperatorGroupRights";

        private const string ColumnObjectTypeUk = "ObjectType";

        private const string ColumnSubObjectTypeUk = "SubObjectType";

        private const string ColumnAccessRightUk = "AccessRight";

        private const string TableOperatorGroupMembership = "OperatorGroupMembership";

        private const string ColumnPriority = "Priority";

        private const string ColumnOperatorOidUk = "Operator_OID";

        private const string ColumnNameDk = "Navn";

        private const string ColumnCreatedDk = "Oprettet";

        private const string ColumnLoginNameDk = "LogIndNavn";

        private const string ColumnPasswordDk = "AdgangsKode";

        private const string ColumnAutoLogoutEnabledDk = "AutoLogudTidEnabled";

        private const string ColumnAutoLogoutDelayDk = "AutoLogudTid";

        private const string ColumnSubObjectTypeDk = "UnderObjektType";

        private const string ColumnAccessRightDk = "Rettighed";

        /// <summary>
        /// Format for the name of the group made for each non-administrator operator; the
        /// operator's old name fills the placeholder.
        /// </summary>
        private const string GroupHeader = "Gruppe - {0}";

        private const string TableOperatorModuleEnablerName = "OperatorModuleEnablerName";

        private const string ColumnOperatorName = "OperatorName";

        private const string TableGeneralElement = "GeneralElement";

        private const string ColumnGeneralElementType = "GeneralElementType";

        private const string TableLanguages = "Languages";

        private const string ColumnPCName = "PcName";

        private const string ColumnIsPC = "IsPc";

        private const string TableOperatorImportInformation = "OperatorImportInformation";

        /// <summary>
        /// Same text as ColumnOperatorOidUk; this one is used for tables that are renamed or
        /// altered in place, and for OperatorImportInformation.
        /// </summary>
        private const string ColumnOperatorOid = "Operator_OID";

        private const string ColumnOperatorType = "OperatorType";

        private const string ColumnExternalId = "ExternalId";

        private const string ColumnProgramCreator = "ProgramCreator";

        private const string ColumnOperatorCreator = "OperatorCreator";

        /// <summary>
        /// Object type used when loading old operators and when building new operator and
        /// membership rows; old rights carrying this object type are written as two group-right
        /// rows.
        /// </summary>
        private const uint ObjectTypeOperator = 27;

        /// <summary>
        /// Object type used when loading old rights and when building new group-right rows.
        /// </summary>
        private const uint ObjectTypeOperatorRight = 30;

        /// <summary>
        /// The four create steps must run before SaveOperatorGroupsAndOperators, which reads their
        /// column lists and writes rows into them. Groups and operators are created before rights,
        /// membership and import information, whose foreign keys point at them.
        /// </summary>
        public override void Execute()
        {
            IRawBaseTypeObjects rawOldOperators, rawOldOperatorRights;
            // The whole upgrade runs only while the old operator table still exists, and that
            // table is dropped only after every step below has run, so a run that fails part-way
            // leaves the old operators and rights in place and a second run finds it gone only
            // after a complete upgrade.
            if (SchemaManipulator.ExistingTable(DatabaseType, TableOperatorsDk))
            {
                //Get Operators and Operator rights.
                LoadOperatorsAndOperatorRights(out rawOldOperators, out rawOldOperatorRights);
                
                //Create Operator Groups
                CreateTableOperatorGroups();

                //Create Operators
                CreateTableOperators();

                //Create Operator Group Rights
                CreateTableOperatorGroupRights();

                //Create Operator Group Membership
                CreateTableOperatorGroupMembership();

                //Save Operator Groups and Operators
                SaveOperatorGroupsAndOperators(rawOldOperators, rawOldOperatorRights);

                //Modify OperatorModuleEnablerName
                RenameAndModifyTableOperatorModuleEnablerName();

                //Modify GeneralElement
                ModifyTableGeneralElement();

                //Modify Languages
                ModifyTableLanguages();

                //Create OperatorImportInformation
                CreateTableOperatorImportInformation();

                // The old tables go last; until here their rows are the only stored copy.
                SchemaManipulator.DropTable(DatabaseType, TableOperatorsDk);
                SchemaManipulator.DropTable(DatabaseType, TableOperatorRightsDk);
            }
        }

        /// <summary>
        /// Reads every old operator and operator right into memory. The old tables are dropped by
        /// Execute only after the upgrade has finished.
        /// </summary>
        private void LoadOperatorsAndOperatorRights(out IRawBaseTypeObjects rawOldOperators, out IRawBaseTypeObjects rawOldOperatorRights)
        {
            // Old operators are loaded with OID as the last argument and old rights with null
            // there; both lists stay in memory only until SaveOperatorGroupsAndOperators has used
            // them.
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldOperators, ObjectTypeOperator, DatabaseType, TableOperatorsDk, null, ColumnOid);

            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOldOperatorRights, ObjectTypeOperatorRight, DatabaseType, TableOperatorRightsDk, null, null);
        }

        private void CreateTableOperatorGroups()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOid, ULDataType.BigInt, false),
                new ColumnSetup(ColumnNameUk, ULDataType.NVarChar(50)),
                new ColumnSetup(ColumnCreatedUk, ULDataType.DateTime),
                new ColumnSetup(ColumnChangedUk, ULDataType.DateTime),
                new ColumnSetup(ColumnNote, ULDataType.NVarCharMax)
            };
            // The key is OID alone. SaveOperatorGroupsAndOperators sets no OID on a new group
            // itself; it reads the OID back after saving.
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorGroups), new List<string> { ColumnOid });
            SchemaManipulator.CreateTable(DatabaseType, TableOperatorGroups, columns, primaryKey);

            // Beside the key, OID gets an ascending index and Name a descending one.
            IndexSetup oidIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorGroups, ColumnOid), ULIndexKeyType.ASCVarchar, ColumnOid);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorGroups, oidIndex);
            IndexSetup nameIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorGroups, ColumnNameUk), ULIndexKeyType.DESCVarchar, ColumnNameUk);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorGroups, nameIndex);
        }

        private void CreateTableOperators()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOid, ULDataType.BigInt, false),
                new ColumnSetup(ColumnNameUk, ULDataType.NVarChar(50)),
                new ColumnSetup(ColumnCreatedUk, ULDataType.DateTime),
                new ColumnSetup(ColumnChangedUk, ULDataType.DateTime),
                new ColumnSetup(ColumnNote, ULDataType.NVarCharMax),
                new ColumnSetup(ColumnLoginNameUk, ULDataType.NVarChar(50)),
                new ColumnSetup(ColumnPasswordUk, ULDataType.NVarChar(50)),
                new ColumnSetup(ColumnAdministrator, ULDataType.Bit),
                new ColumnSetup(ColumnAdministratorRights, ULDataType.Bit),
                new ColumnSetup(ColumnAutoLogoutEnabledUk, ULDataType.Bit),
                new ColumnSetup(ColumnAutoLogoutDelayUk, ULDataType.Int)
            };
            // OID is copied unchanged from the old operator rows, so the old OIDs must be distinct
            // to fit this key.
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorsUk), new List<string> { ColumnOid });
            SchemaManipulator.CreateTable(DatabaseType, TableOperatorsUk, columns, primaryKey);

            IndexSetup oidIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorsUk, ColumnOid), ULIndexKeyType.ASCVarchar, ColumnOid);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorsUk, oidIndex);
            IndexSetup nameIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorsUk, ColumnNameUk), ULIndexKeyType.DESCVarchar, ColumnNameUk);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorsUk, nameIndex);
            // Login names get their own descending index next to the OID and Name indexes.
            IndexSetup loginNameIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorsUk, ColumnLoginNameUk), ULIndexKeyType.DESCVarchar, ColumnLoginNameUk);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorsUk, loginNameIndex);
        }

        private void CreateTableOperatorGroupRights()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOperatorGroupOidUk, ULDataType.BigInt, false),
                new ColumnSetup(ColumnObjectTypeUk, ULDataType.Int, false),
                new ColumnSetup(ColumnSubObjectTypeUk, ULDataType.Int, false),
                new ColumnSetup(ColumnAccessRightUk, ULDataType.SmallInt)
            };
            // Within one group the key allows one row per pair of ObjectType and SubObjectType;
            // the two rows written for one old operator-type right differ in one of these, so they
            // do not collide.
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorGroupRightsUk), new List<string> { ColumnOperatorGroupOidUk, ColumnObjectTypeUk, ColumnSubObjectTypeUk });
            // A rights row can only name an existing group OID, which is why each group is saved
            // before its rights.
            ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Restrict, ForeignKeySetup.GetDefaultName(TableOperatorGroupRightsUk, TableOperatorGroups), ColumnOperatorGroupOidUk, TableOperatorGroups, ColumnOid);
            SchemaManipulator.CreateTable(DatabaseType, TableOperatorGroupRightsUk, columns, primaryKey, foreignKey);
        }

        private void CreateTableOperatorGroupMembership()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup(ColumnOperatorOidUk, ULDataType.BigInt, false),
                new ColumnSetup(ColumnPriority, ULDataType.Int, false),
                new ColumnSetup(ColumnOperatorGroupOidUk, ULDataType.BigInt)
            };
            // The key on operator and priority lets one operator sit in several groups at
            // different priorities; this upgrade writes only priority 0.
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorGroupMembership), new List<string> { ColumnOperatorOidUk, ColumnPriority });
            // The group key uses Cascade as its first action, while every other foreign key in
            // this upgrade uses Restrict for both.
            List<ForeignKeySetup> foreignKeys = new List<ForeignKeySetup>
            {
                new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Restrict, ForeignKeySetup.GetDefaultName(TableOperatorGroupMembership, TableOperatorsUk), ColumnOperatorOidUk, TableOperatorsUk, ColumnOid),
                new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Restrict, ForeignKeySetup.GetDefaultName(TableOperatorGroupMembership, TableOperatorGroups), ColumnOperatorGroupOidUk, TableOperatorGroups, ColumnOid)
            };
            SchemaManipulator.CreateTable(DatabaseType, TableOperatorGroupMembership, columns, primaryKey, foreignKeys);

            IndexSetup operatorOidIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorGroupMembership, ColumnOperatorOidUk), ULIndexKeyType.ASCVarchar, ColumnOperatorOidUk);
            SchemaManipulator.AddIndexes(DatabaseType, TableOperatorGroupMembership, operatorOidIndex);
        }

        private void SaveOperatorGroupsAndOperators(IRawBaseTypeObjects rawOldOperators, IRawBaseTypeObjects rawOldOperatorRights)
        {
            // The column lists of the just-created tables give each new row its set of columns, so
            // these tables must already exist when this runs.
            RawDataLayerWrapped.GetSchema(out List<string> newOperatorColumns, DatabaseType, TableOperatorsUk);
            RawDataLayerWrapped.GetSchema(out List<string> newOperatorGroupColumns, DatabaseType, TableOperatorGroups);
            RawDataLayerWrapped.GetSchema(out List<string> newOperatorGroupRightColumns, DatabaseType, TableOperatorGroupRightsUk);
            RawDataLayerWrapped.GetSchema(out List<string> newOperatorGroupMembershipColumns, DatabaseType, TableOperatorGroupMembership);

            foreach (IRawBaseTypeObject rawOldOperator in rawOldOperators)
            {
                // A null flag counts as false; if either flag is true the operator is only copied,
                // with no group, rights or membership.
                bool administrator = (bool?)rawOldOperator[ColumnAdministrator] ?? false;
                bool administratorRight = (bool?)rawOldOperator[ColumnAdministratorRights] ?? false;

                // Created keeps the old value, while Changed is stamped with the local time of the
                // upgrade.
                IRawBaseTypeObject newOperator = new RawBaseTypeObject(ObjectTypeOperator, newOperatorColumns)
                {
                    [ColumnOid] = rawOldOperator[ColumnOid],
                    [ColumnNameUk] = rawOldOperator[ColumnNameDk],
                    [ColumnCreatedUk] = rawOldOperator[ColumnCreatedDk],
                    [ColumnChangedUk] = DateTime.Now,
                    [ColumnNote] = rawOldOperator[ColumnNote],
                    [ColumnLoginNameUk] = rawOldOperator[ColumnLoginNameDk],
                    [ColumnPasswordUk] = rawOldOperator[ColumnPasswordDk],
                    [ColumnAdministrator] = rawOldOperator[ColumnAdministrator],
                    [ColumnAdministratorRights] = rawOldOperator[ColumnAdministratorRights],
                    [ColumnAutoLogoutEnabledUk] = rawOldOperator[ColumnAutoLogoutEnabledDk],
                    [ColumnAutoLogoutDelayUk] = rawOldOperator[ColumnAutoLogoutDelayDk]
                };
                RawDataLayerWrapped.SaveBaseTypeObject(newOperator, DatabaseType, TableOperatorsUk);

                // Only non-administrators get a group of their own, together with their translated
                // old rights and a membership row.
                if (!administrator && !administratorRight)
                {
                    // The group is built with the literal object type 57 and only a name. For
                    // example, a 45-character operator name becomes 54 characters after the
                    // 9-character "Gruppe - " prefix and is cut to 50 by Truncate(50) to fit the
                    // Name column.
                    IRawBaseTypeObject newOperatorGroup = new RawBaseTypeObject(57u, newOperatorGroupColumns)
                    {
                        [ColumnNameUk] = string.Format(GroupHeader, rawOldOperator[ColumnNameDk]).Truncate(50)
                    };
                    // The group is saved through the ref overload, and its OID is read from it
                    // afterwards for the rights and membership rows.
                    RawDataLayerWrapped.SaveBaseTypeObject(ref newOperatorGroup, DatabaseType, TableOperatorGroups);

                    // object.Equals matches only values of the same boxed type, so a boxed long 5
                    // does not equal a boxed int 5. Each operator scans the whole rights list.
                    foreach (IRawBaseTypeObject rawOldOperatorRight in rawOldOperatorRights.Where(o => Equals(o[ColumnOperatorOidDk], rawOldOperator[ColumnOid])))
                    {
                        IRawBaseTypeObject newOperatorGroupRight = new RawBaseTypeObject(ObjectTypeOperatorRight, newOperatorGroupRightColumns);
                        // The old right is read under the column name ObjectType, which both
                        // tables share; the (int) cast unboxes, so the stored value must be a
                        // boxed int. The int is compared with the uint constant after both are
                        // widened to long.
                        if ((int)rawOldOperatorRight[ColumnObjectTypeUk] == ObjectTypeOperator)
                        {
                            //Special case subObjectType 19
                            if ((int)rawOldOperatorRight[ColumnSubObjectTypeDk] == 19)
                            {
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnObjectTypeUk] = 57;
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnSubObjectTypeUk] = 303;
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnAccessRightUk] = rawOldOperatorRight[ColumnAccessRightDk];
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnOperatorGroupOidUk] = newOperatorGroup[ColumnOid];
                                RawDataLayerWrapped.SaveBaseTypeObject(newOperatorGroupRight, DatabaseType, TableOperatorGroupRightsUk);
                                newOperatorGroupRight = new RawBaseTypeObject(ObjectTypeOperatorRight, newOperatorGroupRightColumns) { [ColumnObjectTypeUk] = 57 };
                            }
                            else
                            {
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnObjectTypeUk] = 57;
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnSubObjectTypeUk] = rawOldOperatorRight[ColumnSubObjectTypeDk];
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnAccessRightUk] = rawOldOperatorRight[ColumnAccessRightDk];
                                ((IDictionary<string, object>)newOperatorGroupRight)[ColumnOperatorGroupOidUk] = newOperatorGroup[ColumnOid];
                                RawDataLayerWrapped.SaveBaseTypeObject(newOperatorGroupRight, DatabaseType, TableOperatorGroupRightsUk);
                                newOperatorGroupRight = new RawBaseTypeObject(ObjectTypeOperatorRight, newOperatorGroupRightColumns) { [ColumnObjectTypeUk] = rawOldOperatorRight[ColumnObjectTypeUk] };
                            }
                        }
                        else
                        {
                            ((IDictionary<string, object>)newOperatorGroupRight)[ColumnObjectTypeUk] = rawOldOperatorRight[ColumnObjectTypeUk];
                        }

                        ((IDictionary<string, object>)newOperatorGroupRight)[ColumnSubObjectTypeUk] = rawOldOperatorRight[ColumnSubObjectTypeDk];
                        ((IDictionary<string, object>)newOperatorGroupRight)[ColumnAccessRightUk] = rawOldOperatorRight[ColumnAccessRightDk];
                        ((IDictionary<string, object>)newOperatorGroupRight)[ColumnOperatorGroupOidUk] = newOperatorGroup[ColumnOid];
                        // Shared tail for every branch: the old sub type, the access right and the
                        // group OID are written and the row is saved. Operator-type rights thus
                        // end as two rows and all others as one.
                        RawDataLayerWrapped.SaveBaseTypeObject(newOperatorGroupRight, DatabaseType, TableOperatorGroupRightsUk);
                    }

                    //Create Operator in Group
                    IRawBaseTypeObject operatorInGroup = new RawBaseTypeObject(ObjectTypeOperator, newOperatorGroupMembershipColumns)
                    {
                        [ColumnOperatorOidUk] = rawOldOperator[ColumnOid],
                        [ColumnOperatorGroupOidUk] = newOperatorGroup[ColumnOid],
                        [ColumnPriority] = 0
                    };
                    // Priority 0 ties the operator to its own group; being the only membership
                    // written for the operator, it fits the key on operator and priority.
                    RawDataLayerWrapped.SaveBaseTypeObject(operatorInGroup, DatabaseType, TableOperatorGroupMembership);
                }
            }
        }

        /// <summary>
        /// Nulls are replaced first, because the column is then made not null and becomes the
        /// primary key: the first null name becomes the empty string and any further ones their
        /// number among the null names, so they do not share one key.
        /// </summary>
        private void RenameAndModifyTableOperatorModuleEnablerName()
        {
            //Fix nulls in old column OperatoerNavn, before setting it to Not Null
            SchemaManipulator.ExecuteNonQuery(DatabaseType, @"WITH NullNames AS (SELECT OperatoerNavn, ROW_NUMBER() OVER (ORDER BY OID) AS Nr FROM OperatoerAdgangskodeOprettet WHERE OperatoerNavn is null) UPDATE NullNames SET OperatoerNavn = CASE Nr WHEN 1 THEN '' ELSE CAST(Nr AS NVARCHAR(50)) END");

            //Rename
            SchemaManipulator.RenameTable(DatabaseType, "OperatoerAdgangskodeOprettet", TableOperatorModuleEnablerName);
            // The column renames address the table by its new name, so they must follow
            // RenameTable. The old OID becomes Operator_OID and is then altered to BigInt.
            SchemaManipulator.RenameColumns(DatabaseType, TableOperatorModuleEnablerName, new ColumnRenaming(ColumnOid, ColumnOperatorOid),
                new ColumnRenaming("OperatoerNavn", ColumnOperatorName),
                new ColumnRenaming("OprettelsesDato", "EnablingDate"));

            //Modify columns
            SchemaManipulator.AlterColumns(DatabaseType, TableOperatorModuleEnablerName, new ColumnAlter(ColumnOperatorOid, ULDataType.BigInt),
                                                                                          new ColumnAlter(ColumnOperatorName, false));

            //Add primary key and index
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorModuleEnablerName), new List<string> { ColumnOperatorName });
            // The key makes OperatorName unique, which is why the null names were given distinct
            // values before the column became not null.
            SchemaManipulator.AddPrimaryKey(DatabaseType, TableOperatorModuleEnablerName, primaryKey);
        }

        private void ModifyTableGeneralElement()
        {
            // Rows whose GeneralElementType is 4 are deleted before the columns change and before
            // that column becomes the key.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, TableGeneralElement, ColumnGeneralElementType, 4);

            //Drop and rename columns
            SchemaManipulator.DropColumns(DatabaseType, TableGeneralElement, "UserField");
            // Navn becomes Description and TekstValue becomes TextValue, after UserField is
            // dropped.
            SchemaManipulator.RenameColumns(DatabaseType, TableGeneralElement, new ColumnRenaming("TekstValue", "TextValue"), new ColumnRenaming(ColumnNameDk, "Description"));

            //Modify columns
            SchemaManipulator.AlterColumns(DatabaseType, TableGeneralElement, new ColumnAlter(ColumnGeneralElementType, false), new ColumnAlter("NumberValue", true));

            //Add primary key
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableGeneralElement), new List<string> { ColumnGeneralElementType });
            // Keying on GeneralElementType alone allows at most one row per type value from now
            // on.
            SchemaManipulator.AddPrimaryKey(DatabaseType, TableGeneralElement, primaryKey);
        }

        private void ModifyTableLanguages()
        {
            //Modify columns
            SchemaManipulator.AlterColumns(DatabaseType, TableLanguages, new ColumnAlter(ColumnOperatorOid, ULDataType.BigInt, false), new ColumnAlter(ColumnPCName, false), new ColumnAlter(ColumnIsPC, false));

            //Add primary key
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableLanguages), new List<string> { ColumnIsPC, ColumnOperatorOid, ColumnPCName });
            // The key is the triple IsPc, Operator_OID and PcName, so each combination may occur
            // only once.
            SchemaManipulator.AddPrimaryKey(DatabaseType, TableLanguages, primaryKey);
        }

        private void CreateTableOperatorImportInformation()
        {
            {
                List<ColumnSetup> columns = new List<ColumnSetup>
                {
                    new ColumnSetup(ColumnOperatorOid, ULDataType.BigInt, false),
                    new ColumnSetup(ColumnProgramCreator, ULDataType.Int),
                    new ColumnSetup(ColumnOperatorCreator, ULDataType.BigInt),
                    new ColumnSetup(ColumnOperatorType, ULDataType.Int),
                    new ColumnSetup(ColumnExternalId, ULDataType.NVarChar(50))
                };
                // This overload takes the single key column directly, allowing at most one
                // import-information row per operator.
                PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName(TableOperatorImportInformation), ColumnOperatorOid);
                // Import rows can only name operators that exist in the new Operators table, which
                // is created and filled earlier in Execute.
                ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.Restrict, ULForeignKeyAction.Restrict, ForeignKeySetup.GetDefaultName(TableOperatorImportInformation, TableOperatorsUk), ColumnOperatorOid, TableOperatorsUk, ColumnOid);
                SchemaManipulator.CreateTable(DatabaseType, TableOperatorImportInformation, columns, primaryKey, foreignKey);

                // An ascending index on Operator_OID is added alongside the primary key on the
                // same column.
                IndexSetup operatorOidIndex = new IndexSetup(IndexSetup.GetDefaultName(TableOperatorImportInformation, ColumnOperatorOid), ULIndexKeyType.ASCVarchar, ColumnOperatorOid);
                SchemaManipulator.AddIndexes(DatabaseType, TableOperatorImportInformation, operatorOidIndex);
            }
        }
    }
}
