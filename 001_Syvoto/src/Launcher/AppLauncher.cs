/*
 * Starts the editor executable from a given folder on a thread-pool thread, passing the host as
 * its only argument, and exits the WinForms application with a message box if the start fails. The
 * id of the started process is kept so KillApplication can end that same process later.
 * WaitForAppStart blocks a pool thread until a local named pipe server accepts a connection, then
 * exits the application. ShowExistingInstance looks for an editor window, splash window or editor
 * process belonging to the current Windows user, so a caller can avoid starting a second copy.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using System.Security.Permissions;
using System.Security;
using Syvoto.SharedLibrary.Win32;
using Syvoto.SharedLibrary.Win32.API;
using System.Windows.Forms;
using System.IO.Pipes;

namespace Launcher
{
    class AppLauncher
    {
        /// <summary>
        /// Stays 0 until a start succeeds; it is written on the pool thread in StartApplication and
        /// read by KillApplication.
        /// </summary>
        private int m_ProcessID;
        private const string ExeExtension = ".exe";

        private const string AccessEditorName = "AdgangseditorMain";
        private const string AccessEditorTitle = "UniLock Adgangseditor";
        private const string SplashScreenTitle = "UniLock System 10";

        private const string ClientPipeName = "comPipe";

        internal void StartApplication(string launchPath, string pollerServiceHost)
        {
            // A backslash is always inserted, so "C:\App" gives "C:\App\AdgangseditorMain.exe",
            // while "C:\App\" would give a doubled separator.
            string launchApplication = string.Format("{0}\\{1}{2}", launchPath, AccessEditorName, ExeExtension);
            string startArguments = pollerServiceHost;

            // The launch runs asynchronously, so this method returns at once and any failure is
            // reported later from the pool thread.
            ThreadPool.QueueUserWorkItem(delegate(Object state)
            {
                bool retVal = false;
                string errMessage = string.Empty;

                try
                {
                    Process launchProcess = new Process();
                    // The working directory is the launch folder, so relative paths used by the
                    // editor resolve there.
                    ProcessStartInfo startInfo = new ProcessStartInfo(launchApplication) { Arguments = startArguments, UseShellExecute = false, WindowStyle = ProcessWindowStyle.Normal, WorkingDirectory = launchPath };
                    launchProcess.StartInfo = startInfo;
                    try
                    {
                        retVal = launchProcess.Start();
                        // The id is stored only after Start returned without throwing.
                        m_ProcessID = launchProcess.Id;
                    }
                    catch (ObjectDisposedException ode)
                    {
                        errMessage = string.Format("ObjectDisposedException - {0}", ode.Message);
                    }
                    catch (InvalidOperationException ioe)
                    {
                        errMessage = string.Format("InvalidOperationException - {0}", ioe.Message);
                    }
                    catch (Win32Exception wine)
                    {
                        errMessage = string.Format("Win32Exception - {0}", wine.Message);
                    }
                }
                catch (Exception exc)
                {
                    errMessage = string.Format("Exception - {0}", exc.Message);
                }

                // retVal stays false whenever an exception was caught, so the message shows the
                // host, the file and, when one was captured, the exception text.
                if (!retVal)
                {
                    MessageBox.Show(string.Format("Programmet kunne ikke startes!\r\n\r\nVært: {0}\r\nFil: {1}{2}",
                                        pollerServiceHost, launchApplication, !string.IsNullOrEmpty(errMessage) ? string.Format("\r\n\r\nFejlmeddelelse: {0}", errMessage) : string.Empty), AccessEditorTitle);
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Errors are swallowed: ArgumentException means no process with the stored id is running,
        /// and any failure from Kill is ignored, so the call never throws from these.
        /// </summary>
        internal void KillApplication()
        {
            try
            {
                Process editorProcess = Process.GetProcessById(m_ProcessID);

                try
                {
                    editorProcess.Kill();
                }
                catch (Win32Exception)
                { }
                catch (NotSupportedException)
                { }
                catch (InvalidOperationException)
                { }
                catch
                { }
            }
            catch (ArgumentException)
            { }
        }

        internal void WaitForAppStart()
        {
            ThreadPool.QueueUserWorkItem(delegate(Object state)
            {
                // Connect has no timeout, so the pool thread waits until a server creates this
                // pipe on the local machine; no data is read and the stream is disposed right
                // away.
                using (NamedPipeClientStream PipeStream = new NamedPipeClientStream(".", ClientPipeName, PipeDirection.In))
                    PipeStream.Connect();

                Application.Exit();
            });
        }

        /// <summary>
        /// Returns false if the permission check fails. If an editor window exists, a show message
        /// is posted to it regardless of owner, and true results only when its account equals the
        /// current user name. Otherwise a splash window alone gives true.
        /// </summary>
        internal bool ShowExistingInstance
        {
            get
            {
                bool retVal = false;

                if (HasEnviromentPermissions())
                {
                    WindowsEnumerator enumWin = new WindowsEnumerator();

                    EnumWindowInfo info = enumWin.GetDotNetWindowFromTitle(AccessEditorTitle);
                    if (info != null)
                    {
                        MessagePump.PostMessage(info.Handle, MessagePump.WM_SHOWINSTANCE, IntPtr.Zero, IntPtr.Zero);

                        string username = Kernel.WindowAccountFromWindowHandle(info.Handle);
                        // The names are compared with case-sensitive ordinal equality.
                        if (WindowsIdentity.GetCurrent().Name.Equals(username))
                            retVal = true;
                    }
                    else
                    {
                        if (enumWin.GetDotNetWindowFromTitle(SplashScreenTitle) != null)
                            retVal = true;
                    }

                    // Tjek om en ny Editor er startet
                    if (!retVal == true)
                    {
                        // When several editor processes exist, only the first in the array is
                        // checked.
                        Process[] procArr = Process.GetProcessesByName(AccessEditorName);
                        if (procArr.Length > 0)
                        {
                            string username = Kernel.WindowAccountFromProcessId((uint)procArr[0].Id);
                            if (WindowsIdentity.GetCurrent().Name.Equals(username))
                                retVal = true;
                        }
                    }
                }

                return retVal;
            }
        }

        private bool HasEnviromentPermissions()
        {
            bool bRet = false;

            // The demand is for unrestricted access; failure shows a message box and returns
            // false.
            EnvironmentPermission enviPerm = new EnvironmentPermission(PermissionState.Unrestricted);
            try
            {
                enviPerm.Demand();
                bRet = true;
            }
            catch (SecurityException)
            {
                MessageBox.Show("Programmet har ikke rettigheder til at tilgå system variabler", AccessEditorTitle);
            }
            catch (Exception)
            {
                MessageBox.Show("Fejl ved check af system variabler", AccessEditorTitle);
            }
            return bRet;
        }
    }
}
