/*
 * Creates log file instances from a setup, with or without an explicit file type. It also exposes
 * the factory for readers and writers.
 */
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public interface ILogFileInstanceFactory
    {
        ILogFileFactory LogFileFactory { get; }

        ILogFileInstance Get(LogFileSetupBase setup);
        ILogFileInstance Get(LogFileSetupBase setup, LogFileType fileType);
    }
}
