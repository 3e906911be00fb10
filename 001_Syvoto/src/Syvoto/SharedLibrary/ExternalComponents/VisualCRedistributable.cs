using System;
using System.Diagnostics;
using System.IO;

using Microsoft.Win32;


namespace Syvoto.SharedLibrary.ExternalComponents
{
    /// <summary>
    /// Håndtering af VisualC versionen behandler 
    /// </summary>
    public static class VisualCRedistributable
    {
        /// <summary>
        /// Installationsrutine for Microssoft VisualC Runtime v11
        /// </summary>
        /// <param name="AppInstallFolder">
        /// Sti hvor installationsfilen er: 'vcredist_x86.exe'
        /// </param>
        public static void Install(string AppInstallFolder)
        {
            // Installation is assumed needed unless the registry check positively finds the value
            // 1.
            bool installationNeeded = true;

            try
            {
                // Check om runtime allerede er installeret i hklm
                object VisualCInstalled = null;

                if (Environment.Is64BitOperatingSystem)
                {
                    // On a 64-bit system the 32-bit (x86) runtime registers under the Wow6432Node
                    // view, so that path is read instead.
                    VisualCInstalled =
                        Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{95716cce-fc71-413f-8ad5-56c2892d4b3a}\\", "Installed", null);
                }
                else
                {
                    VisualCInstalled =
                        Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{95716cce-fc71-413f-8ad5-56c2892d4b3a}\\", "Installed", null);
                }

                // A missing key or value yields null, and unboxing null throws, which lands in the
                // catch and leaves installationNeeded true. A non-int value type also throws here.
                if ((int)VisualCInstalled == 1)
                {
                    installationNeeded = false;
                }
            }
            catch
            {
                // Ignorer fejl (har ikke test evnerne atm).
            }
            finally
            {
                // The install step sits in finally so it runs even when the registry lookup
                // throws.
                if (installationNeeded)
                {
                    try
                    {
                        // The file name is fixed to the x86 redistributable. If AppInstallFolder
                        // ends with a backslash, the path gets a doubled separator.
                        string installFileName = string.Format(@"{0}\{1}", AppInstallFolder, "vcredist_x86.exe");

                        // A missing installer is skipped silently and the method returns without
                        // installing anything.
                        if (File.Exists(installFileName))
                        {
                            // Make the new application process
                            ProcessStartInfo startInfo = new ProcessStartInfo();
                            // The quiet, no-restart switches keep the installer from showing UI or
                            // rebooting the machine.
                            startInfo.Arguments = "/install /quiet /norestart";
                            startInfo.FileName = installFileName;
                            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            startInfo.CreateNoWindow = true;


                            // The call blocks until the installer exits. Its exit code is never
                            // read, so a failed install is not reported.
                            using (Process process = Process.Start(startInfo))
                            {
                                //Wait for process to finish
                                process.WaitForExit();
                            }
                        }
                    }
                    catch
                    {
                        // Ignorer fejl (kan både ske ved avanceret sikkerhedsagent -
                        // anden situation kunne være rettigheder)
                    }
                }
            }
        }
    }
}
