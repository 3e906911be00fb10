/*
 * Reads a whole XML log file into a LogFileRoot.
 */
using Syvoto.SharedLibrary.XML;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public class LogFileReaderXml
        : LogFileReaderBase
    {
        public LogFileReaderXml()
            : base(LogFileType.Xml)
        {   
        }

        public override bool Read(out LogFileRoot root)
        {
            // root is cleared first, so callers get null whenever false is returned before
            // loading, for example when Open was never called or failed.
            root = null;

            if (!IsOpen)
            {
                return false;
            }

            return XmlFileHandler.LoadItemsFromXml(ref root, LogFile);
        }
    }
}
