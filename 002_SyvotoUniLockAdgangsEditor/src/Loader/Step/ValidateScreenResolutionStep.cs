/*
 * Runs as a loader step that measures the screen's horizontal DPI and, when it is above 96, warns
 * the user and offers to open the operating system's scaling settings. ExecuteStep copies the
 * result of ValidateScreenResolution into both State and the result object. NormalFontSize does
 * the measuring, GetOperatingSystemName maps the OS version to a private enum, and a switch on
 * that enum picks the Handle method that launches the matching settings window. PrepareStep sets
 * Exit to false, and GetFailedMessage returns null, so this step supplies no failure message of
 * its own.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class ValidateScreenResolutionStep : AELoadStepWithData<ULClientConfiguration>
    {
        #region Enums

        /// <summary>
        /// Used only to choose a settings handler; GetOperatingSystemName produces these values
        /// from the OS major and minor version.
        /// </summary>
        private enum OperatingSystemName
        {
            Unknown = 0,
            Windows8 = 1,
            Windows7 = 2,
            WindowsVista = 3,
            WindowsXp64Bit = 4,
            WindowsXp32Bit = 5
        }

        #endregion

        #region Methods

        protected override void Describe()
        {
            Name = "Check skærmens opløsninng";
            Description = "Validerer skalering af tekst";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = ValidateScreenResolution();

            rs.State = State;
        }

        protected override Syvoto.SharedLibrary.Winforms.UMsgRow GetFailedMessage()
        {
            return null;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Returns Success when DPI is normal, and also when the user declines to change scaling,
        /// in which case only an information box is shown. Only a Yes answer takes the state from
        /// HandleFailedStep, and the matching settings handler then runs before the method returns.
        /// </summary>
        private AELoadStepState ValidateScreenResolution()
        {
            AELoadStepState state = AELoadStepState.Success;

            if (!NormalFontSize())
            {
                // The ERROR or OK update is signaled before any dialog appears, so the progress
                // display already shows the outcome while the user is asked.
                SignalUpdate(UnilockResources.ERROR, true);

                if (DialogResult.Yes == Syvoto.SharedLibrary.Winforms.UMessageBox.Show(@"Skalering af tekst og andre elementer på skærmen er indstillet til en størrelse, hvor det ikke kan garanteres at UniLock vises korrekt. Vil du skifte skalering?”",
                                                                                       "Fejl i skærmindstilling", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    state = HandleFailedStep();

                    // Windows 7 and 8 share one handler; any version GetOperatingSystemName does
                    // not list, such as 10.0, maps to Unknown, falls to default and only tells the
                    // user the 96 DPI target.
                    switch (GetOperatingSystemName())
                    {
                        case OperatingSystemName.Windows8:
                        case OperatingSystemName.Windows7:
                            HandleWindows7_8();
                            break;
                        case OperatingSystemName.WindowsVista:
                            HandleVista();
                            break;
                        case OperatingSystemName.WindowsXp32Bit:
                        case OperatingSystemName.WindowsXp64Bit:
                            HandleXP();
                            break;
                        default:
                            Syvoto.SharedLibrary.Winforms.UMessageBox.Show("Ændre skærmopløsning til 96 DPI", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                    }

                    return state;
                }

                Syvoto.SharedLibrary.Winforms.UMessageBox.Show("Vær opmærksom på at det ikke kan garanteres at UniLock vises korrekt med denne indstilling.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                SignalUpdate(UnilockResources.OK, true);
            }

            return state;
        }

        private static void HandleWindows7_8()
        {
            Syvoto.SharedLibrary.Winforms.UMessageBox.Show("Når denne dialog lukkes vises indstillingsvinduet for skaleringen af tekst.\n" + "På denne dialog skal du sætte skaleringen til 100 %", "Indstil DPI", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Opens the Display control panel item by its canonical name through control.exe,
            // after the blocking dialog above has been closed.
            Process.Start("control", "/name Microsoft.Display");
        }

        private static void HandleVista()
        {
            Syvoto.SharedLibrary.Winforms.UMessageBox.Show("Når denne dialog lukkes vises indstillingsvinduet for skaleringen af tekst.\n" + "På denne dialog skal du sætte skaleringen til default scale (96 DPI)", "Indstil DPI", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Starts the DpiScaling executable directly once the instruction dialog has been
            // dismissed.
            Process.Start("DpiScaling");
        }

        private static void HandleXP()
        {
            // Opens desk.cpl through control.exe with tab index 3, then shows the steps to follow.
            Process.Start("control", "desk.cpl,,3");

            Syvoto.SharedLibrary.Winforms.UMessageBox.Show("Når denne dialog lukkes vises indstillingsvinduet for skaleringen af tekst.\n\n" + "1. Vælg [Avanceret]\n2. På den nye dialog indstilles DPI opløsningen til 96 DPI", "Indstil DPI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private bool NormalFontSize()
        {
            bool normalFont = true;

            // Graphics.FromHwnd(IntPtr.Zero) gives a Graphics object for the whole screen, so DpiX
            // reflects the system DPI; the using block disposes it.
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Only horizontal DPI counts: for example 120 (125 %) fails the check, while 96 or
                // lower passes.
                if (graphics.DpiX > 96) normalFont = false;
            }

            return normalFont;
        }

        private OperatingSystemName GetOperatingSystemName()
        {
            OperatingSystemName osName = OperatingSystemName.Unknown;

            // Convert operating system version
            switch ((Environment.OSVersion.Version.Major * 10) + Environment.OSVersion.Version.Minor)
            {
                // The switch value is Major*10+Minor, so version 6.2 gives 62 and selects
                // Windows8, and 5.1 gives 51 and selects WindowsXp32Bit; any value not listed
                // leaves Unknown.
                case 62:
                    osName = OperatingSystemName.Windows8;
                    break;
                case 61:
                    osName = OperatingSystemName.Windows7;
                    break;
                case 60:
                    osName = OperatingSystemName.WindowsVista;
                    break;
                case 52:
                    osName = OperatingSystemName.WindowsXp64Bit;
                    break;
                case 51:
                    osName = OperatingSystemName.WindowsXp32Bit;
                    break;
            }

            return osName;
        }

        #endregion
    }
}
