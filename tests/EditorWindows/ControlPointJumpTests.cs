/*
 * Checks four combo-box and button pairs of the control point window. In each, the combo holds a
 * single OID-0 item, and pressing the jump button must leave an MDI child of the expected list
 * type open under a test main form. The data service answers the OID dictionary and object-load
 * calls with empty results. The window is built without its constructor and is given only the
 * chosen combo and a window manager. A timer closes any modal dialog so the reflective button call
 * can return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class ControlPointJumpTests
    {
        /// <summary>
        /// The control point window's jump buttons beside the locality, security level, DAS group and
        /// automatic coupling area with "(none)" chosen open the list of that kind (ObjectControlpoints.ButtonEvents.cs).
        /// </summary>
        [Theory]
        [InlineData("cbLocation", "ButtonKPunkterIdentifikation11Click", typeof(ObjectLocations))]
        [InlineData("cbSecurityLevelTimeTable", "ButtonKPunkterSikkerhedsniveau41Click", typeof(ObjectSecurityTimetables))]
        [InlineData("cbxDasGroupList", "ButtonKPunkterDAS11Click", typeof(ObjectDAS))]
        [InlineData("cbx_AutomaticCouplingArea", "btn_AutomaticCouplingArea_Click", typeof(ObjectArea))]
        public void AJumpWithNoneChosenOpensTheList(string combo, string button, Type list)
        {
            // Both answers write the out argument the caller reads (index 0 or 1) and return OK;
            // any other data call gets the harness default.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(); return UniLockDBResult.OK; },
                ["LoadAllPersistedULObjects"] = a => { a[1] = new List<dbBaseTypeDOM>(); return UniLockDBResult.OK; }
            }));
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // The main form must be an MDI container because the assertion looks for the opened
            // list among its MdiChildren; it is shown before the jump runs.
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                // The window's button handlers need only the combo box and the window manager.
                var window = (ObjectControlpoints)FormatterServices.GetUninitializedObject(typeof(ObjectControlpoints));
                // No constructor ran on this object, so its finalizer is kept from running over
                // default fields.
                GC.SuppressFinalize(window);
                // Sets the backing field of UIBase's WindowManager property directly, since the
                // constructor that would set it never ran.
                typeof(UIBase).GetField("<WindowManager>k__BackingField", flags).SetValue(window, EditorHarness.WindowManager(main));
                var none = new UniLockComboBox();
                // The single item carries OID 0 and is selected, which is the no-choice state the
                // test depends on.
                none.Items.Add(new ComboBoxItemOid(0L, "(ingen)"));
                none.SelectedIndex = 0;
                typeof(ObjectControlpoints).GetField(combo, flags).SetValue(window, none);

                // A Windows Forms timer fires on the UI message loop, so it can only tick while
                // the invoked handler pumps messages, as a modal dialog's loop does.
                using (var closer = new Timer { Interval = 100 })
                {
                    // Closes the "can't open the window" message a jump to no window shows.
                    closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                    closer.Start();
                    // Handlers take (sender, EventArgs); the sender is passed as null.
                    typeof(ObjectControlpoints).GetMethod(button, flags).Invoke(window, new object[] { null, EventArgs.Empty });
                }

                // Matches only an MDI child whose runtime type is exactly the expected list type;
                // a subclass would not count.
                Assert.Contains(main.MdiChildren, f => f.GetType() == list);
            }
        }
    }
}
