/*
 * Holds the log file type fixed at construction and the file currently opened for it, which is
 * null until Open succeeds and again after Close. Open accepts a file only if its extension maps
 * to that type, and IsOpen, LogFile and FileExtension all read this shared state.
 */
using System;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.LogFile;
using System.IO;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
    public abstract class LogFileBase : ILogFile
	{
        private FileInfo m_LogFile;

		protected LogFileBase(
			LogFileType fileType)
		{
			FileType = fileType;
            LogFile = null;
        }

		public LogFileType FileType { get; }

		public bool IsOpen
        {
			get { return LogFile != null; }
        }
        
        public FileInfo LogFile
		{
            get 
            {
                if (m_LogFile != null)
                {
                    // Needed to update file size
                    m_LogFile.Refresh();
                }

                return m_LogFile;
            }
            private set { m_LogFile = value; }
		}

        public string FileExtension
        {
            get
            {
                switch (FileType)
                {
                    case LogFileType.Xml:
                        return ".xml";
                    case LogFileType.Log:
                        return ".log";

                    default:
                        throw new ArgumentException(
                            DebugInfo.GetMethodInfo("Unsupported LogFileType  {0}", false, 2, FileType.ToString()));
                }
            }
        }

		/// <summary>
		/// Only forgets the file; nothing on disk is touched, and it always reports true.
		/// </summary>
		public virtual bool Close()
		{
            LogFile = null;
			return true;
		}

        public virtual void Dispose()
		{
			Close();
		}
		#region Helpers

		protected bool Open(FileInfo file)
		{
			// A file whose extension names a different type returns false, but an extension that
			// names no type makes GetType throw ArgumentException instead.
			if (LogFileFactory.GetType(file) != FileType)
			{
				return false;
			}
			
			LogFile = file;

			return true;
        }

        #endregion
    }
}
