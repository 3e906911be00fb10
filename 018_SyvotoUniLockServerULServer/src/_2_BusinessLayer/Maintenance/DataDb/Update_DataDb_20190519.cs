/*
 * Widens Security_V2.EncryptionKey to NVARCHAR(100), then rewrites every stored key as uppercase
 * hexadecimal, two digits per character, and saves each row back by its OID.
 */
using System;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190519 : DataDbUpdate
    {
        public override void Execute()
        {
            // This runs before the rewrite because the hex form doubles the length, so a key of up
            // to 50 characters still fits the 100-character column.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, @"ALTER TABLE [Security_V2] ALTER COLUMN [EncryptionKey] NVARCHAR(100)");
            IRawBaseTypeObjects bts;
            RawDataLayerWrapped.LoadBaseTypeObjects(out bts, 0x7f, DatabaseType, "Security_V2");
            foreach (var item in bts)
            {
                string encryptionKey = (string)item["EncryptionKey"];
                var sb = new StringBuilder();
                foreach (var c in encryptionKey)
                {
                    // Convert.ToByte throws OverflowException for any character above 255, which
                    // stops the update. For example, the key AB is stored as 4142.
                    byte chbyte = System.Convert.ToByte(c);
                    sb.Append(string.Format("{0:X2}", chbyte));
                }
                item["EncryptionKey"] = sb.ToString();

                IRawBaseTypeObject bt = item;
                RawDataLayerWrapped.SaveBaseTypeObject(ref bt, DatabaseType, "Security_V2", $"OID={item["OID"]}");
            }
        }
    }
}
