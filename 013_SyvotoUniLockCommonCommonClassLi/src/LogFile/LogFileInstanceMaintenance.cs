/*
 * Maintenance log instance whose constructor supplies a new history folder handler and a
 * maintenance setup.
 */
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
	public class LogFileInstanceMaintenance
        : LogFileInstanceBase
	{
        public LogFileInstanceMaintenance()
            : base(new HistoryFolderHandler(), new LogFileSetupMaintenance())
		{
		}
    }
}
