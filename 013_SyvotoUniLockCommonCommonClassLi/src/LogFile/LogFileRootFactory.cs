/*
 * Creates log file roots. For writing, the root is stamped with the running program's major and
 * minor version, build number, revision and the log kind; for reading, it is an empty one to be
 * filled.
 */
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public static class LogFileRootFactory
    {
        public static LogFileRoot GetForWrite(LogFileKind kind)
        {
            return new LogFileRoot(
                new LogFileUniLockInfo(
                    ConfigUtils.GetProgramMajorAndMinorVersion(),
                    ConfigUtils.GetProgramBuildNumber(),
                    ConfigUtils.GetProgramRevision()),
                kind);
        }

        public static LogFileRoot GetForRead()
        {
            return new LogFileRoot();
        }
    }
}
