/*
 * A non-critical load step that clears the Hidden attribute on the application data root folder
 * and reports OK.
 */
using System.IO;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
// Make data folder visible
public class SetDataFolderVisibleStep : AELoadStepWithData<ULClientConfiguration>
{
	protected override void Describe()
	{
		Name = "Synlig data folder";
		Description = "Ændrer datamappen til at være synlig";
	}

	protected override void PrepareStep()
	{
		State = AELoadStepState.Initialized;
		// With Exit false, GetFailedState yields Warning instead of Failed, so a failure here does
		// not stop loading.
		Exit = false;
	}

	protected override void ExecuteStep(AELoadStepResult rs)
	{
		State = SetDataFolderVisible();
		rs.State = State;
	}

	private AELoadStepState SetDataFolderVisible()
	{
		var nextState = AELoadStepState.NextStep;

		var dirInfo = new DirectoryInfo(UnilockFolders.AppDataRoot);
		// Masking out only the Hidden flag keeps every other attribute. Attributes are written
		// only when the flag is set.
		if ((dirInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
		{
			dirInfo.Attributes = dirInfo.Attributes & ~FileAttributes.Hidden;
		}

		SignalUpdate(UnilockResources.OK, true);
		return nextState;
	}

	protected override UMsgRow GetFailedMessage()
	{
		// Null adds no row to MessageToUser on failure.
		return null;
	}
}
}
