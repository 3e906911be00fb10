using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Tabellen for pollerbeskeder udvides med operatørens OID og navn samt computernavnet
    /// </summary>
    internal class Update_DataDb_20140425 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // The columns are nullable, so existing messages get null for the operator and
            // computer.
            List<ColumnSetup> colSetups;

            // Vi indsætter kolonnerne

            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("OperatorOID", ULDataType.Int, true),
                new ColumnSetup("OperatorName", ULDataType.NVarChar(255), true),
                new ColumnSetup("ComputerName", ULDataType.NVarChar(255), true)
            };

            // PollerMessage is created by the 20140203 step, so this step must run after it.
            SchemaManipulator.AddColumns(DatabaseType, "PollerMessage", colSetups);
        }
    }
}
