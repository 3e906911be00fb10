/*
 * Creates the Languages table, which holds a language of up to 16 characters for each combination
 * of operator OID and PC name of up to 64 characters, together with two bit flags, IsPc and
 * IsInstallPc.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

using ColumnSetup = Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation.ColumnSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    /// <summary>
    /// Opdaterer databasen med en tabel over sprog pr. operatør og PC
    /// </summary>
    internal class Update_DataDb_20130717 : DataDbUpdate
    {
        /// <summary>
        /// Execute databaseopdatering
        /// </summary>
        public override void Execute()
        {
            // All five columns are created with true as the third ColumnSetup argument. Tables
            // elsewhere pass false only for their key columns.
            List<ColumnSetup> colSetups;

            colSetups = new List<ColumnSetup>()
            {
                new ColumnSetup("Operator_OID", ULDataType.Int, true),
                new ColumnSetup("PcName", ULDataType.NVarChar(64), true),
                new ColumnSetup("Language", ULDataType.NVarChar(16), true),
                new ColumnSetup("IsPc", ULDataType.Bit, true),
                new ColumnSetup("IsInstallPc", ULDataType.Bit, true)
            };

            // No PrimaryKeySetup is passed here, so nothing in this update declares a key on
            // Operator_OID or PcName.
            SchemaManipulator.CreateTable(DatabaseType, "Languages", colSetups);
        }
    }
}
