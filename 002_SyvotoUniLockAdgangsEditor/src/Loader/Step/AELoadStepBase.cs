using System;
using System.Threading;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.Common.CommonClassLib.Admin;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
/// <summary>
/// Base for one loader step: derived classes supply Describe, PrepareStep, ExecuteStep and
/// GetFailedMessage, and the base handles state, events and failure reporting.
/// </summary>
public abstract class AELoadStepBase : IAELoadStep
{
	private AELoadStepState m_State;
	private string m_Description;
	private string m_OrgDescription;

	protected AELoadStepBase()
	{
		Name = string.Empty;
		// Steps are critical by default; a step must set Exit to false in PrepareStep to turn
		// failures into warnings.
		Exit = true;
		State = AELoadStepState.Created;
		MessageToUser = new UMessageText();
		ExceptionToUser = null;
		// Describe and PrepareStep are virtual calls from the constructor, so they run before any
		// derived constructor body or field initializer, and before ResetEvent is created here.
		Describe();
		PrepareStep();
		ResetEvent = new AutoResetEvent(false);
	}

	// Event signaled when step is completed
	public event Action<IAELoadStep> Complete;
	// Event signaled when Stepstate is updated
	public event Action<IAELoadStep> StateChanged;
	// Event signaled when the percentage done is updated
	public event Action<IAELoadStep, int> PercentageDone;
	// Event signaled when new information generated for progress
	public event Action<string> NewProgress;
	// Event signaled to let subscribers know information
	public event Action<string, bool> Update;
	// Event signaled to update step time text
	public event Action<IAELoadStep> StepTimeUpdated;

	public string Name { get; set; }
	public string Description
	{
		get => m_Description;
		set
		{
			m_Description = value;
			// The first non-empty description is kept as the original; later assignments only
			// change the current text.
			if (string.IsNullOrEmpty(m_OrgDescription))
				m_OrgDescription = value;
		}
	}

	// Explain what the load entails and the expectations from the environment.
	protected abstract void Describe();

	// Do whatever preparations necessary before the step is executed. The environment will not start the execution
	protected abstract void PrepareStep();

	// Load step releated work. Set ExceptionToUser when an error occurs that require action 
	// by the environment that starts the Load sequence. 
	protected abstract void ExecuteStep(AELoadStepResult rs);

	// The message shown to the user when the step fails. null if no specific message desired.
	protected abstract UMsgRow GetFailedMessage();

	// Current state of the step, initial kreated
	public AELoadStepState State
	{
		get => m_State;
		protected set
		{
			if (m_State != value)
			{
				m_State = value;
				StateChanged?.Invoke(this);
			}
		}
	}

	// Reset event for the step whichs implements the IAELoadStep interface. 
	// Monitor this event if your step execute in another thread
	public AutoResetEvent ResetEvent { get; private set; }

	// Message that must be shown to the user when the execution of this step has stopped the application with an Exit = true
	public UMessageText MessageToUser { get; private set; }
	// if exception happended, then this is the exception which should be shown
	public Exception ExceptionToUser { get; protected set; }
	// when false, the load process will continue even if a step fails. This can be used to report errors that is not
	// critical for the further execution of the load sequence
	public bool Exit { get; protected set; }

	public void SetDescription(string taskDescription)
	{
		// Clearing the stored original first makes the new text become the original as well.
		m_OrgDescription = "";
		Description = taskDescription;
	}
	/// <summary>
	/// Will be called when the load sequence controller decides that this step should be executed.
	/// One call to Execute = one step execution. Use ExecuteStep to do all the work.
	/// </summary>
	/// <returns></returns>
	public AELoadStepResult Execute()
	{
		var result = AELoadStepResult.CreateNew();

		try
		{
			result.State = AELoadStepState.Pending;

			ExecuteStep(result);

			// The step's own result state is copied in only when ExecuteStep returns normally; on
			// an exception the failed state set by HandleFailedStep is used.
			State = result.State;
		}
		catch (Exception tx)
		{
			HandleExceptionInExecuteStep(result, tx);
		}
		finally
		{
			// Whatever happened, the returned result carries the step's final State, and Complete
			// is always raised once per Execute.
			result.State = State;
			SignalComplete();
		}

		return result;
	}

	/// <summary>
	/// call when main loader indicate application are shutting down. Inform user if required
	/// </summary>
	/// <param name="customData">optional bye bye object</param>
	public void BeforeExit(object customData)
	{
		Editor editor = null;

		foreach (Form form in Application.OpenForms)
		{
			if (form is Editor)
			{
				editor = form as Editor;
				break;
			}
		}

		// A generic exit text is added only when no step has put its own message in.
		if (MessageToUser.Rows.Count == 0)
		{
			MessageToUser.Add(new UMsgRow(new[] { new UMsgStr(AdgangsEditorResources.Global_AppExit) }));
		}

		if (editor != null)
		{
			editor.ShowMessageBox(MessageToUser, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand, UException.Get(ExceptionToUser));
		}
		else
		{
			UMessageBox.Show(MessageToUser, string.Empty, MessageBoxButtons.OK,
										MessageBoxIcon.Hand, null, UException.Get(ExceptionToUser));
		}

		// Services are stopped after the message box closes, so the user sees the message before
		// the pollers and pings stop.
		StopAllThreads();
	}

	public virtual void EndStep()
	{

	}

