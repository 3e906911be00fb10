/*
 * Checks how the editor maps an OID to a window. The first test feeds OIDs through two private
 * Editor methods, one from OID to object type and one from object type to form type, on an Editor
 * built without its constructor. The second opens an area window through the window manager, then
 * asks for another area. It expects the open window to be reused and reloaded with the new area.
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
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class WindowByOidTests
    {
        [Fact]
        public void TheEditorPicksTheObjectsWindowForATimetableLocationAreaAndPersonOid()
        {
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var typeFromOid = editor.GetType().GetMethod("GetObjectTypeFormId", flags);
            var windowFor = editor.GetType().GetMethod("GetObjectFormType", flags);
            // For a type, its base OID plus 5 is turned into an object type, and that into the
            // window type shown for an object list view.
            Func<UniLockObjectType, object> window = t => windowFor.Invoke(editor, new[] { typeFromOid.Invoke(editor, new object[] { UniLockOID.GetBaseOID(t) + 5 }), ObjectViewKind.ObjectList });

            Assert.Equal(typeof(ObjectTimetables), window(UniLockObjectType.Tidstabel));
            Assert.Equal(typeof(ObjectLocations), window(UniLockObjectType.Lokalitet));
            Assert.Equal(typeof(ObjectArea), window(UniLockObjectType.Area));
            Assert.Equal(typeof(ObjectPersons), window(UniLockObjectType.Person));
        }

        [Fact]
        public void AnAreaJumpOpensTheAreaWindowOnTheAreaAndMovesTheOpenWindow()
        {
            long first = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1, second = first + 1;
            // Each dictionary call below wraps a fresh copy of this map.
            var areas = new Dictionary<long, string> { [first] = "Kontor", [second] = "Lager" };
            // Every LoadForEdit_Area call appends its OID, so the last entry is the area loaded
            // most recently.
            var loaded = new List<long>();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string>(areas)); return UniLockDBResult.OK; },
                ["LoadForEdit_Area"] = a => { loaded.Add((long)a[0]); a[1] = new dbArea { OID = (long)a[0] }; a[2] = new List<dbAreaBoundary>(); return UniLockDBResult.OK; }
            }));
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var manager = EditorHarness.WindowManager(main);

                var window = Assert.IsType<ObjectArea>(manager.ShowObjectForm(second));
                Application.DoEvents();
                Assert.Equal(second, loaded[loaded.Count - 1]);

                // Assert.Same demands the very same window instance, not a second area window.
                Assert.Same(window, manager.ShowObjectForm(first));
                Assert.Equal(first, loaded[loaded.Count - 1]);
            }
        }
    }
}
