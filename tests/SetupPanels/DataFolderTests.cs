using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.SetupPanels
{
    public class DataFolderTests
    {
        /// <summary>
        /// While the database server is not ready, the editor's Database setup page looks for the data file in the
        /// data folder, the folder the server gives as its DataPath.
        /// </summary>
        [Fact]
        public void TheDatabasePageLooksForTheDataFileInTheDataFolder()
        {
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var setup = new Setup())
            {
                var pages = (Dictionary<UniLockObjectType, SetupPanelBase>)typeof(Setup).GetField("m_SetupPanels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(setup);
                var database = pages.Values.OfType<SPDatabaseSetup>().Single();

                var path = (string)typeof(SetupPanelBase).GetProperty("StoragePath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(database);

                Assert.Equal(UnilockFolders.GetFolder(FolderType.Data), path);
                Assert.NotEqual(string.Empty, path);
            }
        }
    }
}
