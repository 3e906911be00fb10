/*
 * Drives the person window through its private members to check how its door lists fill and
 * change. Each test builds a table of names per object type, then calls OpenSavedPerson. That
 * helper installs a fake data server that answers by method name, sets up a demo licence with no
 * program rights, shows the MDI main form and opens the person through the window manager. The
 * tests then read the door grids and call the add handler by reflection, so renaming those members
 * breaks the tests at run time, not at build time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Persons
{
    public class PersonDoorsTests
    {
        /// <summary>The person window opened on a saved person with a direct door right lists that door (its load: PopulateForEdit -> PopulateDirectAccessRights).</summary>
        [Fact]
        public void OpeningASavedPersonFillsItsDoorList()
        {
            // Adding one to the base OID of each type gives the first object of that type, and the
            // fake server looks up each name under exactly these OIDs.
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;
            long door = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 1;
            // The fake GetPersistedULOIDDictionary serves these per type, and LoadForEdit_Personer
            // also takes the person's name from here, so the Person entry must be present.
            var names = new Dictionary<UniLockObjectType, Dictionary<long, string>>
            {
                [UniLockObjectType.Person] = new Dictionary<long, string> { [person] = "Hansen, Jens" },
                [UniLockObjectType.KPunkt] = new Dictionary<long, string> { [door] = "Hoveddør" },
                [UniLockObjectType.Tidstabel] = new Dictionary<long, string> { [timetable] = "Dagtid" }
            };
            using (var main = new Form { IsMdiContainer = true })
            {
                // One direct right ties the person to the door under the time table and is handed
                // to the window as its loaded rights.
                var window = OpenSavedPerson(main, person, names,
                    new List<dbPersonDirectAccessRight> { new dbPersonDirectAccessRight { PersonOid = person, ControlPointOid = door, TimeTableOid = timetable } });

                // The private grid is read by reflection, and the chosen-doors grid holds one row
                // per direct right.
                var doors = (ULXceedGrid)typeof(ObjectPersons).GetField("ValgteKPunktTabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Assert.Equal(1, doors.DataRows.Count);
            }
        }

        /// <summary>Adding a door to a person while no time table exists (AddKPunktRettighedClick -> MoveSelectedControlPoint) adds nothing and keeps the door to choose.</summary>
        [Fact]
        public void AddingADoorWithoutAnyTimetableKeepsTheDoorToChoose()
        {
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;
            long door = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            // With no Tidstabel entry, the fake server answers that type with an empty dictionary,
            // so no time table exists.
            var names = new Dictionary<UniLockObjectType, Dictionary<long, string>>
            {
                [UniLockObjectType.Person] = new Dictionary<long, string> { [person] = "Hansen, Jens" },
                [UniLockObjectType.KPunkt] = new Dictionary<long, string> { [door] = "Hoveddør" }
            };
            using (var main = new Form { IsMdiContainer = true })
            {
                var window = OpenSavedPerson(main, person, names, new List<dbPersonDirectAccessRight>());
                var available = (ULXceedGrid)typeof(ObjectPersons).GetField("ValgbareKPunkter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                var chosen = (ULXceedGrid)typeof(ObjectPersons).GetField("ValgteKPunktTabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                available.DataRows[0].IsSelected = true;

                typeof(ObjectPersons).GetMethod("AddKPunktRettighedClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { null, EventArgs.Empty });

                Assert.Equal(0, chosen.DataRows.Count);
                Assert.Equal(1, available.DataRows.Count);
            }
        }

        /// <summary>
        /// Opens the saved person (with its direct door rights) in the person window over the shown MDI main form, through the
        /// editor's window manager, against a data server that knows the given names (the person's among them) and an editor without a licence file.
        /// </summary>
        internal static ObjectPersons OpenSavedPerson(Form main, long person, Dictionary<UniLockObjectType, Dictionary<long, string>> names, List<dbPersonDirectAccessRight> doors)
        {
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a =>
                {
                    // a[1] is the object type asked for and a[0] receives the result. A copy of
                    // the test's names goes out, and a type with no names gets an empty dictionary
                    // instead of a failure.
                    a[0] = new dbOIDDictionary(names.TryGetValue((UniLockObjectType)a[1], out var n) ? new Dictionary<long, string>(n) : new Dictionary<long, string>());
                    return UniLockDBResult.OK;
                },
                ["LoadForEdit_Personer"] = a =>
                {
                    // a[1] and a[2] receive the person and its direct rights; the name is looked
                    // up under Person, so a missing entry throws here.
                    a[1] = new dbPerson { OID = person, ObjectName = names[UniLockObjectType.Person][person] };
                    a[2] = doors;
                    return UniLockDBResult.OK;
                },
                ["LoadPersistedULPersonGrupper"] = a => { a[0] = new List<dbPersonGruppe>(); return UniLockDBResult.OK; },
                // The editor without a licence file: demo, no rights.
                ["GetLicenseRights"] = a => { a[0] = new dbLicense { IsDemo = true }; a[2] = new List<ProgramRight>(); a[3] = new CfgInformation(); a[4] = new CfgFileInfo(); return LicenseResult.Ok; }
            }));
            // The licence client is created before rights are read, and the fake GetLicenseRights
            // answers that read as a demo with no program rights.
            ULLicenseAdgangsEditor.CreateClient();
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.AdgangsEditor, 0x100);
            main.Show();
            var window = Assert.IsType<ObjectPersons>(EditorHarness.WindowManager(main).ShowObjectForm(person));
            // Handles pending window messages, so work queued while the window opened is done
            // before the caller reads its grids.
            Application.DoEvents();
            return window;
        }
    }
}
