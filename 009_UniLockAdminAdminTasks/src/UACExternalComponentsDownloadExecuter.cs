/*
 * Drives the external components download window from a flat string argument list. The first five
 * positions carry the component list name, uirToServicePack, uirToKnowledgbase, an id and the
 * destination folder, and every later position describes one file to fetch. The window is shown
 * modelessly while Download runs, then shown modally, blocking until the user closes it, before it
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace UniLockAdmin.AdminTasks
{
    public class UACExternalComponentsDownloadExecuter : IAdminTask
    {
        #region IAdminTask Members

        public bool DoTask(params object[] taskArguments)
        {
            SyvotoTrace.Tracer.TraceInformation("UACExternalComponentsDownloadExecuter::DoTask  TaskArguments.Length={0}", taskArguments.Length);
            bool result = false;
            // Thrown outside the try, so a short list reaches the caller instead of returning
            // false; six is the minimum so at least one file entry position exists.
            if (taskArguments.Length < 6)
            {
                SyvotoTrace.Tracer.TraceCritical("UACExternalComponentsDownloadExecuter::DoTask  Missing vital arguments");
                throw new ArgumentException("The Task is missing vital arguments!");
            }
            try
            {
                int i = 0;
                // A lone "|" stands for an absent value in the first three positions and becomes
                // null.
                string fileComponentsName = (string)taskArguments[i++]; if (fileComponentsName == "|") { fileComponentsName = null; }
                string uirToServicePack = (string)taskArguments[i++]; if (uirToServicePack == "|") { uirToServicePack = null; }
                string uirToKnowledgbase = (string)taskArguments[i++]; if (uirToKnowledgbase == "|") { uirToKnowledgbase = null; }
                string id = (string)taskArguments[i++];
                string destinationDir = (string)taskArguments[i++];

                List<ULFilesDownloadForm.ULFile> downloadList = new List<ULFilesDownloadForm.ULFile>();
                for (int j = i; j < taskArguments.Length; j++)
                {
                    // Each entry is two fields separated by "|"; "a|b" becomes ULFile("a", "b"),
                    // while "a" or "a|b|c" is silently skipped.
                    string[] arr = ((string)taskArguments[j]).Split('|');
                    if (arr.Length == 2)
                    {
                        downloadList.Add(new ULFilesDownloadForm.ULFile(arr[0], arr[1]));
                    }
                }
                
                // Show UniLock External Components download UI
                ULFilesDownloadForm extenalComponentsDownloadForm = new ULFilesDownloadForm();
                extenalComponentsDownloadForm.Show();
                extenalComponentsDownloadForm.Init(fileComponentsName, uirToServicePack, uirToKnowledgbase);
                extenalComponentsDownloadForm.Download(id, destinationDir, downloadList);
                // Hide is needed because WinForms refuses ShowDialog on a form that is already
                // visible.
                extenalComponentsDownloadForm.Hide();
                extenalComponentsDownloadForm.ShowDialog();
                extenalComponentsDownloadForm.Dispose();

                result = true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("UACExternalComponentsDownloadExecuter::DoTask  Exception  {0}", ex.ToString());
            }

            SyvotoTrace.Tracer.TraceInformation("UACExternalComponentsDownloadExecuter::DoTask  Result={0}", result);
            return result;
        }

        #endregion
    }
}
