/*
 * A log file instance tied to one setup that holds a swappable ILogFileWriter. StartNew, Write and
 * Finish each take a LogFileToken. Write returns a LogFileWriteResult rather than a bool.
 */
using System;
using System.IO;

using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFileInstance
        : IDisposable
    {
        LogFileSetupBase Setup { get; }
        long LifeTime { get; }
        long WritePause { get; }

        ILogFileWriter FileWriter { get; }

        bool IsStarted { get; }

        bool SetFileWriter(ILogFileWriter fileWriter);

        /// <summary>
        /// Checks a given file's name against this instance's log file name.
        /// </summary>
        bool NameEqualsLogFileName(FileInfo file);

        bool StartNew(LogFileToken token);

        LogFileWriteResult Write(LogFileToken token, LogFileItem log);

        bool Finish(LogFileToken token);
    }
}
