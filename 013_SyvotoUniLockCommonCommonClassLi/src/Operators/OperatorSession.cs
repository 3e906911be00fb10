using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices.Protocols;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.CommonClassLib.Operators
{
    /// <summary>
    /// Class for handling login to UniLock system
    /// </summary>
    public static class OperatorSession
    {
        #region Event's etc.

        /// <summary>
        /// Event that fires when the logon process  was successfull
        /// </summary>
        public static event Action LogonSuccess;
		/// <summary>
		/// Raised only by the credential overload of Logon when DoLogon fails. The argument is null
		/// when the service result carried no UException.
		/// </summary>
		public static event Action<UException> LogonFailure;

        /// <summary>
        /// Event that fires when the user has been loged off
        /// </summary>
        public static event Action<LogoutReason> LoggedOff;

        /// <summary>
        /// The idle timer that logs out the operator
        /// </summary>
        private static IdleTimer _logoutTimer;

		#endregion

		#region Constructors

		/// <summary>
		/// Static class initialization
		/// </summary>
		static OperatorSession()
		{
            // The session starts signed out, holding a pseudo install operator with Change access
            // so CurrentSession is not null before the first logon. ClientType stays Install until
            // a caller sets it.
            ClientType = SoftwareNumber.Install;
			CurrentSession = OperatorLogin.CreatePseudo(InstallOperator.Instance, AccessRight.Change);
            OperatorLoggedIn = false;

            _logoutTimer = null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Object to execute OnSystemReady
        /// </summary>
        public static dbLogEntry ActionLogOnSystemReady { get; set; }

        /// <summary>
        /// Parameter used on OnSystemReady
        /// </summary>
        public static dbSessionInfo SessionToUseOnSystemReady { get; set; }

        /// <summary>
        /// Event that identifies if the operator needs to relog after system ready.
        /// When a login changes OperatorGroup like ChangeOperatorGroup, this is set to true
        /// before logging out.
        /// </summary>
        public static bool OperatorLoginOnSystemReady { get; set; }

        /// <summary>
        /// Is one operator logged in
        /// </summary>
        public static bool OperatorLoggedIn { get; set; }

		/// <summary>
		/// The current logged in operator
		/// </summary>
		public static OperatorLogin CurrentSession
		{
			get;
			private set;
		}

		/// <summary>
		/// Flag describing whether we are running at UniLock Client or at Install
		/// </summary>
		public static SoftwareNumber ClientType { get; set; }

		/// <summary>
		/// Determines if the logged in operator is an administrator
		/// </summary>
		public static bool IsAdminSession
		{
			get 
			{
				// Both the Administrators and Installation groups count as admin. A missing
				// session or group gives false.
				return (CurrentSession?.OperatorGroup?.GroupType == OperatorGroupType.Administrators ||
                        CurrentSession?.OperatorGroup?.GroupType == OperatorGroupType.Installation);
			}
		}

		/// <summary>
		/// Determines if the logged in operator is itself an administrator, whatever group is active
		/// </summary>
		public static bool HasAdminRights
		{
			get { return CurrentSession?.Operator?.OperatorType == OperatorType.Administrator; }
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Gets the current logged in operator in a DB object with additional info.
		/// </summary>
		public static dbSessionInfo SessionInfo
		{
			get
			{
				// When signed out, the session info carries a placeholder operator named with the
				// logged-out resource text. It still takes the group of the current pseudo
				// session.
				if (OperatorLoggedIn)
				{
					return new dbSessionInfo(CurrentSession.Operator, CurrentSession.OperatorGroup, null, ClientType);
				}
				else
				{
					var domOperator = new DomOperator();
					domOperator.ObjectName = UnilockResources.UniLockOperator_LoggedOut;
					return new dbSessionInfo(domOperator, CurrentSession?.OperatorGroup, null, ClientType);
				}
			}
		}


        /// <summary>
        /// The OID of the logged in operator; 0 when no operator is logged in.
        /// </summary>
        public static long LoggedInID => OperatorLoggedIn && CurrentSession != null ? CurrentSession.ID : 0;

        /// <summary>
        /// The rights of the current operator group, as a copy the caller may change.
        /// </summary>
        public static void GetClonedRightsList(out IList<DomOperatorRight> rights)
        {
            rights = CurrentSession?.OperatorGroup?.OperatorRights ?? new List<DomOperatorRight>();
        }

        #endregion

        #region Login/Logout actions

        /// <summary>
        /// Logon
        /// </summary>
        /// <param name="installMode">Is install module running</param>
        /// <param name="importMode">Is import module running</param>
        public static void Logon(bool installMode = false, bool importMode = false)
        {
            // Collects the steps reached. On failure the text is traced and put into the rethrown
            // message, so the failing step can be seen.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Start");
            try
            {
                // Install mode wins over import mode. If no branch matches, OperatorLoggedIn keeps
                // its earlier value, so the steps below run only if it was already true.
                if (installMode)
                {
                    sb.AppendLine("Install mode");
                    // afvikling i installmode - operatøren er installOperator
                    CurrentSession = new OperatorLogin(InstallOperator.Instance, BuiltInOperatorGroup.Instance);
                    OperatorLoggedIn = true;
                    sb.AppendLine("Pseudo Install Operator created");
                }
                else if (importMode)
                {
                    sb.AppendLine("Import mode");
                    // afvikling i importmode - operatøren er importOperator
                    CurrentSession = new OperatorLogin(ImportOperator.Instance, BuiltInOperatorGroup.Instance);
                    OperatorLoggedIn = true;
                    sb.AppendLine("Pseudo Import Operator created");
                }
                else if (!OperatorModule.IsEnabled)
                {
                    // In service mode so the login is not required - need for log entries to work
                    // so CurrentSession is not null
                    sb.AppendLine("Service mode, logon not required");
                    // In service mode the admin operator and its group are loaded from the data
                    // service, so log entries carry a real operator.
                    ULServiceClient.UniqueInstance.Data.LoadForEdit_Operator(AdminOperator.Instance.OID, out var operatorItem, out var groupItem);
                    CurrentSession = new OperatorLogin(operatorItem, groupItem);
                    OperatorLoggedIn = true;
                    sb.AppendLine("Pseudo Admin Operator created");
                }
                if (OperatorLoggedIn)
                {
                    if (CurrentSession == null)
                    {
                        throw new NullReferenceException("Kunne ikke oprette Pseudo operatør");
                    }

                    sb.AppendLine("CurrentOperator.CanTimeout");
                    if (CurrentSession.CanTimeout)
                    {
                        StartAutoLogoutTimer();
                    }
                    sb.AppendLine("Fireing LogonSuccess");
                    LogonSuccess?.Invoke();

					// The logon entry is saved only when the system is ready. HandleLoadedLogin
					// saves it unconditionally.
					if (ULServiceClient.UniqueInstance.IsSystemReady())
					{
						var logEntry = new dbLogEntry(PollingLogNumber.Logon_Succes, SessionInfo);
						ULServiceClient.UniqueInstance.Data.SaveOperatorLog(logEntry);
					}
				}
            }
            catch (NullReferenceException nrex)
            {
                // Both catch blocks trace the original exception and throw a new one that holds
                // only the step text, with no inner exception.
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{nrex.GetType().Name} {nrex}  {sb}");
                throw new NullReferenceException($"Fejl ved logon af bruger: {sb}");
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo($"{ex.GetType().Name} {ex}  {sb}");
                throw new Exception($"Fejl ved logon af bruger: {sb}");
            }
        }

		/// <summary>
		/// Validate and logon using given credentials
		/// </summary>
		/// <param name="username">The login name</param>
		/// <param name="password">Clear text password</param>
		/// <returns>True if successful logged on</returns>
		public static bool Logon(string username, string password, OperatorAuthenticationType authType = OperatorAuthenticationType.Normal)
        {
            var success = DoLogon(username, password, authType, out var errorDetails);
            if (!success)
            {
                LogonFailure?.Invoke(errorDetails);
            }
            return success;
        }

        /// <summary>
        /// Logout currently loaded operator
        /// </summary>
        /// <param name="reason">The reason for the logout as set by Invoker</param>
        public static void Logout(LogoutReason reason = LogoutReason.Operator)
        {
            //
            // Store in log where
            //
            if (OperatorLoggedIn)
            {
                // The logout entry is written before the session is reset, because SessionInfo
                // reads CurrentSession.
                if (ULServiceClient.UniqueInstance.IsSystemReady())
                {
                    var logEntry = new dbLogEntry(PollingLogNumber.Logout_Succes, SessionInfo);
                    ULServiceClient.UniqueInstance.Data.SaveOperatorLog(logEntry);
                }
            }

            // Resets to the same pseudo session as the static constructor.
            CurrentSession = OperatorLogin.CreatePseudo(InstallOperator.Instance, AccessRight.Change);
            OperatorLoggedIn = false;

            // The timer is disposed and cleared here. A logout caused by the idle timeout also
            // comes through this method.
            if (_logoutTimer != null)
            {
                _logoutTimer.Dispose();
                _logoutTimer = null;
            }

            // Raised after the state is reset, so handlers see the signed-out session.
            LoggedOff?.Invoke(reason);
        }

        public static bool ChangeOperatorGroup(DomOperatorGroup operatorGroup)
        {
            // The operator is captured before Logout replaces CurrentSession. The same operator is
            // then signed in with the new group, with no credential check.
            var operatorNow = CurrentSession.Operator;
            Logout(LogoutReason.Operator);
            return HandleLoadedLogin(operatorNow, operatorGroup);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Internal logon impl.
        /// </summary>
        private static bool DoLogon(string username, string password, OperatorAuthenticationType authType, out UException errorDetails)
		{
			bool success = false;
            // A blank or whitespace password is sent as is. Any other password is encrypted with
            // the UniLock key before the service call.
            if (!string.IsNullOrWhiteSpace(password))
            {
                password = ULEncryption.EncryptWithUniLockKey(password, true);
            }

			errorDetails = null;
			UniLockDBResult res = ULServiceClient.UniqueInstance.Data.LoadOperatorFromLogin(username, password, out var oper, out var operatorGroup, authType);
			if (res.IsOk)
			{
				success = HandleLoadedLogin(oper, operatorGroup);
			}
			else
			{
				// On failure errorDetails holds whatever UException the service returned, LDAP or
				// not. It stays null when the service returned none.
				if (string.Equals(res.UException?.ExceptionType, typeof(LdapException).FullName))
				{
					errorDetails = res.UException;
				}

				//
				// If we get a exception from lowere level, pass it on so the UI can handle it
				//
				if (res.UException != null)
				{
					errorDetails = res.UException;
				}
			}

			return success;
		}

        private static bool HandleLoadedLogin(DomOperator domOperator, DomOperatorGroup operatorGroup)
        {
            var success = false;
            if (domOperator != null)
            {
                CurrentSession = new OperatorLogin(domOperator, operatorGroup);
                success = true;
                OperatorLoggedIn = true;

                // The timer is started and LogonSuccess raised before the log entry is saved. A
                // failing save therefore leaves the operator signed in.
                if (CurrentSession.CanTimeout)
                {
                    StartAutoLogoutTimer();
                }

				LogonSuccess?.Invoke();

                var logEntry = new dbLogEntry(PollingLogNumber.Logon_Succes, SessionInfo);
                ULServiceClient.UniqueInstance.Data.SaveOperatorLog(logEntry);
			}

            return success;
        }

        private static void StartAutoLogoutTimer()
		{
			// The idle timeout goes through Logout with reason Timeout, and Logout disposes this
			// timer.
			_logoutTimer = new IdleTimer(10, CurrentSession.TimeoutSeconds);
            _logoutTimer.IdleTimeout += () => Logout(LogoutReason.Timeout);
            _logoutTimer.Start();
		}
        #endregion
    }
}
