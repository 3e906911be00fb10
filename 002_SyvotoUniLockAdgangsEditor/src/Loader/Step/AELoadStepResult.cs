using System;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
/// <summary>
/// Result of one Execute call, handed back to the loader controller.
/// </summary>
public class AELoadStepResult : ILoadStepDescriptor
{
	// Protected constructor
	protected AELoadStepResult()
	{
		Name = string.Empty;
		// New results start as Initialized; Execute changes this to Pending before the step runs.
		State = AELoadStepState.Initialized;
		Error = null;
		Information = string.Empty;
	}

	// Create a new step results according to the interface
	public static AELoadStepResult CreateNew()
	{
		return new AELoadStepResult();
	}

	// Create a new failed step result according to interface
	public static AELoadStepResult CreateFailed(string name, Exception exceptionInfo)
	{
		// Failed result built from an exception; Information is left empty.
		return new AELoadStepResult {Name = name, Error = exceptionInfo, Information = string.Empty, State = AELoadStepState.Failed};
	}

	// Create a new failed step result according to interface
	public static AELoadStepResult CreateFailed(string name, string errorInfo)
	{
		// Failed result built from text only; Error stays null.
		return new AELoadStepResult { Name = name, Error = null, Information = errorInfo, State = AELoadStepState.Failed };
	}

	// Create a new warning step result according to interface
	public static AELoadStepResult CreateWarning(string name, Exception exceptionInfo)
	{
		return new AELoadStepResult { Name = name, Error = exceptionInfo, Information = string.Empty, State = AELoadStepState.Warning };
	}

	// Name of the Load step. Returned in Complete event
	public string Name { get; private set; }
	// Description of the load step
	public string Description => ToString();
	// Current state of the step. 
	public AELoadStepState State { get; set; }

	/// <summary>
	/// Execute fills this with "Failed when trying to '&lt;description&gt;'" when the step throws.
	/// </summary>
	public string Information { get; set; }

	// Information text to display directly to the user. 
	// Overrides all other information sent to the user
	public string MessageToUser { get; set; }
	// Exception raised by the Load step. Null if no error
	public Exception Error { get; set; }

	// Return data of the step if needed by the Loader Controller
	public object ReturnData { get; set; }

	public override string ToString()
	{
		string ex = string.Empty;
		if (Error != null)
			ex = Error.ToString();



		// A null MessageToUser is shown as "-".
		return $"State: '{State}', Information: '{Information}', MessageToUser: '{GetText(MessageToUser)}', Exception: '{ex}' ";
	}
	private string GetText(object info)
	{
		var ret = "-";
		if (info != null) ret = info.ToString();
		return ret;
	}
}
}
