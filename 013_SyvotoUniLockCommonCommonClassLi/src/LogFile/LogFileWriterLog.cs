/*
 * Writes plain text log files: a header of '#' directive lines when a file is created, then one
 * line per item holding its function message. Failures while writing are traced and reported as
 * false rather than thrown.
 */
using System;
using System.IO;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.FilesFolders;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public class LogFileWriterLog
        : LogFileWriterBase
    {
        public LogFileWriterLog()
            : base(LogFileType.Log)
        {   
        }

        protected override bool CreateNewFile(
            FileStream target,
            string itemRootElement,
            LogFileRoot root)
        {
            try
            {
                // Disposing the StreamWriter also closes target, so later writes go through
                // GetFileWriter instead of this stream.
                using (var writer = new StreamWriter(target))
                {
                    writer.WriteLine("#Software: Syvoto Web Api");
                    writer.WriteLine($"#Version: {root.UniLockInfo}");
                    // DateTime.Now stamps local time, formatted with the current culture.
                    writer.WriteLine($"#Date: {DateTime.Now}");
                    writer.WriteLine("#Fields: date time s-ip cs-username s-sitename s-computername s-ip s-port cs-method cs-uri-stem cs-uri-query sc-status sc-win32-status sc-bytes cs-bytes time-taken cs-version cs-host cs(User-Agent) cs(Cookie) cs(Referrer) sc-substatus");

                    return true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(String.Format("{0} LogFileWriterLog::CreateNewFile Exception {1}", DateTime.UtcNow, ex));
            }

            return false;
        }

        protected override StreamWriter GetFileWriter(FileStream target)
        {
            var fileInfo = new FileInfo(LogFile.FullName);

            // AppendText opens the file at LogFile's path for appending, so each item lands after
            // the header and any earlier lines.
            return fileInfo.AppendText();
        }

        protected override bool WriteToFile(
            StreamWriter writer,
            LogFileItem item)
        {
            try
            {
                writer.WriteLine(item.Function.Message);
                return true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(String.Format("{0} LogFileWriterLog::WriteToFile Exception {1}", DateTime.UtcNow, ex));
            }

            return false;
        }

        protected override bool FinishFile()
        {
            // Plain lines need no trailer, so finishing always succeeds.
            return true;
        }

        protected override bool DeleteFile(bool all)
        {
            // With all false, nothing is deleted and false is returned; with all true, the result
            // is that of FileCopy.DeleteFile.
            return all && FileCopy.DeleteFile(LogFile.FullName);
        }
    }
}
