/*
 * Marks the model as fully loaded by setting ModelLoadComplete on the container it processes.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
	internal class ModelLoadCompleteWorkItem : IWorkItem
	{
		public void ProcessModelChange(ModelContainer model)
		{
			model.ModelLoadComplete = true;
		}
	}
}
