/*
 * Describes a login to create. Because the constructor is protected, instances come from the
 * static factories or from subclasses, and the property setters are private. SQL logins carry a
 * password and Windows logins an empty one, which SqlServerLogin.CreateLogin uses to pick the
 * passwordless Create. When no roles are given, the factories grant SysAdmin, and every factory
 * sets no create options and master as the default database.
 */
using System.Collections.Generic;
using Syvoto.General.Management.Security;
using Microsoft.SqlServer.Management.Smo;

namespace Syvoto.General.Management.SqlServer.Security
{
    public class SqlServerLoginInfo
    {
        #region - Private fields -
        private const LoginCreateOptions DEFAULT_OPTIONS = LoginCreateOptions.None;
        #endregion

        public static SqlServerLoginInfo SqlLogin(string accountName, string password)
        {
            return new SqlServerLoginInfo(accountName, password, LoginType.SqlLogin, new List<SqlRole> { SqlRole.SysAdmin }, LoginCreateOptions.None, @"master");
        }
        
        public static SqlServerLoginInfo SqlLogin(string accountName, string password, List<SqlRole> roles)
        {
            return new SqlServerLoginInfo(accountName, password, LoginType.SqlLogin, roles, LoginCreateOptions.None, @"master");
        }
        public static SqlServerLoginInfo WindowsUser(string accountName)
        {
            return new SqlServerLoginInfo(accountName, string.Empty, LoginType.WindowsUser, new List<SqlRole> { SqlRole.SysAdmin}, LoginCreateOptions.None, "master");
        }
        public static SqlServerLoginInfo WindowsUser(string accountName, List<SqlRole> roles )
        {
            return new SqlServerLoginInfo(accountName, string.Empty, LoginType.WindowsUser, roles, LoginCreateOptions.None, "master");
        }
        public static SqlServerLoginInfo LocalSystem
        {
            get
            {
                // Although this is a property, it builds a new instance on every read, for the
                // account named by SID.LocalSystemAccountName.
                return new SqlServerLoginInfo(SID.LocalSystemAccountName, string.Empty, LoginType.WindowsUser, new List<SqlRole> { SqlRole.SysAdmin }, LoginCreateOptions.None, @"master");
            }
        }
        

        protected SqlServerLoginInfo(string accountName, string password, LoginType loginType, List<SqlRole> roles, LoginCreateOptions options, string defaultDatabase)
        {
            AccountName = accountName;
            Password = password;
            LoginType = loginType;
            Options = options;
            DefaultDatabase = defaultDatabase;
            // Stores the caller's list itself, so later changes to that list show up in Roles.
            Roles = roles;
        }

        public string AccountName { get; private set; }
        public string Password { get; private set; }
        public LoginType LoginType { get; private set; }
        public LoginCreateOptions Options { get; private set; }
        public string DefaultDatabase { get; private set; }
        public List<SqlRole> Roles { get; private set; }
    }
}
