/*
 * Calls the inherited AddGuidUniqueIdentifierToTable for the Guid column of Area, then adds
 * EventCause_Guid, Person_Guid and Area_Guid as unique-identifier columns to AreaMonitoringState.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190521 : DataDbUpdate
    {
        public override void Execute()
        {
            AddGuidUniqueIdentifierToTable("Area", "Guid");

            string[] columns = { "EventCause_Guid", "Person_Guid", "Area_Guid" };
            foreach (string column in columns)
            {
                // Each column is added only when absent, so a column that is already present is
                // skipped and the others are still added.
                if (!SchemaManipulator.ExistingColumn(DatabaseType, "AreaMonitoringState", column))
                {
                    SchemaManipulator.AddColumns(DatabaseType, "AreaMonitoringState", new[]
                    {
                        new ColumnSetup(column, ULDataType.UniqueIdentifier, true),
                    });
                }
            }
        }
    }
}
