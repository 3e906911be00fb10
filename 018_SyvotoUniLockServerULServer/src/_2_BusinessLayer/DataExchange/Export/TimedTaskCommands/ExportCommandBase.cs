/*
 * Shared base for scheduled export commands. It holds the business layer factory, the driver
 * setup, the task token and the interval keeper that the subclass supplies, and leaves Execute to
 * the subclass. The scheduler asks IsDueNow, which defers to the interval keeper. Subclasses
 * report completion through NotifyFinished, which raises Finished with the token and a success
 * flag.
 */
using System;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.TimedTasks.Timing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TimedTaskCommands
{
    public abstract partial class ExportCommandBase<TExportDriverSetup> : IExportCommandBase, ITimedTask, IDisposable
        where TExportDriverSetup : ExportDriverSetup
    {
        protected ExportCommandBase(IBusinessLayerFactory bizLayerFactory, TExportDriverSetup exportDriverSetup, TimedTaskToken token, IIntervalKeeper timing)
        {
            BizLayerFactory = bizLayerFactory;
            ExportDriverSetup = exportDriverSetup;
            Token = token;
            Timing = timing;
        }

        public event Action<TimedTaskToken, bool> Finished;

        /// <summary>
        /// Active is false when no driver setup is held, and also when the setup is inactive.
        /// </summary>
        public bool Active => ExportDriverSetup?.Active == true;
 
        public TimedTaskToken Token { get; }

        protected IIntervalKeeper Timing { get; private set; }

        protected IBusinessLayerFactory BizLayerFactory { get; private set; }

        protected TExportDriverSetup ExportDriverSetup { get; private set; }

        public abstract void Execute();

        public virtual bool IsDueNow()
        {
            return Timing.IsDueNow();
        }

        /// <summary>
        /// Dispose does nothing here, so subclasses that hold resources must override it.
        /// </summary>
        public virtual void Dispose()
        {

        }

        protected void NotifyFinished(TimedTaskToken token, bool result)
        {
            Finished?.Invoke(token, result);
        }

  
    }
}
