/*
 * Opens a timetable window through the editor's window manager over a faked data service and
 * checks that its used-by grid shows exactly the OIDs the service reports. The fake serves one
 * timetable and loads a Timetable with whatever OID is asked for. It answers the used-by query
 * with one object of each of six types. The test then switches to the fourth tab and reads the OID
 * tagged on each row's first cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class TimetableUsedByTests
    {
        /// <summary>
        /// The timetable window's used-by tab lists what the server's LoadUsedBy sends for a timetable
        /// (TimetableManipulator: other timetables, persons, person groups, control points, DAS groups, areas).
        /// </summary>
        [Fact]
        public void TheUsedByTabListsWhatTheServerSends()
        {
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 4;
            var sent = new Dictionary<UniLockObjectType, long>();
            // Each type's object gets its base OID plus 9, and the grid rows are compared against
            // these values.
            foreach (var type in new[] { UniLockObjectType.Timetable, UniLockObjectType.Person, UniLockObjectType.PersonGroup, UniLockObjectType.ControlPoint, UniLockObjectType.DasGroup, UniLockObjectType.Area })
                sent[type] = UniLockOID.GetBaseOID(type) + 9;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [timetable] = "Dagtid" }); return UniLockDBResult.OK; },
                ["LoadForEdit_TimeTable"] = a => { a[1] = new Timetable { OID = (long)a[0] }; return UniLockDBResult.OK; },
                ["LoadTimeTablesUsedBy"] = a =>
                {
                    var usedBy = new UsedByObjects();
                    // One dictionary per type, its single entry named after the type.
                    foreach (var pair in sent)
                        usedBy.AddObjects(pair.Key, new dbOIDDictionary(new Dictionary<long, string> { [pair.Value] = pair.Key.ToString() }));
                    a[1] = usedBy;
                    return UniLockDBResult.OK;
                }
            }));
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var window = Assert.IsType<ObjectTimetables>(EditorHarness.WindowManager(main).ShowObjectForm(timetable));
                // Processes pending window messages so that work posted while the form opened
                // finishes before the tab changes.
                Application.DoEvents();
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;

                ((TabControl)typeof(ObjectTimetables).GetField("tabControl_Tidstabeller1", flags).GetValue(window)).SelectedIndex = 3;

                var list = (ULXceedGrid)typeof(ObjectTimetables).GetField("UsedByList", flags).GetValue(window);
                // The OID is read from the first cell's tag, not from its text.
                var shown = list.DataRows.Cast<global::Xceed.Grid.CellRow>().Select(r => ULXceedGridUtils.GetTag<long>(r.Cells[0]));
                // Sorting both sides makes row order irrelevant, while the counts and values must
                // still match.
                Assert.Equal(sent.Values.OrderBy(o => o), shown.OrderBy(o => o));
            }
        }
    }
}
