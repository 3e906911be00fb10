/*
 * Opens a saved person in the person window while an administrator session is current, and checks
 * that the group access-rights view is enabled. The static current session is replaced by
 * reflection with an operator login built through its non-public constructor. It is put back in a
 * finally block, so other tests see the previous session. The window is opened inside an MDI
 * parent through PersonDoorsTests.OpenSavedPerson, with a name table for the person and no direct
 * access rights.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.ObjectPerson;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Persons
{
    public class PersonGroupSelectorTests
    {
        /// <summary>The administrator opens a saved person in the person window: its person-group selector (tab "Adgang") can be used.</summary>
        [Fact]
        public void TheAdministratorMayChangeAPersonsGroupsInThePersonWindow()
        {
            // An OID in the person range: the person type's base OID plus one.
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;
            var names = new Dictionary<UniLockObjectType, Dictionary<long, string>> { [UniLockObjectType.Person] = new Dictionary<long, string> { [person] = "Hansen, Jens" } };
            PropertyInfo current = typeof(OperatorSession).GetProperty("CurrentSession");
            object before = current.GetValue(null);
            // The login pairs an operator with a group of type Administrators, which is the
            // condition this test depends on.
            current.SetValue(null, Activator.CreateInstance(typeof(OperatorLogin), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DomOperator { OID = 1, ObjectName = "Admin" }, new DomOperatorGroup { GroupType = OperatorGroupType.Administrators } }, null));
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    var window = PersonDoorsTests.OpenSavedPerson(main, person, names, new List<dbPersonDirectAccessRight>());

                    // The view is held in a private field of the window, so reflection reads it.
                    var groups = (GroupAccessRightsView)typeof(ObjectPersons).GetField("m_GroupsSelectionView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                    Assert.True(groups.Enabled);
                }
            }
            finally
            {
                // Runs even if opening the window or the assertion throws.
                current.SetValue(null, before);
            }
        }
    }
}
