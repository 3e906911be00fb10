using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsStatistik;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Statistics
{
    public class StatisticsLicenceTests
    {
        /// <summary>
        /// The statistics program's start-up licence check (MainWindow.LoadAndCheckLicense) on the server's answer
        /// (LicenseManipulator.GetRights): its success, Ok, lets the program go on under the customer's name; any
        /// other result still makes it show the licence error and close.
        /// </summary>
        [Theory]
        [InlineData(LicenseResult.Ok, false)]
        [InlineData(LicenseResult.InvalidLicenseCode, true)]
        [InlineData(LicenseResult.Demo, true)]
        public void OnlyTheLicenceChecksSuccessLetsTheStatisticsProgramStart(LicenseResult answer, bool refused)
        {
            var cfg = new CfgInformation { CustomerStrings = new CustomerStringContainer() };
            cfg.CustomerStrings.SetString(CustomerStringType.DisplayName, "Kunde A/S");
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetLicenseRights"] = a => { a[0] = new dbLicense { LicenseNumber = 1234, IsDemo = false }; a[2] = new List<ProgramRight>(); a[3] = cfg; a[4] = new CfgFileInfo(); return answer; }
            }));
            bool forcedClose = false;
            string title = null, shown = null;
            // On its own thread: a refusal ends with Application.Exit, which quits that thread's message loop.
            var thread = new Thread(() =>
            {
                using (var window = new MainWindow())
                using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Closes the message box a refusal shows.
                    closer.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            shown = box.Text;
                            box.Close();
                        }
                    };
                    closer.Start();
                    typeof(MainWindow).GetMethod("LoadAndCheckLicense", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, null);
                    closer.Stop();
                    forcedClose = (bool)typeof(MainWindow).GetField("m_ForcedClose", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                    title = window.Text;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // The window's constructor starts the program's trace; the test puts the trace back as it found it.
            var trace = typeof(SyvotoTrace).GetFields(BindingFlags.NonPublic | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
            var traceState = trace.Select(f => f.GetValue(null)).ToArray();
            try
            {
                thread.Start();
                Assert.True(thread.Join(30000));
            }
            finally
            {
                // Under Mono a refusal's Application.Exit also posts a quit message to the thread that opened the
                // first window (the test runner's): taken off here, so the next test's dialog does not end at once.
                Application.DoEvents();
                for (int i = 0; i < trace.Length; i++)
                    trace[i].SetValue(null, traceState[i]);
            }

            Assert.Equal(refused, forcedClose);
            Assert.Equal(refused ? "Licens-fejl" : null, shown);
            if (!refused)
                Assert.EndsWith("Kunde A/S", title);
        }
    }
}
