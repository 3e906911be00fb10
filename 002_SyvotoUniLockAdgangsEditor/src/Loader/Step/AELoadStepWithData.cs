/*
 * Base for load steps holding one typed value, which SetValue stores by casting from object.
 */
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
public abstract class AELoadStepWithData<TCustomData> : AELoadStepBase, ILoadStepDataContainer
{
	public TCustomData CustomData { get; set; }

	public void SetValue(object val)
	{
		CustomData = (TCustomData)val;
	}
}
}
