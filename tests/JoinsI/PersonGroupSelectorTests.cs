using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.UniLock.AdgangsEditor.ObjectPerson;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.JoinsI
{
    public class PersonGroupSelectorTests
    {
        /// <summary>The administrator opens a saved person in the person window: its person-group selector (tab "Adgang") can be used.</summary>
        [Fact]
        public void TheAdministratorMayChangeAPersonsGroupsInThePersonWindow()
        {
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a =>
                {
                    a[0] = new dbOIDDictionary((UniLockObjectType)a[1] == UniLockObjectType.Person ? new Dictionary<long, string> { [person] = "Hansen, Jens" } : new Dictionary<long, string>());
                    return UniLockDBResult.OK;
                },
                ["LoadForEdit_Personer"] = a => { a[1] = new dbPerson { OID = person, ObjectName = "Hansen, Jens" }; return UniLockDBResult.OK; },
                // The editor without a licence file: demo, no rights.
                ["GetLicenseRights"] = a => { a[0] = new dbLicense { IsDemo = true }; a[2] = new List<ProgramRight>(); a[3] = new CfgInformation(); a[4] = new CfgFileInfo(); return LicenseResult.Ok; }
            }));
            ULLicenseAdgangsEditor.CreateClient();
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.AdgangsEditor, 0x100);
            PropertyInfo current = typeof(OperatorSession).GetProperty("CurrentSession");
            object before = current.GetValue(null);
            current.SetValue(null, Activator.CreateInstance(typeof(OperatorLogin), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DomOperator { OID = 1, ObjectName = "Admin" }, new DomOperatorGroup { GroupType = OperatorGroupType.Administrators } }, null));
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    var window = Assert.IsType<ObjectPersons>(EditorHarness.WindowManager(main).ShowObjectForm(person));
                    Application.DoEvents();

                    var groups = (GroupAccessRightsView)typeof(ObjectPersons).GetField("m_GroupsSelectionView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                    Assert.True(groups.Enabled);
                }
            }
            finally
            {
                current.SetValue(null, before);
            }
        }
    }
}
