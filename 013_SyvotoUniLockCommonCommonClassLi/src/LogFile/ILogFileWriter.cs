/*
 * Adds writing to ILogFile: opening a named file in a directory, starting it, writing items,
 * finishing it, or deleting it.
 */
using System;
using System.IO;

using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFileWriter
        : ILogFile, IDisposable
    {
        string FileName { get; }
        bool TemporaryFile { get; }

        bool IsStarted { get; }

        bool Open(DirectoryInfo directory, string fileName);
        bool Open(string directoryName, string fileName);

        bool Delete();

        /// <summary>
        /// Starts new content from the supplied LogFileRoot before items are written.
        /// </summary>
        bool StartNew(LogFileRoot root);

        LogFileWriteResult Write(LogFileItem item);

        bool Finish();
    }
}
