/*
 * Renames the ModemOpsaetninger, Lokaliteter and LokalitetsForbindelser tables to ModemSetups,
 * Gateways and GatewayConnectors and renames their columns, then renames Operators.Changed to
 * Updated. Each table is renamed before its columns, so every RenameColumns call uses the new
 * table name. No existence check comes before any rename, so each step expects the old name to be
 * present.
 */
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190606 : DataDbUpdate
    {
        public override void Execute()
        {
            //Modernisation of names
            //ModemOpsaetninger
            SchemaManipulator.RenameTable(DatabaseType, "ModemOpsaetninger", "ModemSetups");
            var renamings = new List<ColumnRenaming>()
            {
                new ColumnRenaming("Navn", "Name"),
                new ColumnRenaming("Oprettet", "Created"),
                new ColumnRenaming("Aendret", "Updated"),
                new ColumnRenaming("InitialiseringsStreng", "InitializationString"),
                new ColumnRenaming("Editerbar", "Editable"),
            };
            // This uses ModemSetups rather than the old name because the table rename has already
            // run. The old name would address a table that no longer exists.
            SchemaManipulator.RenameColumns(DatabaseType, "ModemSetups", renamings);

            //Lokalitet => GateWay
            SchemaManipulator.RenameTable(DatabaseType, "Lokaliteter", "Gateways");
            // Each table gets a fresh list. Gateways and GatewayConnectors both have PollingAktiv
            // renamed to PollingActive, each in its own table.
            renamings = new List<ColumnRenaming>()
            {
                new ColumnRenaming("Navn", "Name"),
                new ColumnRenaming("Oprettet", "Created"),
                new ColumnRenaming("Aendret", "Updated"),
                new ColumnRenaming("PollingAktiv", "PollingActive"),
                new ColumnRenaming("PollingStartTid", "PollingStartTime"),
                new ColumnRenaming("PollingStopTid", "PollingEndTime"),
                new ColumnRenaming("PollingPauseTid", "PollingIntervalTime"),
                new ColumnRenaming("HeleDoegnet", "AllDay"),
                new ColumnRenaming("ModemTelefonNummer", "ModemPhoneNumber"),
                new ColumnRenaming("IPNummer", "HostName"),
                new ColumnRenaming("IPKrypteringsnoegle", "IPEncryptionKey"),
                new ColumnRenaming("LokalitetsForbindelse_OID", "ConnectionOID"),
            };
            SchemaManipulator.RenameColumns(DatabaseType, "Gateways", renamings);

            //LokalitetForbindelse => GateWayConnection
            SchemaManipulator.RenameTable(DatabaseType, "LokalitetsForbindelser", "GatewayConnectors");
            renamings = new List<ColumnRenaming>()
            {
                new ColumnRenaming("ForbindelsesMetode", "ConnectionMethod"),
                new ColumnRenaming("ModemOpsaetning_OID", "ModemSetupOID"),
                new ColumnRenaming("PollingAktiv", "PollingActive"),
                new ColumnRenaming("PollingMetode", "PollingMethod"),
            };
            SchemaManipulator.RenameColumns(DatabaseType, "GatewayConnectors", renamings);

            //operators
            renamings = new List<ColumnRenaming>()
            {
                new ColumnRenaming("Changed", "Updated"),
            };
            // Operators keeps its table name; only its Changed column is renamed, matching the
            // Updated name given to the other tables.
            SchemaManipulator.RenameColumns(DatabaseType, "Operators", renamings);
        }
    }
}
