/*
 * Static front end that owns the single trace source for the process. Init stores the folder and
 * level, builds a SyvotoTraceSource that writes to a time-stamped .log file, sets the per-file
 * size cap and prunes old logs. Until Init runs, Tracer hands out a console dummy. After each
 * level-named trace call the file source invokes WatchFile, which deletes the current file once it
 * grows past the cap. WatchFolder and DelteEmptyLogOnAppClose add folder watchers that, on every
 * change, enforce a 100 MB folder total or delete an empty current log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.SharedLibrary.Tracing
{
    public class SyvotoTrace
    {
        /// <summary>
        /// Null until Init or the first read of Tracer, whichever comes first; Init replaces a
        /// dummy created earlier.
        /// </summary>
        private static ISyvotoTraceSource m_Tracer = null;

        /// <summary>
        /// Shared switch handed to the file source; it is the library's own TraceSwitch class (a
        /// name plus an enabled flag), and its name "Tracer" also names the file listener.
        /// </summary>
        public static TraceSwitch       TracerSwitch = new TraceSwitch("Tracer", true);

        private static bool             m_IsInitialized = false;

        private static string           m_TraceFolder;

        private static SourceLevels     m_InitalizedSourceLevel;

        /// <summary>
        /// Per-file limit in bytes; 1048576 is 1 MB until Init replaces it through SetMaxFileSize.
        /// </summary>
        private static int              m_MaxFileSize = 1048576;

        public static void WatchFile(string traceFileName, TraceSource currentTraceSource)
        {
            try
            {
                // The path is rebuilt from the folder given to Init plus the bare file name,
                // joined with a backslash.
                string currentFilePath = m_TraceFolder + @"\" + traceFileName;
                FileInfo currentFileInfo = new FileInfo(currentFilePath);
                if (currentFileInfo.Exists && currentFileInfo.Length > GetMaxFileSize())
                {
                    // Closing the source closes its listeners, releasing the file so the delete
                    // below can succeed.
                    currentTraceSource.Close();

                    // Clearing the read-only flag first keeps Delete from failing on a read-only
                    // file.
                    currentFileInfo.Attributes &= ~FileAttributes.ReadOnly;
                    currentFileInfo.Delete();
                }
            }
            catch
            {
                // when current file has to be deleted and trace listener is open on it, delete operation generate exception
                // We're working at the limit of the trace sys.
            }
        }
        private static int GetMaxFileSize()
        {
            return m_MaxFileSize;
        }

        /// <summary>
        /// Does nothing if the folder does not exist at the time of the call.
        /// </summary>
        public static void WatchFolder()
        {
            if (Directory.Exists(m_TraceFolder))
            {
                FileSystemWatcher fsw = new FileSystemWatcher(m_TraceFolder);

                fsw.EnableRaisingEvents = true;
                // On each Changed event the lengths of the folder's top-level files are summed.
                // When the total reaches 104857600 bytes (100 × 1024 × 1024), every file is
                // deleted, the current log included, and files that cannot be deleted are skipped.
                fsw.Changed += new FileSystemEventHandler((object sender, FileSystemEventArgs eventData) => 
                {
                    long traceDirectorySize = 0;
                    try
                    {
                        if (Directory.Exists(m_TraceFolder))
                        {
                            string[] files = Directory.GetFiles(m_TraceFolder);
                            foreach (string file in files)
                            {
                                FileInfo fi = new FileInfo(file);
                                traceDirectorySize += fi.Length;
                            }

                            // 100 Mb
                            if (traceDirectorySize >= 104857600)
                            {
                                foreach (string file in files)
                                {
                                    try
                                    {
                                        File.Delete(file);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    catch { }
                });
            }
        }
        /// <summary>
        /// Only the first successful call takes effect; later calls return true without applying
        /// new arguments. An exception leaves the flag false and shows up only as the false return.
        /// </summary>
        public static bool Init(string TraceFolder, string ApplicationName, SourceLevels SourceLevel  = SourceLevels.All, int keepForDays = 30, int maxFileSixeMB = 0)
        {
            if (m_IsInitialized)
            {
                return true;
            }

            try
            {
                m_TraceFolder = TraceFolder;
                m_InitalizedSourceLevel = SourceLevel;

                m_Tracer    = new SyvotoTraceSource();

                // Must follow storing the source level, because a size of zero is derived from
                // that level.
                SetMaxFileSize(maxFileSixeMB);

                m_Tracer.Init(TracerSwitch, ApplicationName, TraceFolder, m_InitalizedSourceLevel);

                // Runs after the source is set up so each deletion it logs reaches the new file.
                DeleteOldLogs(keepForDays);

                m_IsInitialized = true;
            }
            catch { }
            return m_IsInitialized;
        }
        private static void SetMaxFileSize(int maxFileSixeMB)
        {
            // Zero means derive the cap from the source level; for example Warning gives 1, so 1 ×
            // 1024 × 1024 = 1048576 bytes. Any other value is taken as megabytes, and a negative
            // one yields a negative cap that every existing file exceeds.
            if(    maxFileSixeMB == 0 )
            {
                m_MaxFileSize = MbToBytes(GetMaxFileSizeFromSourceLevel());
            }
            else
            {
                m_MaxFileSize = MbToBytes(maxFileSixeMB);
            }
        }
        private static int MbToBytes(int maxFileSixeMB)
        {
            // Computed in int arithmetic, so 2047 is the largest megabyte count that fits; larger
            // values wrap in unchecked code.
            return (maxFileSixeMB * 1024 * 1024);
        }
        private static int GetMaxFileSizeFromSourceLevel()
        {
            // All, Information, Verbose and ActivityTracing map to 100 MB; every other level, such
            // as Warning, Error, Critical or Off, maps to 1 MB.
            switch (m_InitalizedSourceLevel)
            {
                case SourceLevels.All:
                case SourceLevels.Information:
                    return 100;
                case SourceLevels.Verbose:
                case SourceLevels.ActivityTracing:
                    return 100;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Does nothing if the folder does not exist at the time of the call.
        /// </summary>
        public static void DelteEmptyLogOnAppClose()
        {
            if (Directory.Exists(m_TraceFolder))
            {
                FileSystemWatcher fsw = new FileSystemWatcher(m_TraceFolder);

                fsw.EnableRaisingEvents = true;
                // On each Changed event the file the tracer currently writes to is deleted if its
                // length is zero. If no file source exists yet, nothing is deleted.
                fsw.Changed += new FileSystemEventHandler((object sender, FileSystemEventArgs eventData) => 
                {
                    try
                    {
                        // Since we delete the file after closing Logger file access is granted
                        string currentlyLoggedFilePath = m_Tracer.TraceFilePath;
                        if( File.Exists(currentlyLoggedFilePath))
                        {
                            FileInfo fi = new FileInfo( currentlyLoggedFilePath);
                            if (fi.Length < 1)
                            {
                                try
                                {
                                    File.Delete(currentlyLoggedFilePath);
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                });
            }
        }

        /// <summary>
        /// Delete log files that are older then current date - days to keep
        /// </summary>
        /// <param name="keepForDays"></param>
        private static void DeleteOldLogs( int keepForDays)
        {
            try
            {
                // The cutoff is midnight today minus keepForDays. With 30, a .log file whose last
                // write date or creation time falls before midnight 30 days ago is deleted. Only
                // the .log extension, compared in lower case, qualifies.
                DateTime cutoffDate = DateTime.Now.Date.AddDays(-keepForDays);

                DirectoryInfo traceDirInfo = new DirectoryInfo(m_TraceFolder);

                List<FileInfo> filesToDelete = traceDirInfo.GetFiles().Where(logfile =>
                      (logfile.LastWriteTime.Date < cutoffDate || logfile.CreationTime < cutoffDate)
                   && logfile.Extension.ToLower() == ".log").ToList();

                // Each file is logged before deletion, and a failure on one file does not stop the
                // others.
                foreach (FileInfo logFile in filesToDelete)
                {
                    try
                    {
                        Tracer.TraceEvent(TraceEventType.Information, 0, String.Format("Deleting log file '{0}' Creation date: {1} LastWriteTime:{2}",
                            logFile.Name, logFile.CreationTime, logFile.LastWriteTime));

                        logFile.Attributes &= ~FileAttributes.ReadOnly;
                        logFile.Delete();
                    }
                    catch{}
                }
            }
            catch { }
        }

        public static bool Initialized
        {
            get
            {
                return m_IsInitialized;
            }
            private set
            {
                m_IsInitialized = value;
            }
        }

        /// <summary>
        /// Reads and writes the level of whatever Tracer returns, so use before Init acts on the
        /// console dummy.
        /// </summary>
        public static SourceLevels SourceLevel
        {
            get
            {
                return Tracer.SourceLevel;
            }
            set
            {
                Tracer.SourceLevel = value;
            }
        }
        
        /// <summary>
        /// Before Init the stored level is the default SourceLevels.Off, so calling this then
        /// silences the dummy.
        /// </summary>
        public static void RestoreSourceLevel()
        {
            SourceLevel = m_InitalizedSourceLevel;
        }

        /// <summary>
        /// Falls back to a console-only dummy so trace calls made before Init do not throw; Init
        /// later replaces it.
        /// </summary>
        public static ISyvotoTraceSource Tracer
        {
            get
            {
                if (m_Tracer == null)
                    m_Tracer = new SyvotoTraceDummy(); // avoid run time exceptions
                return m_Tracer;
            }
        }
    }
}
