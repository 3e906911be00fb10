/*
 * Creates the PollerMessage table. Its columns hold a message type, the OIDs of an object, a
 * locality, a KPunkt and a second object, an object name of up to 25 characters and a BigInt
 * KeyCode.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen til en struktur, der gemmer pollerbeskeder
    /// </summary>
    internal class Update_DataDb_20140203 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            List<ColumnSetup> colSetups;

            // Opret tabellen, der indeholder pollerbeskederne
            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("MessageType", ULDataType.Int, true),
                new ColumnSetup("ObjectOID", ULDataType.Int, true),
                new ColumnSetup("ObjectName", ULDataType.NVarChar(25), true),
                new ColumnSetup("LocalityOID", ULDataType.Int, true),
                new ColumnSetup("KPunktOID", ULDataType.Int, true),
                new ColumnSetup("SecondOID", ULDataType.Int, true),
                new ColumnSetup("KeyCode", ULDataType.BigInt, true)
            };

            // No PrimaryKeySetup is passed, so this update declares no key. Update_DataDb_20140425
            // later adds nullable OperatorOID, OperatorName and ComputerName columns to this table
            // through AddColumns.
            SchemaManipulator.CreateTable(DatabaseType, "PollerMessage", colSetups);
        }
    }
}
