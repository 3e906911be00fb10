/*
 * Checks the persons search window against a faked data service. A normal search must query
 * exactly once, for Person objects, and an advanced search with the person-group box ticked must
 * send the chosen group's OID as a criterion. Each handler answers one service call by filling its
 * result slot in the argument array and returning OK. The test sets private controls and calls the
 * private click handlers by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Search;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class PersonSearchTests
    {
        [Fact]
        public void PersonSearchAsksTheServerForPersonsAndAGroupCriterionIsSent()
        {
            // Base OID of the person-group type plus 3, served below as the only group, named
            // "Kontor".
            long group = UniLockOID.GetBaseOID(UniLockObjectType.PersonGruppe) + 3;
            var asked = new List<UniLockObjectType>();
            // Stays null until the advanced handler runs, so the indexing in the last assertion
            // throws if that handler is never called.
            Dictionary<UniLockObjectType, long> criteria = null;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [group] = "Kontor" }); return UniLockDBResult.OK; },
                ["LoadPersonMasterFieldNaming"] = a => { a[0] = new DomPersonMasterFieldNamingCollection(); return UniLockDBResult.OK; },
                ["SearchPersistedULObject"] = a => { asked.Add((UniLockObjectType)a[0]); a[2] = new dbOIDDictionary(); return UniLockDBResult.OK; },
                ["SearchPersistedULObjectAdvanced"] = a => { criteria = (Dictionary<UniLockObjectType, long>)a[1]; a[2] = new dbOIDDictionary(); return UniLockDBResult.OK; }
            }));
            using (var parent = new ObjectBase())
            using (var search = new ObjectSearchPersons(parent))
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                Control Field(string name) => (Control)typeof(ObjectSearchPersons).GetField(name, flags).GetValue(search);
                Field("tbSearchFor").Text = "Anna";
                typeof(ObjectSearchPersons).GetMethod("UiOnNormalSearchClick", flags).Invoke(search, new object[] { null, null });
                // Assert.Single also fails if the normal search queried more than once.
                Assert.Equal(UniLockObjectType.Person, Assert.Single(asked));

                // Fills the advanced search controls, including the group combo read below.
                // SelectedIndex 1 must land on the served group for the final assertion to hold.
                typeof(ObjectSearchPersons).GetMethod("PopulateAdvancedSearch", flags).Invoke(search, null);
                ((CheckBox)Field("chkPersonGroups")).Checked = true;
                ((ComboBox)Field("cbPersonGroups")).SelectedIndex = 1;
                typeof(ObjectSearchPersons).GetMethod("UiOnAdvancedSearchClick", flags).Invoke(search, new object[] { null, null });
                Assert.Equal(group, criteria[UniLockObjectType.PersonGroup]);
            }
        }
    }
}
