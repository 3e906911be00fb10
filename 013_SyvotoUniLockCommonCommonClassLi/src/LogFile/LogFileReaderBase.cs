/*
 * Reader base that makes the protected, type-checked Open public, by path or by FileInfo. It
 * leaves Read to subclasses, which parse the file that Open accepted.
 */
using System.IO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public abstract class LogFileReaderBase
        : LogFileBase, ILogFileReader
    {
        protected LogFileReaderBase(LogFileType fileType)
            : base(fileType)
        {   
        }

        public bool Open(string filePath)
        {
            return Open(new FileInfo(filePath));
        }

        public bool Open(FileInfo file)
        {
            return base.Open(file);
        }

        public abstract bool Read(out LogFileRoot root);
    }
}
