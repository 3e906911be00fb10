using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands
{
    public abstract partial class ExportCommandBase<TExportDriverSetup>
    {
        /// <summary>
        /// A copy of the command's setup, so a run works on one state of it while the setup may
        /// be changed meanwhile; false when there is no setup.
        /// </summary>
        protected bool GetExportDriverSetupClone(out TExportDriverSetup exportDriverSetup)
        {
            exportDriverSetup = ExportDriverSetup?.Clone() as TExportDriverSetup;
            return exportDriverSetup != null;
        }
    }
}
