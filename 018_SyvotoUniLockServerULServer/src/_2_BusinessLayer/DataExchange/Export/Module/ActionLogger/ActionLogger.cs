/*
 * Collects export action records in memory and writes them from a background task to a text file
 * named with the time the logger was created. Callers enqueue records through OnActionPerformed,
 * but only while Enabled is true. Setting Enabled to true starts a task that runs Run_exe until
 * Enabled turns false. The caller threads and that task share only the queue, and every access to
 * it is made under a lock on the queue. Each pass of the task appends every queued record to the
 * file, then waits up to one second or until the wait handle is signalled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger
{
    internal struct ActionInfo
    {
        public DateTime ActionTime;
        public string ReceiverName;
        public string ActionDescription;
        public long OID;

        public ActionInfo(string receiverName, string actionDescription, long oid)
        {
            // The timestamp is taken when the record is queued, not when it is written, so a
            // written line can lag its own time by up to about a second.
            ActionTime = DateTime.Now;
            ReceiverName = receiverName;
            ActionDescription = actionDescription;
            OID = oid;
        }
    }

    public class ActionLogger : IActionLogger
    {
        private readonly string m_FileName;
        private readonly Queue<ActionInfo> m_ActionQueue;
        /// <summary>
        /// Lets the Enabled setter wake the writer loop early instead of waiting the full second in
        /// WaitOne.
        /// </summary>
        private readonly AutoResetEvent m_WriteDelay;

        private bool m_Enabled;

        public ActionLogger(string path)
        {
            m_FileName = SetFilename(path);
            m_ActionQueue = new Queue<ActionInfo>();
            m_WriteDelay = new AutoResetEvent(false);
            m_Enabled = false;
        }

        public bool Enabled
        {
            get => m_Enabled;
            set
            {
                // When the logger is already running, signalling the event wakes a loop parked in
                // WaitOne so it rechecks m_Enabled; the 10 ms sleep gives that loop a moment to
                // see the new value before a new task may be started.
                if (m_Enabled)
                {
                    // Make sure task is terminated before changing Enabled
                    m_WriteDelay.Set();
                    Thread.Sleep(10);
                }
                m_Enabled = value;
                if (m_Enabled)
                {
                    Task.Factory.StartNew(Run);
                }
            }
        }

        /// <summary>
        /// Only sender, description and oid are kept; returnCode, setupOid and setupName are
        /// ignored. While disabled, calls are dropped rather than buffered.
        /// </summary>
        public void OnActionPerformed(string sender, string description, WriteReturnCodesEnum returnCode, long oid, long setupOid, string setupName)
        {
            if (m_Enabled)
            {
                var actionInfo = new ActionInfo(sender, description, oid);
                lock (m_ActionQueue)
                {
                    m_ActionQueue.Enqueue(actionInfo);
                }
            }
        }

        /// <summary>
        /// Fixes the file once per instance, so every record this logger writes goes to the same
        /// file. Example: "C:\exp" becomes "C:\exp\ExportLog_&lt;formatted time&gt;.txt", while a
        /// path already ending in '/' or '\' is kept as it is.
        /// </summary>
        private string SetFilename(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("Path is not allowed to be null or empty");
            }
            char last = path[path.Length - 1];
            if (last != '/' && last != '\\')
            {
                path += @"\";
            }
            return path + @"ExportLog_" + FormatUtils.FormatTimeForFileName_YMD__HMS(DateTime.Now) + ".txt";
        }

        /// <summary>
        /// Any exception from the loop is traced and the task then ends, so it is not restarted
        /// while m_Enabled stays true.
        /// </summary>
        private void Run()
        {
            try
            {
                Run_exe();
            }
            catch (Exception ex)
            {
                SharedLibrary.Tracing.SyvotoTrace.Tracer.TraceError(SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo(ex.Message));
            }
        }


        private void Run_exe()
        {
            while (m_Enabled)
            {
                lock (m_ActionQueue)
                {
                    // The file is opened in append mode only when there is something to write, and
                    // the lock is held during the file I/O, so OnActionPerformed callers block
                    // until the batch is written.
                    if (m_ActionQueue.Count > 0)
                    {
                        using (var sw = new StreamWriter(m_FileName, true))
                        {
                            while (m_ActionQueue.Count > 0)
                            {
                                var info = m_ActionQueue.Dequeue();
                                // An OID of zero or below omits the "(OID=n)" suffix.
                                if (info.OID > 0)
                                {
                                    sw.WriteLine("{0}: {1} - {2} (OID={3})",
                                        info.ActionTime.ToString(CultureInfo.InvariantCulture), info.ReceiverName, info.ActionDescription, info.OID);
                                }
                                else
                                {
                                    sw.WriteLine("{0}: {1} - {2}",
                                        info.ActionTime.ToString(CultureInfo.InvariantCulture), info.ReceiverName, info.ActionDescription);
                                }
                            }
                        }
                    }
                }
                // Returns after one second or as soon as the Enabled setter signals the event.
                m_WriteDelay.WaitOne(1000);
            }
        }
    }
}
