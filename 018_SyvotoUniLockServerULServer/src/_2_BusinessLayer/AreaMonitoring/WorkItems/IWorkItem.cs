/*
 * A work item changes the model in one call. The multi-step kind also exposes separate core and
 * post-processing stages on the same model.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    public interface IMultiStepWorkItem : IWorkItem
    {
        void CoreProcessing(ModelContainer model);
        void PostProcessing(ModelContainer model);
    }

    public interface IWorkItem
    {
        void ProcessModelChange(ModelContainer model);
    }
}
