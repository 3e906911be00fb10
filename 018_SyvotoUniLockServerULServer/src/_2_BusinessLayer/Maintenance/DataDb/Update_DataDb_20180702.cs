/*
 * Widens Username and Password in PollerUserAccount to NVARCHAR(250). It then loads one account
 * row and encrypts its username and password with ULEncryption.EncryptWithUniLockKey. Next it
 * deletes the table's rows and writes the account back eleven times, once for each ProgramFunction
 * from 1 to 11. If the load does not succeed, only the column widening takes effect.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20180702 : DataDbUpdate

    {
        public override void Execute()
        {
            // The columns are widened before any encrypted values are written into them.
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE [PollerUserAccount] ALTER COLUMN [Username] NVARCHAR(250)");
            SchemaManipulator.ExecuteNonQuery(DatabaseType, "ALTER TABLE [PollerUserAccount] ALTER COLUMN [Password] NVARCHAR(250)");

            IRawBaseTypeObject rawIRawBaseTypeObject;
            var result = RawDataLayerWrapped.LoadBaseTypeObject(out rawIRawBaseTypeObject, 101, DatabaseType, "PollerUserAccount");
            if (result.IsOk)
            {
                var rawPuaOld = (RawBaseTypeObject)rawIRawBaseTypeObject;
                var username = (string)rawPuaOld["Username"];
                var password = (string)rawPuaOld["Password"];
                var usernameEncrypted = ULEncryption.EncryptWithUniLockKey(username, true);
                var passwordEncrypted = ULEncryption.EncryptWithUniLockKey(password, true);

                List<string> columns;
                RawDataLayerWrapped.GetSchema(out columns, DatabaseType, "PollerUserAccount");
                // The old OID is the start of the run of new OIDs; the cast needs the column to
                // come back as an int.
                var newOid = (int)rawPuaOld["OID"];
                var rawPuaNew = new RawBaseTypeObject(101, columns)
                {
                    ["OID"] = newOid,
                    ["DomainName"] = rawPuaOld["DomainName"],
                    ["Username"] = usernameEncrypted,
                    ["Password"] = passwordEncrypted,
                    ["ExternalFolderEnabled"] = rawPuaOld["ExternalFolderEnabled"],
                };

                //delete all old
                RawDataLayerWrapped.DeleteBaseTypeObjects(DatabaseType, "PollerUserAccount", "");

                // Eleven rows are written. For example, an old OID of 4 gives OIDs 4 through 14
                // with ProgramFunction 1 through 11.
                for (var programFunction = 1; programFunction <= 11; programFunction++)
                {
                    // The post-increment gives the first copy the old OID, and each later copy
                    // takes the next number.
                    rawPuaNew["OID"] = newOid++;
                    rawPuaNew["ProgramFunction"] = programFunction;
                    // One object is reused and saved each time with its new OID and
                    // ProgramFunction, which are the only fields that change.
                    RawDataLayerWrapped.SaveBaseTypeObject(rawPuaNew, DatabaseType, "PollerUserAccount");
                }
            }
        }
    }
}
