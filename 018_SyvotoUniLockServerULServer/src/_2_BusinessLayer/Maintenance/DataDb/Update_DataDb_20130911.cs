using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;
using PrimaryKeySetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.PrimaryKeySetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, der gemmer en liste over brugerkonti til poller
    /// </summary>
    internal class Update_DataDb_20130911 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // DomainName allows 255 characters, while Username and Password allow only 50.
            List<ColumnSetup> colSetups;

            // Opret tabellen, der skal indeholde listen over brugerkonti
            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OID", ULDataType.Int, false),
                new ColumnSetup("DomainName", ULDataType.NVarChar(255), true),
                new ColumnSetup("Username", ULDataType.NVarChar(50), true),
                new ColumnSetup("Password", ULDataType.NVarChar(50), true),
                new ColumnSetup("ProgramFunction", ULDataType.Int, true)
            };

            // Primærnøgle
            PrimaryKeySetup pkSetup = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("PollerUserAccount"), "OID");

            // The key name is taken from GetDefaultName for the table, so it follows the same
            // pattern as the other keyed tables.
            SchemaManipulator.CreateTable(DatabaseType, "PollerUserAccount", colSetups, pkSetup);
        }
    }
}
