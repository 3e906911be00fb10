/*
 * Runs the web API as a self-hosted HTTPS listener and keeps a status record that other code can
 * watch through StatusChanged. Start reads the setup, configures logging, binds the certificate,
 * checks the license or demo state and opens the firewall port before it starts the listener. Each
 * kind of failure becomes a Faulted status with its own reason and a log entry. Restart runs Stop
 * and then Start on a background task under the same lock; configuration restart requests and
 * license change messages trigger it. The setup and status objects are built lazily and dropped
 * when the global cache clears.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Hosting;
using NLog;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.CertificateSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer.LogSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.SelfHostedServer
{
	public class SelfHostingServer : ISelfHostingServer
	{
		public const int CertificateWarningThreshold = 15;
		private readonly IWebApiConfigurationManipulatorInternal m_WebApiConfigurationManipulator;
		private readonly IActivityLogPCFactory m_ActivityLogPcFactory;
		/// <summary>
		/// Set before the restart task is queued and cleared in that task's finally block, so
		/// further Restart calls are ignored while one is pending or running.
		/// </summary>
		private bool m_IsRestarting;
		/// <summary>
		/// Becomes true only after WebApp.Start returns. Stop does nothing while it is false, and
		/// the save block at the end of Start reads it to detect a failed start.
		/// </summary>
		private bool m_Running;
		/// <summary>
		/// Holds the port the listener last started on. It is used for unbinding the certificate
		/// and for the stop log, so after a setup change it can differ from WebAPISetup.Port until
		/// the next successful start.
		/// </summary>
		private int m_ActivePort;
		private WebAPIStatusInformation m_StatusInformation;
		private WebApiSetup m_WebAPISetup;
		/// <summary>
		/// Session identity passed to the configuration manipulator when the setup is loaded and
		/// saved.
		/// </summary>
		private readonly dbSessionInfo m_ServerSessionInfo = new dbSessionInfo(WebAPIOperator.Instance, BuiltInOperatorGroup.Instance);

		private static NLog.Logger m_Logger = LogManager.GetCurrentClassLogger();

		public SelfHostingServer(IActivityLogPCFactory activityLogPcFactory, IWebApiConfigurationManipulatorInternal webApiConfigurationManipulator, IServerToClientMessageHandler serverToClient)
		{
			m_ActivityLogPcFactory = activityLogPcFactory;
			m_WebApiConfigurationManipulator = webApiConfigurationManipulator;
			// License change messages and configuration restart requests both end in Restart.
			serverToClient.SendingMessage += OnServerToClientOnSendingMessage;
			CertificateHandler = new CertificateHandler();
			m_WebApiConfigurationManipulator.ServerRestartRequired += OnRestartRequired;

			// Nulling both fields makes the lazy getters rebuild them from configuration and
			// license state on next access.
			GlobalCacheHandle.Clear += () =>
			{
				m_WebAPISetup = null;
				m_StatusInformation = null;
			};
		}

		public event Action<WebAPIStatus> StatusChanged;

		public CertificateHandler CertificateHandler { get; set; }
		public IDisposable WebAPIInstance { get; set; }

		public WebAPIStatusInformation StatusInformation
		{
			get { return m_StatusInformation ?? (m_StatusInformation = InitStatusInformation()); }
			set { m_StatusInformation = value; }
		}

		public WebApiSetup WebAPISetup // lazy load here instead of in constructor, otherwise a lot of initialization needs to run BEFORE pollers started!
		{
			get { return m_WebAPISetup ?? (m_WebAPISetup = LoadWebAPISetup()); }
			set { m_WebAPISetup = value; }
		}

		private readonly object m_Lock = new object();
		/// <summary>
		/// Work runs on a thread pool task, so the catch below only sees exceptions raised while
		/// scheduling it; failures inside Stop or Start stay in the task.
		/// </summary>
		public void Restart()
		{
			try
			{
				if (!m_IsRestarting)
				{
					m_IsRestarting = true;
					Task.Factory.StartNew(() =>
					{
						lock (m_Lock)
						{
							try
							{
							// The snapshot is taken before the status is set to Restarting. If
							// Start leaves it at Restarting, the old values come back. Example:
							// the old status is Faulted/CertificatePrivateKeyMissing and the setup
							// has StartServer and ManualShutdown both false; Start sets nothing,
							// so Faulted with that reason is restored.
							var statusInfoBeforeStop = DeepCopyByExpressionTree.Clone(StatusInformation);

							UpdateStatus(WebAPIStatus.Restarting);
							if (m_Running)
							{
								Stop();
							}
							Start();

							if (StatusInformation.Status == WebAPIStatus.Restarting)
								UpdateStatus(statusInfoBeforeStop.Status, statusInfoBeforeStop.StatusReason, statusInfoBeforeStop.StatusDetails);

							}
							finally
							{
								// Clearing this in finally keeps an exception from Stop or Start
								// from blocking every later restart.
								m_IsRestarting = false;
							}
						}
					});
				}
			}
			catch (Exception ex)
			{
				UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, ex.Message);
				CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
				LogOpenFailed(ex);
			}
		}

		/// <summary>
		/// The lock is reentrant for the same thread, so Restart's task can call Start while
		/// already holding m_Lock.
		/// </summary>
		public void Start()
		{
			lock (m_Lock)
			{
				// Reset first so that any exception path leaves it false for the check after the
				// catch blocks.
				m_Running = false;
				try
				{
					// The logger is fetched again after reconfiguration so this class writes
					// through the new NLog setup.
					NLogSetup.ConfigNLog(WebAPISetup.LogRollingPeriod);
					m_Logger = LogManager.GetCurrentClassLogger();

					if (WebAPISetup.StartServer)
					{
						// These checks run before the listener opens. A throw from either skips
						// WebApp.Start and lands in the matching catch block.
						HandleCertificates();
						StartupCheckLicenseAndDemo();
						CheckAndMakeFirewallRule(WebAPISetup.Port);

						// WebApp.Start creates the startup class itself, so the setup is handed
						// over through this static property beforehand.
						WebAPIEngineStartup.Setup = WebAPISetup;

						// The "+" host binds every host name on the port; HTTPS depends on the
						// certificate binding made in HandleCertificates.
						WebAPIInstance = WebApp.Start<WebAPIEngineStartup>($"https://+:{WebAPISetup.Port}");
						m_ActivePort = WebAPISetup.Port;
						LogStartSuccess();
						m_Running = true;

						// A demo license reports OnDemo with reason DemoMode instead of Running.
						if (StatusInformation.LicenseInformation.IsDemo)
						{
							UpdateStatus(WebAPIStatus.OnDemo, WebAPIStatusReason.DemoMode);
						}
						else
						{
							UpdateStatus(WebAPIStatus.Running);
						}
					}
					else if (WebAPISetup.ManualShutdown)
					{
						// If the server is neither started nor manually shut down, the status is
						// left as it was.
						UpdateStatus(WebAPIStatus.Stopped, WebAPIStatusReason.ManualShutdown);
					}
				}
				catch (TargetInvocationException ex)
				{
					// The listener's own failure arrives here as the inner exception.
					HttpListenerException httpEx = ex.InnerException as HttpListenerException;
					if (httpEx != null)
					{
						// Error code 183 from the listener is reported as AlreadyStarted. Other
						// listener errors are logged and reported as a general exception.
						if (httpEx.ErrorCode == 183)
						{
							LogOpenFailed(httpEx, PollingLogNumber.TheWebAPIAlreadyStarted);
							UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.AlreadyStarted);
						}
						else
						{
							LogOpenFailed(httpEx);
							UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, httpEx.Message);
						}
					}
					else
					{
						LogOpenFailed(ex);
						UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, ex.Message);
					}
				}
				catch (ArgumentException ex)
				{
					// The remaining handlers unbind the certificate from m_ActivePort, the last
					// successfully started port, not necessarily the one just attempted.
					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					LogOpenFailed(ex);
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, ex.Message);
				}
				catch (MissingLicenseException missingLicenseException)
				{
					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					LogOpenFailed(missingLicenseException);
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.LincenseMissing, missingLicenseException.Message);
				}
				catch (MissingCertificateException certificateException)
				{
					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					LogCertificateNotFoundException(certificateException);

					// The Certificate MIGHT exist, but we are unable to search the local machine for it since
					// the service does not have enough rights (*grr* IIS...)
					if (StatusInformation.CertificateInformation != null)
					{
						// Name and thumbprint come from the setup so the status still shows which
						// certificate was sought.
						StatusInformation.CertificateInformation.Name = WebAPISetup.CertificateName;
						StatusInformation.CertificateInformation.Thumbprint = WebAPISetup.CertificateThumbprint;
					}
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.CertificatePrivateKeyMissing, certificateException.Message);
				}
				catch (DemoRoundEndedException demoEndedEx)
				{
					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					LogOpenFailed(demoEndedEx);
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.LincenseMissing, demoEndedEx.Message);
				}
				catch (Exception ex)
				{
					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					LogOpenFailed(ex);
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, ex.Message);
					// Only this handler rethrows, so unexpected errors skip the save block below
					// and reach the caller.
					throw;
				}
				if (!m_Running && WebAPISetup.StartServer) // something failed, and we are not running
				{
					// StartServer is turned off and saved so later Start calls skip the listener
					// until it is enabled again. ManualShutdown is set to false so this stop does
					// not read as a user shutdown.
					WebAPISetup.StartServer = false;
					WebAPISetup.ManualShutdown = false;
					m_WebApiConfigurationManipulator.Save(WebAPISetup, m_ServerSessionInfo, restartServer: false, saveToLog: true, showLog: true);
				}
			}
		}

		public void Stop()
		{
			// When WebAPIInstance or CertificateHandler is null, nothing below runs and m_Running
			// stays true.
			if (!m_Running)
				return;

			if (WebAPIInstance != null && CertificateHandler != null)
			{
				try
				{
					WebAPIInstance.Dispose();
					GlobalHost.DependencyResolver.Dispose(); // Release dependencyresolver, as this is stateful, so any changes and evaluation of deps will not be valid when restarting

					CertificateHandler.UnRegisterCertForSsl(m_ActivePort);
					m_Logger.Info("Stopping and disposing WebAPI");
					LogStopSuccess();
					// Cleared only after every step succeeds. On an exception the status becomes
					// Faulted, the error is rethrown and m_Running stays true.
					m_Running = false;
				}
				catch (Exception ex)
				{
					m_Logger.Error(ex);
					UpdateStatus(WebAPIStatus.Faulted, WebAPIStatusReason.GeneralException, ex.Message);
					throw;
				}
			}
		}

		public void OnUpdated(WebApiSetup webApiSetup)
		{
			// Copies port, shutdown flag and demo fields into the status without restarting the
			// listener; m_ActivePort keeps the running port.
			WebAPISetup = webApiSetup;
			StatusInformation.Port = WebAPISetup.Port;
			StatusInformation.ManualShutdown = webApiSetup.ManualShutdown;
			StatusInformation.LicenseInformation.DemoRoundEnds = WebAPISetup.DemoRoundEnds;
			StatusInformation.LicenseInformation.DemoRoundsSpent = WebAPISetup.DemoRoundsSpent;
		}

		/// <summary>
		/// Updates the status enums and triggers events
		/// </summary>
		/// <param name="status"></param>
		/// <param name="reason"></param>
		public void UpdateStatus(WebAPIStatus status, WebAPIStatusReason? reason = null, string details = null)
		{
			// All three fields are overwritten together, so a call without reason or details
			// clears the previous ones. The event carries only the status enum.
			StatusInformation.Status = status;
			StatusInformation.StatusReason = reason;
			StatusInformation.StatusDetails = details;

			StatusChanged?.Invoke(StatusInformation.Status);
		}

		private void OnRestartRequired()
		{
			Restart();
		}

		private void OnServerToClientOnSendingMessage(IPollerEventDataContainer pollerEventDataContainer)
		{
			// Only license ObjectChanged messages matter; the flags are refreshed first so the
			// following Start checks current license state.
			if (pollerEventDataContainer is ObjectChanged change)
			{
				if (change.ObjectType == UniLockObjectType.License)
				{
					// FirstOrDefault on the flags returns 0 when no active flag has the Demo bit,
					// so IsDemo is true only if at least one does.
					LicenseFlags licenseFlags = ULLicense.Instance.ActiveLicenseFlags.FirstOrDefault(x => (x & LicenseFlags.Demo) != 0);

					StatusInformation.LicenseInformation.IsDemo = licenseFlags != 0;
					StatusInformation.LicenseInformation.HasLicense = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.WebAPI);
					Restart();
				}
			}
		}

		private void StartupCheckLicenseAndDemo()
		{
			// Either a WebAPI right or demo mode is needed. Example: HasLicense false and IsDemo
			// false throws MissingLicenseException, which Start maps to Faulted/LincenseMissing.
			if (!StatusInformation.LicenseInformation.HasLicense && !StatusInformation.LicenseInformation.IsDemo)
				throw new MissingLicenseException("License module for WebAPI has not been activated");

			if (StatusInformation.LicenseInformation.IsDemo)
			{
				// In demo mode a null DemoRoundEnds counts as outside a round and throws, which
				// Start also reports as LincenseMissing.
				if (!WebAPISetup.DemoRoundEnds.HasValue)
					throw new DemoRoundEndedException("Program was in DemoMode, but outside of an active demo round");
			}

			StatusInformation.LicenseInformation.DemoRoundEnds = WebAPISetup.DemoRoundEnds;
			StatusInformation.LicenseInformation.DemoRoundsSpent = WebAPISetup.DemoRoundsSpent;
			
		}

		private WebAPIStatusInformation InitStatusInformation()
		{
			// The nested initializer sets properties on the LicenseInformation object the
			// constructor already created; it does not assign a new one, so that object must
			// exist.
			WebAPIStatusInformation result = new WebAPIStatusInformation()
			{
				Status = WebAPIStatus.Stopped,

				LicenseInformation =
				{
					IsDemo = ULLicense.Instance.ActiveLicenseFlags.FirstOrDefault(x => (x & LicenseFlags.Demo) != 0) != 0,
					HasLicense = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.WebAPI)
				}
			};

			return result;
		}

		private WebApiSetup LoadWebAPISetup()
		{
			var retv = m_WebApiConfigurationManipulator.Load(m_ServerSessionInfo);
			// Load returns a pair, and only its second item, the setup, is kept.
			return retv.Item2;
		}

		private void CheckAndMakeFirewallRule(int portNo)
		{
			// Firewall problems are only traced and never stop the startup.
			try
			{
				if (!AESession.CurrentSession.FirewallPortConfigured("Webserver", portNo))
				{
					SyvotoTrace.Tracer.TraceInformationWithMethodInfo($"port {portNo} rule not added to firewall. Trying to add firewall rule.");
					global::Syvoto.UniLock.Common.CommonClassLib.Admin.Firewall.OpenFirewallPorts(portNo);
				}
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"Unable to check or make firewall rule for WebAPI port({portNo}). Error: {ex.Message}");
			}
		}

		private void HandleCertificates()
		{
			// When a thumbprint is configured, the old binding on the previous port is removed
			// first, before binding to the configured port.
			if (!string.IsNullOrWhiteSpace(WebAPISetup.CertificateThumbprint))
				CertificateHandler.UnRegisterCertForSsl(m_ActivePort);

			// A certificate that cannot be found throws MissingCertificateException, which Start
			// reports as CertificatePrivateKeyMissing.
			if (!CertificateHandler.CertificateExists(WebAPISetup.CertificateThumbprint))
				throw new MissingCertificateException("Certificate '" + WebAPISetup.CertificateName + "' with thumbprint '" + WebAPISetup.CertificateThumbprint + "' was not found");

			StatusInformation.CertificateInformation = CertificateHandler.GetCertificateInformation(WebAPISetup.CertificateThumbprint, X509FindType.FindByThumbprint, StoreName.My);
			CertificateHandler.RegisterThumbprint(WebAPISetup.CertificateThumbprint, WebAPISetup.Port);
		}

		private void LogCertificateNotFoundException(MissingCertificateException ex)
		{
			// The entry holds the certificate name, port and machine name in parameter slots 1, 4
			// and 5 and is marked as a yellow alarm.
			dbLogEntry entry = m_ActivityLogPcFactory.CreatePollerLog(PollingLogNumber.WebAPICertMissing, null, null, true);
			entry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.Parameter1), WebAPISetup.CertificateName));
			entry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.Parameter4), WebAPISetup.Port));
			entry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.Parameter5), Environment.MachineName));
			entry.AlarmType = AlarmTypes.Yellow;
			m_ActivityLogPcFactory.SaveAndSendLog(entry);
			m_Logger.Error(ex);
		}

		/// <summary>
		/// Log the problem to UniLock Log and to local application log
		/// </summary>
		private void LogOpenFailed(Exception ex, PollingLogNumber errorType = PollingLogNumber.WebAPIError)
		{
			dbLogEntry entry = m_ActivityLogPcFactory.CreatePollerLog(errorType, null, null, true);
			// Records WebAPISetup.Port, the port just attempted, whereas LogStopSuccess records
			// m_ActivePort.
			entry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.Parameter4), WebAPISetup.Port));
			entry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.Parameter5), Environment.MachineName));
			entry.AlarmType = AlarmTypes.Yellow;
			m_ActivityLogPcFactory.SaveAndSendLog(entry);
			m_Logger.Error(ex);
		}

		/// <summary>
		/// Log the start to UniLock Log and to local application log
		/// </summary>
		private void LogStartSuccess()
		{
			dbLogEntry entry = m_ActivityLogPcFactory.CreatePollerLog(PollingLogNumber.WebAPIStarted, null, null, false);
			entry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.Parameter4), WebAPISetup.Port));
			entry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.Parameter5), Environment.MachineName));
			m_ActivityLogPcFactory.SaveAndSendLog(entry);

			// The listening URL is logged at Info only when a debugger is attached.
			if (Debugger.IsAttached)
				m_Logger.Info($"WebApi is up and running at https://+:{WebAPISetup.Port}");
			m_Logger.Debug("WebAPI started succesfully.");
		}

		private void LogStopSuccess()
		{
			dbLogEntry entry = m_ActivityLogPcFactory.CreatePollerLog(PollingLogNumber.WebAPIStopped, null, null, false);
			// Records m_ActivePort, the port the stopped listener was bound to.
			entry.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.Parameter4), m_ActivePort));
			entry.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.Parameter5), Environment.MachineName));
			m_ActivityLogPcFactory.SaveAndSendLog(entry);

			m_Logger.Debug("WebAPI stopped succesfully.");
		}

	}

	/// <summary>
	/// This and the two exception types below let Start's catch blocks map certificate, demo and
	/// license failures to their own status reasons.
	/// </summary>
	class MissingCertificateException : Exception
	{
		public MissingCertificateException(string message)
			: base(message)
		{
		}

	}
	class DemoRoundEndedException : Exception
	{
		public DemoRoundEndedException(string message)
			: base(message)
		{
		}

	}
	class MissingLicenseException : Exception
	{
		public MissingLicenseException(string message)
			: base(message)
		{
		}

	}

}
