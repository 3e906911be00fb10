/*
 * Checks, as a cancellable async task, whether the process can write into a folder given by path,
 * which may be on a network share opened with a poller account. Start arms a progress timer and
 * runs Validate on a pool task. Validate opens share access, tries to create and delete a test
 * file, stops the timer and reports an Ok or Error FileAccessValidationResult through
 * NotifyCompleted. Stop and Validate share the m_DoContinue flag and the timer field.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.IO;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.FileAccessValidation;
using System.Threading.Tasks;
using System.Threading;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class FileAccessRightsValidater : AsyncTaskBase, IAsyncTaskData
    {

        System.Threading.Timer m_TickTimer;
        readonly string m_PathName;
        /// <summary>
        /// Set true when Validate begins and cleared by Stop; Validate reads it before touching the
        /// folder and again before reporting.
        /// </summary>
        bool m_DoContinue = false;

        /// <summary>
        /// The default timeout argument is a zero TimeSpan, so the public constructor, which passes
        /// none, calls SetTimeout with zero.
        /// </summary>
        private FileAccessRightsValidater(TimeSpan timeout = new TimeSpan())
           : base()
        {
            SetTimeout(timeout);
        }

        public FileAccessRightsValidater(string pathName)
            : this()
        {
            m_PathName = pathName;
        }

        /// <summary>
        /// Validate reads this on the background task, so it must be assigned before Start; it is
        /// handed to ULNetworkShareAccessor.Access with the path.
        /// </summary>
        public PollerUserAccount PollerUserAccount { get; set; }

        public override void Start()
        {
            // First tick comes after 500 ms, then every 500 ms, each one reporting progress until
            // StopTimer disposes it.
            m_TickTimer = new Timer(OnTick, null, 500, 500);

            // Start returns at once; the outcome arrives only through NotifyCompleted, from this
            // task or from Stop.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    Validate(PollerUserAccount);
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(exc.Message, false));
                    // Reached only if Validate throws past its own handlers; this reports Failed
                    // with an Error result.
                    NotifyCompleted(AsyncTaskStatus.Failed, fileAccessStatus: FileAccessStatus.Error);
                }
            });
        }

        public override void Stop(AsyncTaskStatus status = AsyncTaskStatus.Cancelled)
        {
            try
            {
                m_DoContinue = false;
                StopTimer();
            }
            catch { }
            finally
            {
                // In finally so the given status, Cancelled by default, is reported even if
                // stopping the timer throws.
                NotifyCompleted(status);
            }
        }

        void Validate(PollerUserAccount pollerAccount)
        {
            bool ok = false;

            NetworkShareAccessor networkShareAccessors = null;

            m_DoContinue = true;
            try
            {
                // A null accessor counts as failure below only when the path is not local.
                networkShareAccessors = ULNetworkShareAccessor.Access(m_PathName, pollerAccount);

                try{
                    // A remote path without share access, or a check that throws, ends the task as
                    // RanToCompletion with Error and skips the write test.
                    if (!RemoteFolderChecker.IsPathAndFileLocal(m_PathName) && networkShareAccessors == null)
                    {
                        StopTimer();
                        SendMessage(false);
                        return;
                    }
                }
                catch{
                    StopTimer();
                    SendMessage(false);
                    return;
                }                

                // A missing directory leaves ok false, so the result is Error.
                if (m_DoContinue && Directory.Exists(m_PathName))
                {
                    try
                    {
                        string testPath = Path.Combine(m_PathName, "permissiontest.txt");

                        var requestedPermission = new PermissionSet(PermissionState.None);
                        var fmAcc = new FileIOPermission(FileIOPermissionAccess.Write, testPath);
                        requestedPermission.AddPermission(fmAcc);

                        // The code-access check comes first: write permission for the test file
                        // must lie within the AppDomain's granted set before any real write is
                        // tried.
                        if (requestedPermission.IsSubsetOf(AppDomain.CurrentDomain.PermissionSet))
                        {
                            // Set before the write, so only an UnauthorizedAccessException or
                            // IOException from creating or deleting the file turns it back to
                            // false.
                            ok = true;

                            var tstream = new FileStream(testPath, FileMode.Create);
                            tstream.Dispose();
                            File.Delete(testPath);
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                    catch (UnauthorizedAccessException)
                    {
                        ok = false;
                    }
                    catch (IOException)
                    {
                        ok = false;
                    }
                }
            }
            catch (Exception exc)
            {
                // Other exceptions are only traced; ok keeps its current value and the share
                // access is still disposed below.
                SyvotoTrace.Tracer.TraceError("FileHandling::ValidateAccessRight  Exception  {0}", exc.ToString());
            }
            finally
            {
                if (networkShareAccessors != null)
                {
                    try
                    {
                        networkShareAccessors.Dispose();
                    }
                    catch { }
                }
            }

            StopTimer();

            // The flag is false here after Stop, and this is reported as Failed
            // with Error.
            if (m_DoContinue)
                SendMessage(ok);
            else
                NotifyCompleted(AsyncTaskStatus.Failed, fileAccessStatus: FileAccessStatus.Error);
        }

        /// <summary>
        /// Status is RanToCompletion whether or not access was granted; only the FileAccessStatus
        /// carries the answer.
        /// </summary>
        void SendMessage(bool ok)
        {
            FileAccessStatus fileAccessStatus = ok ? FileAccessStatus.Ok : FileAccessStatus.Error;
            NotifyCompleted(AsyncTaskStatus.RanToCompletion, fileAccessStatus);
        }

        #region Poller event handling

        void OnTick(object state)
        {
            NotifyProgress(0, "Validation running");
        }

        void NotifyCompleted(AsyncTaskStatus status, FileAccessStatus fileAccessStatus = FileAccessStatus.Unknown)
        {
            // Passes 0 and the wrapped status to the base NotifyCompleted; Unknown is what Stop
            // sends.
            NotifyCompleted(status, 0, new FileAccessValidationResult(fileAccessStatus));
        }

        void StopTimer()
        {
            // The null check and reset let both Validate and Stop call this more than once.
            if (m_TickTimer != null)
            {
                m_TickTimer.Dispose();
                m_TickTimer = null;
            }
        }

        #endregion
    }
}
