/*
 * Runs one load sequence for the editor. It builds a step model from a sequence factory for the
 * given sequence type and parameters, then wraps it in a controller. It shows a splash screen, as
 * an MDI child of the caller's form, that follows the controller's events, and then starts the
 * controller. On completion the handler unsubscribes itself and closes the splash on success. On
 * failure it can raise HardShutDown and exit the application. Each call to Start builds a new
 * model, controller and view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Factory;
using Syvoto.UniLock.AdgangsEditor.Loader.Model;
using Syvoto.UniLock.AdgangsEditor.Loader.View;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Handler
{
public class AELoaderHandler
{
	private readonly AELoaderSequenceType m_LoaderSequenceType;
	private readonly List<IAELoaderParam> m_LoaderParams;
	private readonly Action<AELoadResult> m_OnComplete;
	private IAELoaderController m_LoadController;
	private ILoaderView m_SplashScreen;
	private IAELoaderModel m_LoaderModel;
	
	private ClientIdentity m_ClientIdentity;
	/// <summary>
	/// Set per Start call and read in OnLoadCompleted to decide whether a failed load ends the
	/// application.
	/// </summary>
	private bool m_CloseApplicationOnFailed;

	public AELoaderHandler(ClientIdentity clientIdentity, AELoaderSequenceType loaderSequenceType, List<IAELoaderParam> loaderParams, Action<AELoadResult> onComplete = null)
	{
		m_LoaderSequenceType = loaderSequenceType;
		m_LoaderParams = loaderParams;
		m_OnComplete = onComplete;
		m_ClientIdentity = clientIdentity;
	}

	public bool InProgress { get; private set; }

	public event Action HardShutDown;
	
	public Common.Types.DataContracts.Enums.PollerModuleState LastPollerState { get; set; }

	public void Start(Form viewParent, bool closeApplicationOnFailed, string startupText)
	{
		// Any exception during setup or start is swallowed here. The only trace of it is
		// InProgress going back to false.
		try
		{
			InProgress = true;
			m_CloseApplicationOnFailed = closeApplicationOnFailed;
			
			// The model must exist first because the controller is constructed around it.
			CreateLoaderModel();
			CreateLoaderController();

			// The view is built and shown through SafeInvoker with viewParent as the control.
			// Creating it hooks it to the controller, so the controller must already exist.
			SafeInvoker.Call(new Action(() =>
			{
				CreateLoaderView(viewParent, startupText);
				ShowLoaderView();
			}), viewParent);

			// The controller starts only after the splash has subscribed to its events.
			m_LoadController.Start();
		}
		catch (Exception)
		{
			InProgress = false;
		}
	}

	private void CreateLoaderModel()
	{
		m_LoaderModel = new AELoaderModel();
		AddStepsToLoaderSequence();
	}

	private void ShowLoaderView()
	{
		m_SplashScreen.Show();
	}

	private void CreateLoaderView(Form viewParent, string startupText)
	{
		// The splash reads from the same model the controller runs, and is parented as an MDI
		// child of viewParent.
		m_SplashScreen = new SplashScreen(m_LoaderModel, startupText)
		{
			MdiParent = viewParent
		};
		HookViewToController();
	}

	private void HookViewToController()
	{
		m_LoadController.LoaderStarting += m_SplashScreen.OnLoaderStarting;
		m_LoadController.LoadCompleted += m_SplashScreen.OnLoaderCompleted;
		m_LoadController.LoadStepStartet += m_SplashScreen.OnLoadStepStarted;
		m_LoadController.LoadStepTimeUpdated += m_SplashScreen.OnStepTimeUpdate;
		m_LoadController.NewProgressUpdate += m_SplashScreen.OnNewProgress;
		m_LoadController.StepUpdate += m_SplashScreen.OnStepUpdate;
		m_LoadController.LoadStepComplete += m_SplashScreen.OnLoadStepComplete;
		m_LoadController.UserMessage += m_SplashScreen.OnUserMessage;
	}

	private void UnhookViewFromController()
	{
		m_LoadController.LoaderStarting -= m_SplashScreen.OnLoaderStarting;
		m_LoadController.LoadCompleted -= m_SplashScreen.OnLoaderCompleted;
		m_LoadController.LoadStepStartet -= m_SplashScreen.OnLoadStepStarted;
		m_LoadController.LoadStepTimeUpdated -= m_SplashScreen.OnStepTimeUpdate;
		m_LoadController.StepUpdate -= m_SplashScreen.OnStepUpdate;
		m_LoadController.LoadStepComplete -= m_SplashScreen.OnLoadStepComplete;
		m_LoadController.UserMessage -= m_SplashScreen.OnUserMessage;
	}

	private void CreateLoaderController()
	{
		m_LoadController = new AELoaderController(m_LoaderModel);
		HookHandlerToController();
	}

	private void HookHandlerToController()
	{
		// OnLoadCompleted is added before the caller's callback, so it is invoked first in the
		// multicast order.
		m_LoadController.LoadCompleted += OnLoadCompleted;

		if (m_OnComplete != null)
		{
			m_LoadController.LoadCompleted += m_OnComplete;
		}
	}

	private void UnhookHandlerToController()
	{
		m_LoadController.LoadCompleted -= OnLoadCompleted;

		if (m_OnComplete != null)
		{
			m_LoadController.LoadCompleted -= m_OnComplete;
		}
	}

	private void AddStepsToLoaderSequence()
	{
		var factory = new AELoaderSequenceFactory(m_ClientIdentity);
		var loaderSeq = factory.GetLoaderSequence(m_LoaderSequenceType, m_LoaderParams);
		m_LoaderModel.AddSteps(loaderSeq);
	}

	private void OnLoadCompleted(AELoadResult loadResult)
	{
		// The result is read once so the finally block can act on it even if cleanup throws.
		var success = loadResult.Success;
		try
		{
			if (success)
			{
				// On failure the splash stays open and is not unhooked here.
				CloseSplashScreen();
			}

			UnhookHandlerToController();
		}
		catch (Exception ex)
		{
			SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
		}
		finally
		{
			// In the finally block, InProgress is cleared and the shutdown decision is made even
			// when closing or unhooking fails.
			InProgress = false;
			if (m_CloseApplicationOnFailed && !success)
			{
				CloseApplication(loadResult);
			}
		}
	}

	private void CloseApplication(AELoadResult loadResult)
	{
		// "Unknown" is kept unless the result carries both an error and its step information.
		string lastErrorOrigin = "Unknown";
		if ((loadResult.LastError != null) && (loadResult.LastError.StepInformation != null))
		{
			lastErrorOrigin = loadResult.LastError.StepInformation.ToString();
		}

		SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("LoadResult={0}", false, 2, lastErrorOrigin));
		// Subscribers are notified before Application.Exit begins closing the forms.
		NotifyHardShutDown();
		Application.Exit();
	}

	private void NotifyHardShutDown()
	{
		if (HardShutDown != null)
		{
			HardShutDown();
		}
	}

	internal void CloseSplashScreen()
	{
		// The view is unhooked before it is closed so that it receives no further controller
		// events.
		UnhookViewFromController();

		// The splash is passed through an as cast, which gives null if the view is not a Control.
		SafeInvoker.Call(new Action(() =>
		{
			m_SplashScreen.Close();
			m_SplashScreen.Dispose();
		}), m_SplashScreen as Control);
	}
}
}
