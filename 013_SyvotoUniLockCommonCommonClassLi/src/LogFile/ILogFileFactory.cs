/*
 * Supplies a writer or a reader for a requested log file type.
 */
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFileFactory
    {
        ILogFileWriter GetWriter(LogFileType fileType);
        ILogFileReader GetReader(LogFileType fileType);
    }
}
