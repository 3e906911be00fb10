/*
 * Holds the server instance, the encryption choice and the authentication details for a SQL Server
 * connection, and turns them into an SMO ServerConnection. Instances come only from the static
 * factories, which fix the authentication kind. That kind is a SQL login, Windows authentication
 * with stored credentials, or Windows authentication as the current user, marked local or not.
 * Impersonate and Instance stay settable afterwards and are read each time SMOConnection is built.
 */
namespace Syvoto.General.Management.SqlServer
{
	public sealed class SQLLoginCredentials
	{
        public static SQLLoginCredentials CreateSqlLoginCredentials(string serverInstance, bool encryptConnection, string username, string password)
		{
			// SQL Server authentication: LoginSecure ends up false, and the username and password
			// become the SQL login.
			return new SQLLoginCredentials(serverInstance, encryptConnection, username, password, false)
			{
				IsLocalLogin = false
			};
		}

        public static SQLLoginCredentials CreateWindowsAuthentication(string serverInstance, bool encryptConnection, string username, string password)
		{
			// Windows authentication; the stored username and password are only passed on if
			// Impersonate is later set to true.
			return new SQLLoginCredentials(serverInstance, encryptConnection, username, password, true)
			{
				IsLocalLogin = false
			};
		}

        public static SQLLoginCredentials CreateLocalLogin(string serverInstance, bool encryptConnection)
		{
			// Same connection settings as CreateImplicitLoginCredentials; only IsLocalLogin
			// differs.
			return new SQLLoginCredentials(serverInstance, encryptConnection)
			{
				IsLocalLogin = true
			};
		}

		//If you don't connect with any of the above methods, call this one to connect with user credentials
        public static SQLLoginCredentials CreateImplicitLoginCredentials(string serverInstance, bool encryptConnection)
		{
			return new SQLLoginCredentials(serverInstance, encryptConnection)
			{
				IsLocalLogin = false
			};
		}

        private SQLLoginCredentials(string serverInstance, bool encryptConnection, string username, string password, bool isWindowsAuthentication)
		{
			Instance = serverInstance;
			EncryptConnection = encryptConnection;
			IsWindowsAuthentication = isWindowsAuthentication;

			Username = username;
			Password = password;

			Impersonate = false;
		}

        private SQLLoginCredentials(string serverInstance, bool encryptConnection)
		{
			Instance = serverInstance;
			EncryptConnection = encryptConnection;
			IsWindowsAuthentication = true;

			Username = string.Empty;
			Password = string.Empty;

			Impersonate = false;
		}

        public string Username { get; private set; }

        public string Password { get; private set; }

        public string Instance { get; set; }

        public bool Impersonate { get; set; }

        public bool IsWindowsAuthentication { get; private set; }

        public bool EncryptConnection { get; private set; }

		public bool IsLocalLogin { get; private set; }

		internal Microsoft.SqlServer.Management.Common.ServerConnection SMOConnection
		{
			get
			{
				// A new ServerConnection is built on every read, so changes to Instance or
				// Impersonate apply to the next connection built.
				Microsoft.SqlServer.Management.Common.ServerConnection connSQL = new Microsoft.SqlServer.Management.Common.ServerConnection(Instance);

				connSQL.LoginSecure = IsWindowsAuthentication;
				connSQL.EncryptConnection = EncryptConnection;

				if (IsWindowsAuthentication)
				{
					// With Impersonate set, the connection runs as the stored Windows user instead
					// of the process identity.
					connSQL.ConnectAsUser = Impersonate;

					if (Impersonate)
					{
						connSQL.ConnectAsUserName = Username;
						connSQL.ConnectAsUserPassword = Password;
					}
				}
				else
				{
					connSQL.Login = Username;
					connSQL.Password = Password;
				}

				return connSQL;
			}
		}

		/// <summary>
        /// Iformation needed in the username in order to impersonate a user on a different domain, when the app is running on a domain and the database server has the credentials from another domain.
		/// </summary>
		public static string GetUsernameForDomain(string username, string domain)
		{
			return string.Format("{0}@{1}", username, domain);
		}
	}
}
