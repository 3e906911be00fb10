/*
 * Starts the editor only when a launcher passes a service host as the first argument, which also
 * sets up the client configuration for the session. Main then hooks both exception handlers, sets
 * the grid license, starts tracing, and uses a mutex on the application name so that only one
 * instance runs. If another instance holds the mutex and its window is found by title, a message
 * is posted to that window and this process ends. Otherwise InitializeSyvotoLibs must find the
 * admin executable next to the entry assembly before the form's message loop starts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using System.Threading;
using System.Reflection;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Win32;
using API = Syvoto.SharedLibrary.Win32.API;

namespace Syvoto.UniLock.AdgangsEditor
{
	static class Program
	{
		/// <summary>
		/// Kept in a static field so the instance object stays referenced for the whole run.
		/// </summary>
		private static SharedLibrary.Threading.ApplicationInstance m_Instance;
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
      {
        // With no arguments this shows a notice and returns false, so Main exits before any
        // handler, license or form is set up.
        if (!CheckLauncherConditions(args))
        {
          return;
        }
        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

        Xceed.Grid.Licenser.LicenseKey = Common.UnilockCommonResources.UnilockResources.XCEEDKEY;

        InitializeApplicationSettings();

        m_Instance = new SharedLibrary.Threading.ApplicationInstance(AppDomain.CurrentDomain.SetupInformation.ApplicationName);
        // The form is built before the mutex check, so it is constructed even on the branch that
        // only signals an existing window.
        Editor mainForm = new Editor();
        if (m_Instance.CreateMutex())
        {
          //No instance running
          
					if (InitializeSyvotoLibs())
						Application.Run(mainForm);
        }
        else
        {
          SyvotoTrace.Tracer.TraceInformation("Create Mutex failed. Program already running");
          // If no window with the global title is found, the code falls through and starts this
          // instance normally despite the failed mutex.
          EnumWindowInfo editorWindow = new WindowsEnumerator().GetDotNetWindowFromTitle(Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle);
          if (editorWindow != null)
          {
            // The owning account is only traced.
            string editorWnd = API.Kernel.WindowAccountFromWindowHandle(editorWindow.Handle);
            Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceInformation("Program running on user {0}", editorWnd);
            if (editorWindow != null)
            {
              // Main returns after this post, so no second message loop is started.
              API.MessagePump.PostMessage(editorWindow.Handle, API.MessagePump.WM_SHOWINSTANCE, IntPtr.Zero, IntPtr.Zero);
            }
          }
          else
          {
						if (InitializeSyvotoLibs())
							Application.Run(mainForm);
          }
        }
      }
		}

		/// <summary>
		/// Handles exceptions on the UI thread: the error is traced, then the user picks Abort,
		/// Retry or Ignore. Retry and Ignore both just return, so the message loop keeps running.
		/// Because result starts as Abort and the check sits in finally, the app also exits if
		/// tracing or the dialog throws.
		/// </summary>
		public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			DialogResult result = DialogResult.Abort;
			try
			{
				//Log this exception
        SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo(e.Exception.Message + e.Exception.StackTrace, false, 2));

				result = MessageBox.Show("En kritisk fejl er opstået under afvikling af programmet:\nTryk [Abort] for at afslutte programmet,\nTryk [Retry] for at forsøge igen, \nTryk [Ignore] for at ignorere fejlen og fortsætte.\nFejlbeskeden er:\n\n" + e.Exception.Message + e.Exception.StackTrace,
								"Fejl i programmet", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
			}
			finally
			{
				if (result == DialogResult.Abort)
				{
					Application.Exit();
				}
			}
		}

		private static void InitializeApplicationSettings()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
      // Traces go to the log folder, filtered at Warning level.
      SyvotoTrace.Init(Syvoto.UniLock.Common.Types.UnilockFolders.GetFolder(FolderType.Log), "Adgangseditor",SourceLevels.Warning,30);
		}

		private static bool InitializeSyvotoLibs()
		{
			bool success = true;
			try
			{
				// The inner catch traces the error; the outer catch still yields false if that
				// tracing call throws.
				try
				{
					Syvoto.General.Management.SQLManagementSettings.LogErrors = false;
	        SharedLibrary.Logging.SystemLog.Enabled = false;
					
	        ULElevatedProcessInstaller.ElevatedUACProcess = SetAdminExe();
					
					// Startup succeeds only when SetAdminExe returned a path; it returns null both
					// for a missing file and for any exception.
					success = (ULElevatedProcessInstaller.ElevatedUACProcess != null);
				}
				catch(Exception ex)
				{
					success = false;
					Syvoto.SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceCritical("Editor::InitializeSyvotoLibs  {0}", ex.ToString());
				}
			}
			catch
			{
				success = false;
			}
			if (!success)
			{
				MessageBox.Show("Programmet kunne ikke startes!", "UniLock Adgangseditor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			return success;
		}

		private static string SetAdminExe()
		{
			try
			{
				
        // The path is the entry assembly's directory with a trailing separator ensured, followed
        // by the admin executable name from the resources.
        string uniLockAdminApp = StringExtensions.ConcatPerf(StringExtensions.EnsurePathEnding(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)), AdgangsEditorResources.UNILOCK_ADMINAPP);
        if (File.Exists(uniLockAdminApp))
        {
          return uniLockAdminApp;
        }
        MessageBox.Show(AdgangsEditorResources.Program_ComponentMissing, Common.UnilockCommonResources.UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch { }

			return null;

		}


    private static bool CheckLauncherConditions(string[] args)
    {
      // Check if run from launcher or not
      if (args.Length == 0)
      {
        MessageBox.Show("Dette program anvendes internt af UniLock.", "UniLock Adgangseditor", MessageBoxButtons.OK, MessageBoxIcon.Information);
        Application.Exit();
        return false;
      }
      //Get info from launcher
      AESession.SvcHost = args[0];


      //Determine if ServerMode
      bool bServerMode = Environment.MachineName.ToLower().Equals(args[0].ToLower());

      //Setup base for config and update configurations
      ULClientConfiguration clientConfig = new ULClientConfiguration(Assembly.GetExecutingAssembly(), bServerMode);

      clientConfig.ServiceHostAddress = args[0];
      AESession.CurrentSession.UpdateClientConfiguration(clientConfig);
      return true;

    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      try
      {
        Exception ex = e.ExceptionObject as Exception;
        // The `as` cast gives null for non-Exception objects, which the trace replaces with
        // "UNKNOWN".
        SyvotoTrace.Tracer.TraceCritical("Program::CurrentDomain_UnhandledException - Adgangseditor unhandled exception: {0}", ex?.ToString() ?? "UNKNOWN");
        MessageBox.Show("En fatal fejl er opstået under afvikling af programmet.\nProgrammet afsluttes.\nFejlbeskeden er:\n\n" + ex.Message + ex.StackTrace, "Fejl i programmet", MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      finally
      {

        // Exit runs in finally, so it happens even if the dialog throws.
        Application.Exit();
      }
    }
  }
}
