/*
 * Adds to ILogFile the opening of a file by path or FileInfo, and reading its whole content as a
 * LogFileRoot.
 */
using System;
using System.IO;

using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFileReader
        : ILogFile, IDisposable
    {
        bool Open(string filePath);
        bool Open(FileInfo file);

        bool Read(out LogFileRoot root);
    }
}
