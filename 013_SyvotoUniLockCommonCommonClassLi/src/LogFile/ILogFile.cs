/*
 * Members that log file readers and writers share: type, file, open state, extension, closing and
 * disposal.
 */
using System;
using System.IO;

using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFile
        : IDisposable
    {
        LogFileType FileType { get; }
        FileInfo LogFile { get; }

        bool IsOpen { get; }

        string FileExtension { get; }

        bool Close();
    }
}
