/*
 * Creates and inspects SQL Server logins and their server roles through SMO, using the Server
 * object of a wrapped SQLServer. Login details come from a SqlServerLoginInfo. CreateLogin and
 * AddRoles share DoAddRoles, which adds the missing roles and commits them with Alter. Most public
 * methods trace exceptions instead of throwing, then judge success by re-reading server state
 * through HasLogin or HasRoles.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.General.Management.Security;
using Microsoft.SqlServer.Management.Smo;
using System.Linq;

namespace Syvoto.General.Management.SqlServer.Security
{
    public class SqlServerLogin : SQLConsumer
    {
        #region - Private Fields -     
        private readonly SQLServer m_SqlServer;
        #endregion

        #region - Ctor -
        public SqlServerLogin(SQLServer sqlServer)
        {
            // Rejects null up front, since every method goes through m_SqlServer.ServerObject.
            if (sqlServer == null)
                throw new ArgumentException("The supplied argument cannot be null", "sqlServer");
            m_SqlServer = sqlServer;
        }

        #endregion

        #region - Public Methods -
        /// <summary>
        /// Matches by account name only and does not catch, so SMO errors reach the caller.
        /// </summary>
        public bool HasLogin(SqlServerLoginInfo loginInfo)
        {
            return m_SqlServer.ServerObject.Logins.Contains(loginInfo.AccountName);
        }

        public bool CreateLogin(SqlServerLoginInfo loginInfo)
        {
            bool result = false;
            try
            {
                // SQL and Windows login infos part ways here. An empty password takes the Create()
                // path used for Windows accounts, while a password creates the login with the
                // given options.
                var login = new Microsoft.SqlServer.Management.Smo.Login(m_SqlServer.ServerObject, loginInfo.AccountName)
                {
                    LoginType = loginInfo.LoginType,
                    DefaultDatabase = loginInfo.DefaultDatabase
                };
                if (!String.IsNullOrEmpty(loginInfo.Password))
                {
                    login.Create(loginInfo.Password, loginInfo.Options);
                }
                else
                {
                    login.Create();
                }
                login.Enable();
                DoAddRoles(login, loginInfo.Roles);
            }
            catch(Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SqlServerLogin::CreateLogin  Exception  {0}",ex.ToString());
            }
            finally
            {
                // Success means the login exists afterwards. So an account that was already there
                // returns true even though Create threw, and a role failure after creation still
                // returns true.
                result = HasLogin(loginInfo);
            }
            return result;
        }
        
        /// <summary>
        /// Keeps logins that match both the type and the access type. If enumeration throws
        /// partway, the names gathered so far are returned.
        /// </summary>
        public List<string> GetAvailableLoginNames(LoginType loginType, WindowsLoginAccessType accessType)
        {
            var rval = new List<string>();
            try
            {
                foreach (Microsoft.SqlServer.Management.Smo.Login login in m_SqlServer.ServerObject.Logins)
                {
                    if (login.LoginType == loginType && login.WindowsLoginAccessType == accessType)
                    {
                        rval.Add(login.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SqlServerLogin::GetAvailableLoginNames  Exception  {0}",ex.ToString());
            }
            return rval;
        }

        public bool HasRoles(SqlServerLoginInfo loginInfo)
        {
            try
            {
                if (HasLogin(loginInfo))
                {
                    var login = GetExistingLoginAccount(loginInfo.AccountName);
                    // Uses & rather than &&, so IsMember runs for every role; an empty role list
                    // yields true.
                    return loginInfo.Roles.Aggregate(true, (current, role) => current & login.IsMember(role.ToString()));
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SqlServerLogin::HasRoles  Exception  {0}",ex.ToString());
            }
            return false;
        }
        public bool AddRoles(SqlServerLoginInfo loginInfo)
        {
            bool result = false;
            try
            {
                if (HasLogin(loginInfo))
                {
                    var login = GetExistingLoginAccount(loginInfo.AccountName);
                    DoAddRoles(login, loginInfo.Roles);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SqlServerLogin::AddRoles  Exception  {0}",ex.ToString());
            }
            finally
            {
                // Reports whether all listed roles are held after the attempt, so a missing login
                // gives false.
                result = HasRoles(loginInfo);
            }
            return result;
        }
        #endregion

        #region - Private Methods     
        private Microsoft.SqlServer.Management.Smo.Login GetExistingLoginAccount(string name)
        {
            var login = m_SqlServer.ServerObject.Logins[name];
            login.Initialize();
            return login;
        }

        private void DoAddRoles(Microsoft.SqlServer.Management.Smo.Login login, List<SqlRole> roles)
        {
            foreach (var role in roles)
            {
                var sqlRole = role.ToString();
                if (!login.IsMember(sqlRole))
                {
                    login.AddToRole(sqlRole);
                }
            }
            // Alter sends the pending role changes to the server, and it runs even when no role
            // was added.
            login.Alter();
        }
        #endregion

    }
}
