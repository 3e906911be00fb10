using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class OldDatabaseKeyTests
    {
        /// <summary>
        /// A key of the old database's format 0, named as the editor's old-database conversion names it
        /// (DatabaseImport) and stored by the import (PersonKey), is a hex key, the key type the key box knows.
        /// </summary>
        [Fact]
        public void AnOldDatabasesFormatZeroKeyIsImportedAsAHexKey()
        {
            var conversion = FormatterServices.GetUninitializedObject(typeof(DatabaseImport));
            var type = (string)typeof(DatabaseImport).GetMethod("GetKeyTypeNameFromOldID", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(conversion, new object[] { (byte)0 });
            var keys = new List<dbNoegle>();

            new PersonKey().Create(keys, KeyNumber.Normal, "1A2B3C", type, "", KeyActiveNumber.Number1);

            Assert.Equal(KeyCalculationType.HEX, keys[0].NoegleType);
        }
    }
}
