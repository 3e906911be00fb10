/*
 * Web API log instance whose constructor supplies a new history folder handler and a Web API
 * setup.
 */
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.CommonClassLib.HistoryFolder;

namespace Syvoto.UniLock.Common.CommonClassLib.LogFile
{
	public class LogFileInstanceWebAPI
        : LogFileInstanceBase
	{
		public LogFileInstanceWebAPI()
            : base(new HistoryFolderHandler(), new LogFileSetupWebAPI())
		{
		}
    }
}
