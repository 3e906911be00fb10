/*
 * Adds the Area and AreaBoundary tables when they are missing, creating each one's primary key and
 * foreign keys in the same CreateTable call. Each table is checked on its own, so a database that
 * already has Area still gets AreaBoundary, and running the step again leaves existing tables
 * untouched. Area is created first because AreaBoundary's foreign key points at Area.OID.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20171120 : DataDbUpdate
    {
        public override void Execute()
        {
            //Create Area table when it doesn't exists yet
            if (!SchemaManipulator.ExistingTable(DatabaseType, "Area"))
            {
                // OID alone forms the primary key below, and MaximumStayTimeTable_OID is the
                // column linked to Tidstabeller.
                var columns = new List<ColumnSetup>
                    {
                        new ColumnSetup("OID", ULDataType.Int),
                        new ColumnSetup("Navn", ULDataType.NVarChar(50), true),
                        new ColumnSetup("Oprettet", ULDataType.DateTime, true),
                        new ColumnSetup("Aendret", ULDataType.DateTime, true),
                        new ColumnSetup("MaximumStayTime", ULDataType.BigInt),
                        new ColumnSetup("MaximumStayTimeEnabled", ULDataType.Bit),
                        new ColumnSetup("MaximumStayTimeExcededAlarm", ULDataType.Bit),
                        new ColumnSetup("MaximumStayTimeTable_OID", ULDataType.Int, true),
                        new ColumnSetup("AntipassbackEnabled", ULDataType.Bit),
                        new ColumnSetup("AntipassbackLogging", ULDataType.Bit),
                        new ColumnSetup("AntipassbackInAreaView", ULDataType.Bit),
                        new ColumnSetup("AntipassbackAlarm", ULDataType.Bit),
                        new ColumnSetup("Note", ULDataType.NVarCharMax, true)
                    };
                var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("Area"), new[] { "OID" });
                // The two actions differ here, NoAction first and Cascade second, unlike the
                // Cascade pair used for AreaBoundary. The key name is built from the column name
                // MaximumStayTimeTable_OID, while AreaBoundary's names use the referenced table
                // names.
                var foreignKeySetups = new[]
                {
                    new ForeignKeySetup(ULForeignKeyAction.NoAction, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("Area", "MaximumStayTimeTable_OID"), "MaximumStayTimeTable_OID", "Tidstabeller", "OID")
                };
                // Tidstabeller must already exist with an OID column, because the foreign key is
                // created together with the table.
                SchemaManipulator.CreateTable(DatabaseType, "Area", columns, primaryKeySetup, foreignKeySetups);
            }

            //Create AreaBoundary table when it doesn't exists yet
            if (!SchemaManipulator.ExistingTable(DatabaseType, "AreaBoundary"))
            {
                var columns = new List<ColumnSetup>
                    {
                        new ColumnSetup("KPunkt_OID", ULDataType.Int),
                        new ColumnSetup("Area_OID", ULDataType.Int),
                        new ColumnSetup("InReaderAction", ULDataType.Int),
                        new ColumnSetup("OutReaderAction", ULDataType.Int)
                    };
                // The composite key lets one KPunkter row border several areas and one area have
                // several boundary points, but each pair can appear only once.
                var primaryKeySetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("AreaBoundary"), new[] { "KPunkt_OID", "Area_OID" });
                // Both links use Cascade for both actions, so boundary rows follow their Area or
                // KPunkter row rather than blocking changes to it.
                var foreignKeySetups = new[]
                {
                    new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("AreaBoundary", "Area"), "Area_OID", "Area", "OID"),
                    new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, ForeignKeySetup.GetDefaultName("AreaBoundary", "KPunkter"), "KPunkt_OID", "KPunkter", "OID")
                };
                // KPunkter must already exist for this foreign key, and Area exists by now, either
                // from the block above or from an earlier run.
                SchemaManipulator.CreateTable(DatabaseType, "AreaBoundary", columns, primaryKeySetup, foreignKeySetups);
            }
        }
    }
}
