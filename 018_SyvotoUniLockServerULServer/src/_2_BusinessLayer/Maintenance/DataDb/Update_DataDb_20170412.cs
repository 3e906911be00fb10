/*
 * Rebuilds the keys of the LogSoegninger and LogSoegeParametre tables around a renamed column.
 * Rows are deleted from both tables first. Then the foreign key and both primary keys are dropped
 * so that OperatorOID in LogSoegninger can be renamed to ProgramSetupOID. Finally, the primary
 * keys and the foreign key from LogSoegeParametre to LogSoegninger are added again.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20170412 : DataDbUpdate
    {
        public override void Execute()
        {
            // LogSoegeParametre rows are deleted before LogSoegninger rows while the foreign key
            // between them still exists, so child rows go before the parent rows they reference.
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "LogSoegeParametre", string.Empty);
            RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "LogSoegninger", string.Empty);
            SchemaManipulator.DropForeignKeys(DatabaseType, "LogSoegeParametre",
                "FK_LogSearchParameters_LogSearchSettings");
            SchemaManipulator.DropPrimaryKey(DatabaseType, "LogSoegeParametre");
            SchemaManipulator.DropPrimaryKey(DatabaseType, "LogSoegninger");
            ColumnRenaming columnRenaming = new ColumnRenaming("OperatorOID", "ProgramSetupOID");
            SchemaManipulator.RenameColumns(DatabaseType, "LogSoegninger", columnRenaming);
            PrimaryKeySetup primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LogSoegninger"), "OID");
            SchemaManipulator.AddPrimaryKey(DatabaseType, "LogSoegninger", primaryKey);
            primaryKey = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("LogSoegeParametre"), new List<string> { "LogSoegningOID", "LogParameterID" });
            SchemaManipulator.AddPrimaryKey(DatabaseType, "LogSoegeParametre", primaryKey);
            // The foreign key is added last because it references LogSoegninger.OID, which must
            // already carry the new primary key.
            ForeignKeySetup foreignKey = new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.NoAction,
                ForeignKeySetup.GetDefaultName("LogSoegeParametre", "LogSoegninger"), "LogSoegningOID", "LogSoegninger", "OID");
            SchemaManipulator.AddForeignKeys(DatabaseType, "LogSoegeParametre", new[] { foreignKey });
        }
    }
}
