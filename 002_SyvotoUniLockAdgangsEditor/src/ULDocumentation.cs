/*
 * Opens UniLock documentation in Windows Explorer, either a named manual file or the whole
 * documentation folder. The base folder depends on the session: on the install PC it is the
 * DataSystem folder, and elsewhere it is the poller install share followed by the documentation
 * folder. A manual that cannot be found falls back to opening the folder. If neither can be
 * opened, or anything throws, the user sees an error box and the call returns false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Poller.Service;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Open documentation, determine path to 'Unilock Manualer'-folder,
    /// or a specific manual in the folder.
    /// </summary>
    public static class ULDocumentation
    {
        public static bool Show()
        {
            // With no manual given, the file lookup is skipped and the folder is opened.
            return Show(null);
        }

        public static bool Show(string manual)
        {
            string message;

            try
            {
                StringBuilder documentationDirectory = new StringBuilder();

                if (AESession.CurrentSession.IsInstallPc)
                {
                    documentationDirectory.Append(UnilockFolders.GetFolder(FolderType.DataSystem));
                }
                else
                {
                    // The install information is refreshed before a new PollerIntallInfo is
                    // created and its Share is read.
                    PollerIntallInfo.Update();
                    PollerIntallInfo psi = new PollerIntallInfo();
                    documentationDirectory.Append(psi.Share);
                    // The share and the folder name are joined directly, with no separator added
                    // between them.
                    documentationDirectory.Append(UnilockFolders.GetFolder(FolderType.UnilockDocumentation));
                }

                string path = documentationDirectory.ToString();

                if (!string.IsNullOrEmpty(manual))
                {
                    string documentationFile = Path.Combine(documentationDirectory.ToString(), manual);

                    // A manual that is not found is only traced, and control falls through to
                    // opening the folder instead.
                    if (string.IsNullOrEmpty(documentationFile) || !File.Exists(documentationFile))
                    {
                        SyvotoTrace.Tracer.TraceWarning("ULDocumentation::Show  manualFile='{0}'  not found", documentationFile);
                    }
                    else
                    {
                        // Explorer is given the file path, which opens the file rather than just
                        // showing its folder.
                        Process.Start("explorer.exe", documentationFile);
                        return true;
                    }
                }

                // Every path that reaches the message box has set message first, either here or in
                // the catch.
                if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                {
                    message = "folder '" + path + "' ikke fundet";
                    SyvotoTrace.Tracer.TraceWarning("ULDocumentation::Show  documentationDirectory='{0}'  not found", path);
                }
                else
                {
                    Process.Start("explorer.exe", path);
                    return true;
                }
            }
            catch(Exception ex)
            {
                message = "fejl '" + ex.Message + "' opstået";
                SyvotoTrace.Tracer.TraceError("ULDocumentation::Show  Exception  {0}", ex);
            }

            // The error text shown to the user is in Danish; the method reports failure by
            // returning false after the box is closed.
            UMessageBox.Show("Kan ikke vise dokumentation til UniLock,\r\n" + message + ".", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
    }
}
