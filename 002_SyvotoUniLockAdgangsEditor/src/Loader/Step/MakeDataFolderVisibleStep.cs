/*
 * Clears the Hidden attribute on the application data root folder so the folder becomes visible;
 * the step always returns Success.
 */
using System.IO;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;

using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class MakeDataFolderVisibleStep : AELoadStepWithData<ULClientConfiguration>
    {
        protected override void Describe()
        {
            Name = "Program data synlig";
            Description = "Ændrer datamappen til at være synlig";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
            Exit = false;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            State = MakeDataFolderVisible();
            rs.State = State;
        }

        private AELoadStepState MakeDataFolderVisible()
        {
            var dir = new DirectoryInfo(UnilockFolders.AppDataRoot);
            // Only the Hidden bit is tested and removed, and other attributes keep their values;
            // e.g. Hidden|ReadOnly becomes ReadOnly. OK is signalled only when a change was made,
            // so an already visible folder produces no progress text.
            if ((dir.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                dir.Attributes = dir.Attributes & ~FileAttributes.Hidden;
                SignalUpdate(UnilockResources.OK);
            }
            return AELoadStepState.Success;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return null;
        }
    }
}
