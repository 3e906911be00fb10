/*
 * Builds log file instances from a setup's kind. The two-argument Get also attaches a writer,
 * obtained from the injected ILogFileFactory, for the requested file type.
 */
using System;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
	public class LogFileInstanceFactory : ILogFileInstanceFactory
	{
        private readonly ILogFileFactory m_LogFileFactory;

        public LogFileInstanceFactory(ILogFileFactory logFileFactory)
        {
            m_LogFileFactory = logFileFactory;
        }

        public ILogFileFactory LogFileFactory => m_LogFileFactory;

        public virtual ILogFileInstance Get(
			LogFileSetupBase setup)
        {
            switch (setup.Kind)
            {
                case LogFileKind.Import:
                    // Kind Import requires the setup to be a LogFileSetupImport, or the cast
                    // throws. Only its SubFolderId is passed on, as each instance creates its own
                    // setup object.
                    return new LogFileInstanceImport(((LogFileSetupImport)setup).SubFolderId);
                case LogFileKind.Maintenance:
                    return new LogFileInstanceMaintenance();
                case LogFileKind.WebAPI:
                    return new LogFileInstanceWebAPI();
                default:
                    throw new ArgumentException(
                        DebugInfo.GetMethodInfo(
                            "Unsupported  LogFileKind={0}", false, 2, setup.Kind.ToString()));
            }			
        }

        public ILogFileInstance Get(
            LogFileSetupBase setup,
            LogFileType fileType)
        {
            var instance = Get(setup);

            // An unsupported file type makes GetWriter throw here, after the instance has been
            // created but before it is returned.
            instance.SetFileWriter(m_LogFileFactory.GetWriter(fileType));

            return instance;
		}
	}
}
