/*
 * Makes sure SQL Server logins exist with their roles on one instance, repairing what is missing.
 * The constructor connects to the instance at once. Verify then checks for the login and creates
 * it when absent; if the login exists, it checks its roles and adds them when absent. Each repair
 * attempt and each failure is traced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.General.Management.SqlServer.Security;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.General.Management.SqlServer
{
  public class SqlServerLoginVerifier
  {
    private readonly string m_Instance;
    private readonly string m_CurrentAccountName;

    private readonly SqlServerLogin m_SqlServerLogin;

    public SqlServerLoginVerifier(string instance, string currentAccountName)
    {
      if (string.IsNullOrEmpty(instance))
      {
        throw (new ArgumentException(instance));
      }

      m_Instance = instance;
      m_CurrentAccountName = currentAccountName;
      m_SqlServerLogin = new SqlServerLogin(SQLServer.Connect(m_Instance));
    }

    public bool Verify(SqlServerLoginInfo loginInfo)
    {
      if (loginInfo == null)
      {
        // A null login counts as not verified rather than raising an error.
        return (false);
      }

      if (!m_SqlServerLogin.HasLogin(loginInfo))
      {
        SyvotoTrace.Tracer.TraceError("SqlServerLoginVerifier::Verify  !HasLogin  m_CurrentAccountName='{0}'  m_Instance='{1}'  AccountName='{2}'", m_CurrentAccountName, m_Instance, loginInfo.AccountName);
        // A freshly created login returns true without the role check below.
        if (m_SqlServerLogin.CreateLogin(loginInfo)) return (true);

        SyvotoTrace.Tracer.TraceCritical("SqlServerLoginVerifier::Verify  !CreateLogin  m_CurrentAccountName='{0}'  m_Instance='{1}'  AccountName='{2}'", m_CurrentAccountName, m_Instance, loginInfo.AccountName);
        return (false);
      }

      if (m_SqlServerLogin.HasRoles(loginInfo)) return (true);

      SyvotoTrace.Tracer.TraceError("SqlServerLoginVerifier::Verify  !HasRoles  m_CurrentAccountName='{0}'  m_Instance='{1}'  AccountName='{2}'", m_CurrentAccountName, m_Instance, loginInfo.AccountName);
      if (m_SqlServerLogin.AddRoles(loginInfo)) return (true);

      SyvotoTrace.Tracer.TraceCritical("SqlServerLoginVerifier::Verify  !AddRoles  m_CurrentAccountName='{0}'  m_Instance='{1}'  AccountName='{2}'", m_CurrentAccountName, m_Instance, loginInfo.AccountName);
      return (false);
    }

    public bool VerifyWindowsUser(string accountName)
    {
      if (string.IsNullOrEmpty(accountName))
      {
        return (false);
      }

      return (Verify(SqlServerLoginInfo.WindowsUser(accountName)));
    }

    public bool VerifyWindowsUsers(ref List<string> accountNames)
    {
      // Iterates a copy so that names can be removed from the caller's list during the loop.
      foreach (var accountName in new List<string>(accountNames))
      {
        if (VerifyWindowsUser(accountName))
        {
          accountNames.Remove(accountName);
        }
      }

      // The list is left holding only the names that failed: for [a, b] where only b fails, it
      // ends as [b] and false is returned, while an empty list returns true.
      return (!accountNames.Any());
    }
  }
}
