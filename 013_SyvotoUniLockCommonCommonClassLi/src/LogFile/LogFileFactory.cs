/*
 * Maps file names to a LogFileType by their extension, and maps LogFileType values to the writer
 * or reader that handles them. Writers exist for Xml and Log, readers only for Xml, and any other
 * value throws ArgumentException.
 */
using System;
using System.IO;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public class LogFileFactory
        : ILogFileFactory
    {
        public static LogFileType GetType(string filePath)
        {
            return GetType(new FileInfo(filePath));
        }

        public static LogFileType GetType(FileInfo file)
        {
            LogFileType type;
            // The extension's dot is dropped and the rest is parsed as an enum name, so for
            // "trace.xml" the text parsed is "xml".
            if (file.Extension.Replace(".", string.Empty).TryGetParsedEnumValue(out type))
            {
                return type;
            }

            throw new ArgumentException(
                DebugInfo.GetMethodInfo(
                    "Unsupported  log file extension={0}", false, 2, file.Extension));
        }

        /// <summary>
        /// Each call returns a new writer, so callers never share one.
        /// </summary>
        public ILogFileWriter GetWriter(LogFileType fileType)
        {
            switch (fileType)
            {
                case LogFileType.Xml:
                    return new LogFileWriterXml();
                case LogFileType.Log:
                    return new LogFileWriterLog();

                default:
                    throw new ArgumentException(
                        DebugInfo.GetMethodInfo(
                            "Unsupported  LogFileType={0}", false, 2, fileType.ToString()));
            }
        }

        /// <summary>
        /// A Log type reaches the default branch and throws, since only the Xml reader exists.
        /// </summary>
        public ILogFileReader GetReader(LogFileType fileType)
        {
            switch (fileType)
            {
                case LogFileType.Xml:
                    return new LogFileReaderXml();

                default:
                    throw new ArgumentException(
                        DebugInfo.GetMethodInfo(
                            "Unsupported  LogFileType={0}", false, 2, fileType.ToString()));
            }
        }
    }
}
