/*
 * Import log instance whose constructor supplies a new history folder handler and an import setup
 * for the given subfolder id.
 */
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
	public class LogFileInstanceImport
        : LogFileInstanceBase
	{
		public LogFileInstanceImport(LogFileSubFolderId subFolderId)
            : base(new HistoryFolderHandler(), new LogFileSetupImport(subFolderId))
		{
		}
    }
}
