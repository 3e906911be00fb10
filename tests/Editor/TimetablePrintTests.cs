/*
 * Presses the timetable window's print button and drives the print form it opens. A fake data
 * service lists one timetable and answers its load with a Monday-to-Friday period. A timer tick
 * finds the open form, chooses that timetable, runs the begin-print and page handlers onto a
 * bitmap, and closes the form. The test then requires that nothing failed, that only the chosen
 * timetable was loaded, and that dark pixels were drawn on the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Print;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Editor
{
    public class TimetablePrintTests
    {
        [Fact]
        public void TheTimetableWindowsPrintButtonPrintsTheChosenTimetableOntoAPreviewPage()
        {
            // Base OID plus 4, so the OID carries the timetable type; the OID dictionary names it
            // "Dagtid".
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 4;
            var printed = new List<long>();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [timetable] = "Dagtid" }); return UniLockDBResult.OK; },
                ["LoadForEdit_TimeTable"] = a =>
                {
                    // Records each loaded OID; Assert.Single afterwards requires exactly one load.
                    printed.Add((long)a[0]);
                    var table = new Timetable();
                    table.TimePeriods.Add(new TimetablePeriod { BeginDay = CalendarPeriodType.Monday, BeginTime = DateTime.Today.AddHours(7), EndDay = CalendarPeriodType.Friday, EndTime = DateTime.Today.AddHours(17) });
                    a[1] = table;
                    return UniLockDBResult.OK;
                }
            }));
            // The timetable window's print button (an uninitialised window: its handler needs none of its fields).
            var window = (ObjectTimetables)FormatterServices.GetUninitializedObject(typeof(ObjectTimetables));
            GC.SuppressFinalize(window);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            Exception failure = null;
            var page = new Bitmap(827, 1169);
            // Started before the print button is invoked; the tick stops the timer at once so it
            // runs one time, and closing the form lets the invocation return.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                var form = Application.OpenForms.OfType<ObjectPrintTimetables>().Single();
                try
                {
                    // Selecting a single item and index 0 picks the one timetable in the
                    // dictionary.
                    form.rb_SelectItem.Checked = true;
                    form.cb_SelectItem.SelectedIndex = 0;
                    // The preview's page as a preview controller draws it: the print writer the preview
                    // button creates, the begin-print event, one page onto an image (no printer here).
                    typeof(ObjectPrintBase).GetMethod("CreatePrinter", flags).Invoke(form, new object[] { new PrintWriterPrinter(form.PrintDocument) });
                    typeof(ObjectPrintBase).GetMethod("OnBeginPrint", flags).Invoke(form, new object[] { form.PrintDocument, new PrintEventArgs() });
                    using (var graphics = Graphics.FromImage(page))
                    {
                        graphics.Clear(Color.White);
                        // Margins start 80 pixels in, inside a page bounds rectangle the size of
                        // the bitmap.
                        var pageArgs = new PrintPageEventArgs(graphics, new Rectangle(80, 80, 667, 1009), new Rectangle(0, 0, 827, 1169), null);
                        typeof(ObjectPrintTimetables).GetMethod("OnPrintPage", flags).Invoke(form, new object[] { form.PrintDocument, pageArgs });
                    }
                }
                catch (Exception ex)
                {
                    // Caught instead of thrown so the form is still closed; the failure is
                    // asserted after the invocation.
                    failure = ex;
                }
                form.Close();
            };
            timer.Start();

            typeof(ObjectTimetables).GetMethod("OnPrintObject", flags).Invoke(window, new object[] { null, EventArgs.Empty });

            Assert.Null(failure);
            Assert.Equal(timetable, Assert.Single(printed));
            // Scans 400 pixels down column 413 from the top margin; the page was cleared to white,
            // so any pixel with red below 128 is drawn content.
            Assert.Contains(Enumerable.Range(0, 400).Select(y => page.GetPixel(413, 80 + y)), c => c.R < 128);
            page.Dispose();
        }
    }
}
