/*
 * Checks small behaviours of the client's Windows Forms controls and data types, each in its own
 * test: how values are ordered, formatted and shown as text, which events a window raises for
 * button clicks, how grid row indexes lead back to rows, and how an Xceed theme paints a button
 * background. Every form and control is created and disposed inside its test. Child controls are
 * reached with Controls.Find by their names, so the tests depend on those names staying the same.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.AlarmManagement;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.EventForms;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.ControlUnit;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using System.Windows.Forms;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Exceptions;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls;
using Xunit;

namespace UniLock.Tests.Controls
{
    public class ControlsTests
    {
        [Fact]
        public void EventKeysSortByDayThenTimeOfDay()
        {
            // The keys go in out of order, so the order of the values can come only from
            // ULEventKey's comparison.
            var events = new SortedDictionary<ULEventKey, string>
            {
                { new ULEventKey(CalendarPeriodType.Tuesday, new DateTime(1, 1, 1, 8, 0, 0)), "tue 08" },
                { new ULEventKey(CalendarPeriodType.Monday, new DateTime(1, 1, 1, 17, 30, 0)), "mon 17:30" },
                { new ULEventKey(CalendarPeriodType.Monday, new DateTime(1, 1, 1, 6, 0, 0)), "mon 06" },
            };

            // Monday 06:00 comes before Monday 17:30, which comes before Tuesday 08:00: keys sort
            // by day first, then by time of day.
            Assert.Equal(new[] { "mon 06", "mon 17:30", "tue 08" }, events.Values.ToArray());
            // Comparing a key with anything that is not a ULEventKey throws ArgumentException.
            Assert.Throws<ArgumentException>(() => events.Keys.First().CompareTo("not a key"));
        }

        [Fact]
        public void PeriodCellShowsIndefiniteTextOnlyAtTheDatabaseLimits()
        {
            // The format has two spaces between date and time, and the expected text below keeps
            // them.
            var viewer = new UlXgDateTimeViewTextBox { Format = "yyyy-MM-dd  HH:mm", IndefiniteText = "Ubegrænset" };

            viewer.Value = new DateTime(2024, 3, 5, 14, 7, 0);
            Assert.Equal("2024-03-05  14:07", viewer.Text);

            // MaxValueDB, the upper database limit, is shown as the IndefiniteText instead of as a
            // date.
            viewer.Value = DatetimeExtensions.MaxValueDB;
            Assert.Equal("Ubegrænset", viewer.Text);

            // An unset value shows nothing, even though it lies below the lower limit too.
            viewer.Value = DateTime.MinValue;
            Assert.Equal(string.Empty, viewer.Text);
        }

        [Fact]
        public void TimeDelayedArmingProposesTheNextFullHour()
        {
            // The time is taken before the dialog exists so the proposal can be bounded. It must
            // fall on minute zero, after this moment and at most one hour later: at 10:20, for
            // example, only 11:00 passes.
            DateTime before = DateTime.Now;
            using (var dialog = new ObjectTimeDelayedArming())
            {
                DateTime proposed = dialog.ArmingTime;
                Assert.Equal(0, proposed.Minute);
                Assert.True(proposed > before && proposed <= before.AddHours(1));
                // The explanatory label beside the proposed time must not be empty.
                Assert.False(string.IsNullOrEmpty(dialog.Controls["lbTimeDelayedArmingText"].Text));
            }
        }

        [Fact]
        public void CallStatusPanelNamesTheLocalityKindOfItsConnection()
        {
            using (var panel = new dcTimedLocalityCallStatus())
            {
                // Setting ConnectionMethod rewrites the panel's labels. For EthernetModemCV17 the
                // call info label names the modem IP locality type.
                panel.ConnectionMethod = TimedLocalityConnectionMethod.EthernetModemCV17;
                Assert.Equal(TimedLocalityConnectionMethod.EthernetModemCV17, panel.ConnectionMethod);
                Assert.Contains(UnilockResources.LocalityTypeModemIP, panel.Controls.Find("l_CallInfo", true)[0].Text);

                // For plain Ethernet, the manual call label names the IP locality type instead.
                panel.ConnectionMethod = TimedLocalityConnectionMethod.Ethernet;
                Assert.Contains(UnilockResources.LocalityTypeIP, panel.Controls.Find("l_ManualCallInfo", true)[0].Text);
            }
        }

        [Fact]
        public void ControlPointWindowAsksForItsControlPointsDoorAndSelectedOutputPort()
        {
            // OID 4711 matches the window's ActiveOID, and the final assertion expects it in every
            // request.
            var controlPoint = new PLControlPoint(PollingMethod.Continuous, 4711, "Hoveddør");
            var requests = new List<string>();

            using (var form = new Form())
            using (var window = new DWControlPoint { ActiveOID = 4711, Datasource = controlPoint })
            {
                // Each event is recorded as a string, so the last assertion checks both the
                // content and the order of the requests.
                window.TriggerPort += (oid, port, activate) => requests.Add(oid + ":" + port + ":" + activate);
                window.UnlockDoor += oid => requests.Add("unlock " + oid);
                form.Controls.Add(window);
                form.Show(); // the window fills its panels when it loads

                var ports = (ListView)window.Controls.Find("lv_Ports", true)[0];
                int inputs = controlPoint.InputPorts.Count;
                // The list holds the input ports first, then the output ports, so output port i
                // sits at index inputs + i.
                Assert.Equal(inputs + controlPoint.OutputPorts.Count, ports.Items.Count);
                // Index inputs + 1 is OutputPorts[1], whose port number the final assertion
                // expects with activate True.
                ports.Items[inputs + 1].Selected = true; // the second output port
                ((Button)window.Controls.Find("b_ActivatePort", true)[0]).PerformClick();
                // With an input port selected, the deactivate button stays disabled.
                ports.Items[0].Selected = true; // an input port cannot be set
                Assert.False(window.Controls.Find("b_DeactivatePort", true)[0].Enabled);
                ((Button)window.Controls.Find("b_UnlockDoor", true)[0]).PerformClick();
                // The form is closed inside the using blocks, and the recorded requests are
                // checked only after both are disposed.
                form.Close();
            }

            Assert.Equal(new[] { "4711:" + controlPoint.OutputPorts[1].PortNo + ":True", "unlock 4711" }, requests);
        }

        [Fact]
        public void TheSelectedRowIndexOfASortedGridAddressesTheSelectedRow()
        {
            // Three rows are added in the order Carl, Anna, Bo, and sorting on Name then changes
            // the order in which they are shown.
            var grid = new global::Xceed.Grid.GridControl();
            grid.Columns.Add(new global::Xceed.Grid.Column("Name", typeof(string)));
            foreach (var name in new[] { "Carl", "Anna", "Bo" })
                grid.DataRows.AddNew().Cells["Name"].Value = name;
            grid.SortedColumns.Add(grid.Columns["Name"]);
            var carl = grid.DataRows[0];
            // The index FindSelectedRowIndex reports must lead GetRowFromIndex back to this same
            // row object, whatever order the sort produced.
            ULXceedGridUtils.SetCurrentRow(grid, carl);

            Assert.True(ULXceedGridUtils.FindSelectedRowIndex(out int index, grid));
            Assert.Same(carl, ULXceedGridUtils.GetRowFromIndex(grid, index));
        }

        [Fact]
        public void AnExceptionPeriodWithItsEndUncheckedHasNoEnd()
        {
            // The period runs from 1 July 2030 08:00 to 2 July 08:00. Unchecking the end picker
            // must make ToDBException report DateTime.MinValue as the end, meaning no end.
            using (var row = new TimedLocalException(new dbException(new DateTime(2030, 7, 1, 8, 0, 0), new DateTime(2030, 7, 2, 8, 0, 0))))
            {
                ((ULDateTimePicker2)row.Controls.Find("dtTo", true)[0]).Checked = false;

                Assert.Equal(DateTime.MinValue, row.ToDBException().PeriodEnd);
            }
        }

        [Fact]
        public void ARecordKeepsItsOwnTypeNameWhenAnotherTypeIsCreatedAfterIt()
        {
            var person = new dbPerson();
            // Creating a record of another type after the person must not change the person's
            // TypeName.
            new dbNoegle();

            Assert.Equal("Person", typeof(dbBaseType).GetProperty("TypeName").GetValue(person));
        }

        [Fact]
        public void ACV17SetupBuiltFromItsIdIsACV17Connection()
        {
            // A CV17 setup built from an id alone (7 here) must still report the CV17 connection
            // type.
            Assert.Equal(LocalityConnectionType.CV17, new LDLocalityConnectionSetupCV17(7).ConnectionType);
        }

        /// <summary>
        /// A minimal in-memory resource reader: the ResourceSet built on it reads its entries from
        /// Entries, and Close and Dispose have nothing to release.
        /// </summary>
        private class Skins : IResourceReader
        {
            public readonly Hashtable Entries = new Hashtable();
            public IDictionaryEnumerator GetEnumerator() => Entries.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => Entries.GetEnumerator();
            public void Close() { }
            public void Dispose() { }
        }

        [Fact]
        public void XPComboBoxButtonBackgroundDrawsTheCallersBackgroundImage()
        {
            // image is the caller's red background; target is the canvas the theme paints on.
            using (var image = new Bitmap(40, 40))
            using (var target = new Bitmap(40, 40))
            {
                using (var g = Graphics.FromImage(image))
                    g.Clear(Color.Red);
                // The theme's resources hold only a blank skin for the idle combo box button.
                var skins = new Skins();
                // The skin is a blank 4x4 image with zero margins, so any red in the output can
                // only come from the caller's image.
                skins.Entries["ComboBoxButton"] = "StretchImageSkin";
                skins.Entries["ComboBoxButton.Image"] = new Bitmap(4, 4);
                skins.Entries["ComboBoxButton.Margins"] = "0,0,0,0";
                // The theme is built through its non-public constructor from a name, the in-memory
                // resource set and a string.
                var theme = (global::Xceed.UI.WindowsXP.WindowsXPTheme)typeof(global::Xceed.UI.WindowsXP.WindowsXPTheme)
                    .GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string), typeof(ResourceSet), typeof(string) }, null)
                    .Invoke(new object[] { "Blue", new ResourceSet(skins), "skins" });
                using (var g = Graphics.FromImage(target))
                    theme.PaintComboBoxButtonBackground(g, new Rectangle(0, 0, 40, 40), new global::Xceed.UI.ButtonUIState(0),
                        Color.Black, Color.White, image, ContentAlignment.MiddleCenter, global::Xceed.UI.ImageStyle.Stretch, 1);

                // The centre pixel, at (20, 20), must be the caller's red.
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(20, 20).ToArgb());
            }
        }
    }
}
