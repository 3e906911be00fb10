/*
 * Tests a connection to one SQL Server instance and keeps the successful connection and its
 * authentication mode. Changing ServerInstance disposes the held connection and forgets the mode,
 * so both belong to the current instance. Validate repopulates them, and GetAuthenticationMode
 * reports a mode only after a successful Validate.
 */
using System;

using Syvoto.General.Management.SqlServer.Exceptions;

namespace Syvoto.General.Management.SqlServer
{
  public class SQLConnectionValidation : IDisposable
  {
    private string m_strServer;
    private bool m_bDisposed;
    private SQLLoginMode? m_loginMode;
    private SQLServer m_serverObject;

    public SQLConnectionValidation(string Instance)
    {
      ServerInstance = Instance;
      m_loginMode = null;
      m_bDisposed = false;
    }

    public string ServerInstance
    {
      get { return (m_strServer); }
      set 
      {
        // Assigning the same name again keeps the existing connection and mode.
        if (m_strServer != value)
        {
          //Clear das!
          if (m_serverObject != null)
          {
            m_serverObject.Dispose();
            m_serverObject = null;
          }

          m_strServer = value;
          m_loginMode = null;
        }
      }
    }

    public SQLServer ServerObject
    {
        get { return (m_serverObject); }
    }

    public bool GetAuthenticationMode(out SQLLoginMode? LoginMode)
    {
      LoginMode = null;

      if (m_loginMode.HasValue)
        LoginMode = m_loginMode.Value;

      return (LoginMode.HasValue);
    }
    
    /// <summary>
    /// Without credentials, a remote instance is opened with Connect and a local one with
    /// ConnectForTest. With credentials, both paths use Connect(Credentials), which does not
    /// receive ServerInstance.
    /// </summary>
    public SQLConnectionExceptionType Validate(SQLLoginCredentials Credentials, bool IsRemoteServer, bool IsAdministratorCheck)
    {
      if (String.IsNullOrEmpty(ServerInstance))
        throw (new InvalidOperationException("Unable to validate connection.. There is no instance to test."));

      SQLConnectionExceptionType Result = SQLConnectionExceptionType.None;
      SQLServer serverObject = null;

      try
      {
        if (IsRemoteServer == true)
        {
          if (Credentials == null)
            serverObject = SQLServer.Connect(ServerInstance);
          else
            serverObject = SQLServer.Connect(Credentials);
        }
        else
        {
          if (Credentials == null)
            serverObject = SQLServer.ConnectForTest(ServerInstance);
          else
            serverObject = SQLServer.Connect(Credentials);
        }

        bool IsAdmin = serverObject.CanCreateDatabase;

        // Being able to create databases is taken as administrator rights; failing that check is
        // reported as LogonFailed.
        if ((IsAdministratorCheck == true) && (IsAdmin == false))
          throw new SQLConnectException(SQLConnectionExceptionType.LogonFailed);
        
        // Reached only when no exception occurred, so a failed Validate leaves the previous mode
        // and connection in place.
        m_loginMode = serverObject.AuthenticationMode;
        m_serverObject = serverObject;
      }
      catch (SQLConnectException Ex)
      {
        // Only SQLConnectException becomes a result code; other exceptions propagate to the
        // caller.
        Result = Ex.ErrorType;
      }

      return (Result);
    }

    public void Dispose()
    {
      if (m_bDisposed == false)
      {
        if (m_serverObject != null)
          m_serverObject.Dispose();
        m_serverObject = null;
        m_bDisposed = true;
      }
    }

    
  }
}
