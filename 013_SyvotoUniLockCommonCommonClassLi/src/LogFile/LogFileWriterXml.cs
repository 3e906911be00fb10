/*
 * Writes log items as XML into a temporary file, then publishes them to a permanent file in the
 * same directory. The base writer task creates the file and appends each queued item through the
 * writer built here; finishing copies the temporary file to the permanent name and deletes the
 * temporary one.
 */
using System.IO;
using Syvoto.SharedLibrary.XML;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public class LogFileWriterXml : LogFileWriterBase
    {
        public LogFileWriterXml() : base(LogFileType.Xml)
        {
        }

        #region <Calculations>

        public override bool TemporaryFile { get { return true; } }

        #endregion

        protected override bool CreateNewFile(FileStream target, string itemRootElement, LogFileRoot root)
        {
            return XmlFileHandler.CreateEmptyXmlInclusionFile(target, itemRootElement, root);
        }

        protected override StreamWriter GetFileWriter(FileStream target)
        {
            // The passed stream is ignored; items are appended to the path derived from LogFile.
            return File.AppendText(XmlFileHandler.GetXmlInclusionFilePath(LogFile));
        }

        protected override bool WriteToFile(StreamWriter writer, LogFileItem item)
        {
            return XmlFileHandler.WriteItemToXml(writer, item);
        }
        
        protected override bool FinishFile()
        {
            // If the copy fails, the short-circuit keeps the temporary file.
            return (XmlFileHandler.CopyXmlFile<LogFileRoot>(LogFile, GetPermanentFile()) && DeleteFile(false));
        }

        protected override bool DeleteFile(bool all)
        {
            bool success = XmlFileHandler.DeleteXmlFile(LogFile);

            // The &= still attempts this delete even when the temporary delete failed.
            if (all)
                success &= XmlFileHandler.DeleteXmlFile(GetPermanentFile());

            return success;
        }

        private FileInfo GetPermanentFile()
        {
            return new FileInfo(LogFileFormattingUtils.CreateFilePath(LogFile.DirectoryName,
                    LogFileFormattingUtils.CreateFileName(FileName, FileExtension)));
        }
    }
}
