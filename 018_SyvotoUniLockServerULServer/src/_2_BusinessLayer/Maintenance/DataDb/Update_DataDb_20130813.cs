using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Udvider databasen med mulighed for autobackup. Det er de samme typer af informationer, som bruges til den manuelle backup. Ud over de to standardtabeller er der tilknyttet ugeindstillinger og intervalindstillinger
    /// </summary>
    internal class Update_DataDb_20130813 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // The same variable is reassigned for each table, and each CreateTable call uses the
            // list as it stands at that moment.
            List<ColumnSetup> colSetups;

            // Opret hovedtabellen først
            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false),
                new ColumnSetup("Navn", ULDataType.NVarChar(50), true),
                new ColumnSetup("Oprettet", ULDataType.DateTime, true),
                new ColumnSetup("Aendret", ULDataType.DateTime, true),
                new ColumnSetup("Active", ULDataType.Bit, true),
                new ColumnSetup("BackupType", ULDataType.Int, true),
                new ColumnSetup("BackupTime", ULDataType.DateTime, true),
                new ColumnSetup("NextTryTime", ULDataType.DateTime, true),
                new ColumnSetup("LastTryTime", ULDataType.DateTime, true),
                new ColumnSetup("LastStatus", ULDataType.Int, true),
                new ColumnSetup("LastBackupName", ULDataType.NVarChar(300), true),
                new ColumnSetup("NumberOfBackups", ULDataType.Int, true),
                new ColumnSetup("Username", ULDataType.NVarChar(50), true),
                new ColumnSetup("Password", ULDataType.NVarChar(50), true),
                new ColumnSetup("BackupSubfolders", ULDataType.Bit, true),
                new ColumnSetup("UseCustomPath", ULDataType.Bit, true),
                new ColumnSetup("CustomPath", ULDataType.NVarChar(300), true),
                new ColumnSetup("DontBackupLog", ULDataType.Bit, true)
            };

            // No primary key is given, unlike the picture-folder and poller-account tables.
            SchemaManipulator.CreateTable(DatabaseType, "AutoBackupSettings", colSetups);

            // Derefter skal vi bruge ugeindstillingerne

            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("AutoBackup_OID", ULDataType.Int, false),
                new ColumnSetup("Weekdays", ULDataType.Int, true)
            };

            // AutoBackup_OID is the only required column. It links a row to AutoBackupSettings,
            // but only by value, because no key is declared.
            SchemaManipulator.CreateTable(DatabaseType, "AutoBackupDaily", colSetups);
            
            // Og til slut skal intervalindstillingen bruges

            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("AutoBackup_OID", ULDataType.Int, false),
                new ColumnSetup("DaysBetweenBackups", ULDataType.Int, true)
            };

            // This has the same shape as AutoBackupDaily: one required AutoBackup_OID column and
            // one nullable setting.
            SchemaManipulator.CreateTable(DatabaseType, "AutoBackupInterval", colSetups);

            // Så skal der lige opdateres med en feltmulighed mere i den manuelle backup

            ColumnSetup colSetup = new ColumnSetup("BackupSubfolders", ULDataType.Bit, true);
            // Existing manual backup rows get null in BackupSubfolders, because the column is
            // nullable.
            SchemaManipulator.AddColumns(DatabaseType, "DatabaseBackupSettings", colSetup);
        }
    }
}
