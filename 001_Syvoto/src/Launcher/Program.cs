using System;
using System.Windows.Forms;

namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// Launcher.exe &lt;server host&gt;: copies the client files from the launcher's own folder into
        /// the local cache of that host and starts the editor from there with the host.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AppLauncher appLauncher = new AppLauncher();
            if (IsEditorRunning(appLauncher))
            {
                return;
            }

            string pollerServiceHost = args.Length > 0 ? args[0] : string.Empty;
            Application.Run(new SplashScreen(appLauncher, new WorkstationDownload(Application.StartupPath, pollerServiceHost), pollerServiceHost));
        }

        private static bool IsEditorRunning(AppLauncher appLauncher)
        {
            try
            {
                return appLauncher.ShowExistingInstance;
            }
            catch (TypeInitializationException)
            {
                // No Win32 window functions on this system (Mono): no window to look for.
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