	private static void StopAllThreads()
	{
		try
		{
			// IsCreated is checked first so that shutdown does not create the service singletons
			// just to stop them.
			if (ULServiceClient.IsCreated)
			{
				if (ULServiceClient.UniqueInstance.PollerService != null)
				{
					ULServiceClient.UniqueInstance.PollerService.Stop();
				}
				ULServiceClient.UniqueInstance.StopPings();
			}

			if (ULServiceAdmin.IsCreated)
			{
				ULServiceAdmin.Instance.StopPings();
			}
		}
		catch (Exception tx)
		{
			SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(tx.Message));
		}
	}

	public AELoadStepState GetFailedState()
	{
		// Exit decides how a failure counts: Failed for critical steps, Warning for steps the
		// sequence may continue past.
		return Exit ? AELoadStepState.Failed : AELoadStepState.Warning;
	}

	public static bool WaitForValidSystemStatus(int maxWaitTime = 40000)
	{
		int nAttempt = 0;
		// Polls every 250 ms, so the default 40000 ms gives at most 160 polls; values below 250
		// give zero polls.
		int nMax = maxWaitTime / 250;
		while ((ULServiceClient.UniqueInstance.SystemStatus.HasValue(SystemInfoItemStatus.Waiting)) && (nAttempt++ < nMax))
		{
			System.Threading.Thread.Sleep(250);
		}

		// True when the Waiting status cleared before the poll limit; false when the limit was
		// reached.
		return nAttempt < nMax;
	}

	// For debug purpose 
	public override string ToString()
	{
		return Name ?? "";
	}

	// Signal back to the AELoadStepController that the step completed.
	private void SignalComplete()
	{
		Complete?.Invoke(this);
	}

	protected void SignalPercentageDone(int percentage)
	{
		PercentageDone?.Invoke(this, percentage);
	}

	protected void SignalNewProgress(string progressResult)
	{
		NewProgress?.Invoke(progressResult);
	}

	protected void SignalUpdate(string updateInfo, bool newLine = true)
	{
		Update?.Invoke(updateInfo, newLine);
	}

	protected bool RunElevatedTask(ULElevatedProcessInstallerStartInfo taskToStart)
	{
		// Starts as GeneralError so that an exception from the installer reports failure.
		var reStatus = DatabaseOperation.Result.GeneralError;

		try
		{
			reStatus = new ULElevatedProcessInstaller(taskToStart).Run();
		}
		catch (Exception tx)
		{
			SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo("Exception: " + tx.Message));
		}

		SyvotoTrace.Tracer.TraceInformation(DebugInfo.GetMethodInfo("{0}: dcResult: {1}", false, 2, taskToStart.Name, reStatus.ToString()));

		return reStatus == DatabaseOperation.Result.OK;
	}

	protected void WriteFailedToTraceFile(Exception ex)
	{
		string msg = DebugInfo.GetMethodInfo("Task: '{0}', Exception: {1}", false, 3, Name, ex.ToString());
		if (Exit)
			SyvotoTrace.Tracer.TraceCritical(msg);
		else
			SyvotoTrace.Tracer.TraceError(msg);
	}

	protected AELoadStepState HandleFailedStep()
	{
		// Uses GetFailedState, so a non-critical step ends as Warning instead of Failed.
		State = GetFailedState();

		SignalUpdate(UnilockResources.ERROR, true);

		UMsgRow message = GetFailedMessage();
		// GetFailedMessage may return null when the step has no specific text for the user.
		if (message != null)
		{
			MessageToUser.Add(message);
		}

		return State;
	}

	protected void HandleFailedStep(Exception ex)
	{
		WriteFailedToTraceFile(ex);
		HandleFailedStep();
	}

	protected dbSessionInfo GetSessionInfo()
	{
		// The missing login is only traced; the session info is returned either way.
		if (!OperatorSession.OperatorLoggedIn) SyvotoTrace.Tracer.TraceErrorWithMethodInfo("No operator logged in");

		return OperatorSession.SessionInfo;
	}

	protected void WriteResultFromState(AELoadStepState state)
	{
		switch (state)
		{
			case AELoadStepState.Success:
				SignalUpdate(UnilockResources.OK, true);
				break;
			case AELoadStepState.Warning:
			// Warning and Failed show the same ERROR text on the splash screen.
			case AELoadStepState.Failed:
				SignalUpdate(UnilockResources.ERROR, true);
				break;
			default:
				SignalUpdate($"{UnilockResources.UNKNOWN}: {state}", true);
				break;
		}
	}

	protected void OnStepTimeUpdated()
	{
		StepTimeUpdated?.Invoke(this);
	}
	#region Privates

	protected void HandleExceptionInExecuteStep(AELoadStepResult rs, Exception ex)
	{
		HandleFailedStep(ex);
		UpdateFailedStepResult(rs, ex);
	}

	private void UpdateFailedStepResult(AELoadStepResult rs, Exception ex)
	{
		try
		{
			rs.Error = ex;
			// Description may contain braces, so the text goes through GetFormatStringSafe instead
			// of straight into the result.
			rs.Information = GetFormatStringSafe(@"Failed when trying to '" + Description + @"'");
			rs.MessageToUser = GetFormatStringSafe(MessageToUser.ToString());
		}
		catch (Exception tx)
		{
			SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(tx.Message));
		}
	}

	//handle string format width data is invalid
	private string GetFormatStringSafe(string formatString)
	{
		try
		{
			// Called with no arguments, so any brace placeholder in the text throws
			// FormatException; the catch turns that into a readable text.
			return string.Format(formatString);
		}
		catch (Exception tx)
		{
			return "Unable to show text: " + tx.Message;
		}
	}
	#endregion
}
}
