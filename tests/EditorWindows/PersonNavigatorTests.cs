/*
 * Checks that a person window's group navigator steps through a group's persons, using a
 * constructor-less window and a plain tree view. The fake data gives one group, a name dictionary,
 * and two person OIDs that come back in descending order for that group only. The test expects the
 * first step to select the lower OID and the next step the higher one, so the navigator does not
 * simply keep the order the server sends.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class PersonNavigatorTests
    {
        [Fact]
        public void TheNavigatorStepsThroughThePersonsOfAGroup()
        {
            // One group OID on the person-group base; any other group asked for in
            // LoadPersonsInGroup gets an empty list.
            long group = UniLockOID.GetBaseOID(UniLockObjectType.PersonGruppe) + 1;
            // Two consecutive OIDs on the person base; the second is one above the first.
            long anna = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1, bo = anna + 1;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadPersistedULPersonGrupper"] = a => { a[0] = new List<dbPersonGruppe> { new dbPersonGruppe { OID = group, ObjectName = "Kontor" } }; return UniLockDBResult.OK; },
                ["LoadPersonsInGroup"] = a => { a[1] = (long)a[0] == group ? new List<long> { bo, anna } : new List<long>(); return UniLockDBResult.OK; },
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [anna] = "Anna", [bo] = "Bo" }); return UniLockDBResult.OK; }
            }));
            // The person window as far as its navigator goes (its key controls are built apart).
            var window = (ObjectPersons)FormatterServices.GetUninitializedObject(typeof(ObjectPersons));
            GC.SuppressFinalize(window);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var tree = new TreeView())
            {
                // The navigator works on the tree field inherited from ObjectBase, set here to a
                // fresh tree.
                typeof(ObjectBase).GetField("ObjectTreeAll", flags).SetValue(window, tree);
                // Filling must come before the first and next steps, which select nodes in this
                // tree.
                typeof(ObjectPersons).GetMethod("PopulateGroupNavigationTab", flags).Invoke(window, null);

                typeof(ObjectPersons).GetMethod("SetGroupNavigationToFirstElement", flags).Invoke(window, null);
                // Node tags hold person OIDs as boxed long values, so the comparison is against
                // long values.
                Assert.Equal(anna, tree.SelectedNode.Tag);
                typeof(ObjectPersons).GetMethod("SetGroupNavigationToNextElement", flags).Invoke(window, null);
                Assert.Equal(bo, tree.SelectedNode.Tag);
            }
        }
    }
}
