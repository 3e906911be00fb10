/*
 * Splits a server\instance name into its parts and derives the Windows service name of the
 * instance, then checks through the service controller whether that service is running.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.General.Management.Services.SCM;

namespace Syvoto.General.Management.SqlServer
{
  public class SQLServerSystemInformation
  {
    private const string SQL_SERVICENAME = "MSSQL";
    private string m_strServerInstance;
    private string m_strInstanceName;
    private string m_strServerName;
    private string m_strServiceName;
    private bool m_bIsNamedInstance;

    public SQLServerSystemInformation(string ServerInstance)
    {
      // split the servername into <servername>\<instance name>
      var strName = ServerInstance.Split(@"\", StringSplitOptions.RemoveEmptyEntries);

      this.m_strServerInstance = ServerInstance;
      this.m_strServerName = strName[0];

      // A second segment marks a named instance: DBHOST\SALES gives server DBHOST, instance SALES
      // and service MSSQL$SALES; segments past the second are ignored. Without one, the instance
      // stays null and the service name is MSSQL.
      if (strName.Length > 1)
      {
        this.m_strInstanceName = strName[1];
        this.m_bIsNamedInstance = true;
        this.m_strServiceName = string.Format(@"{0}${1}", SQL_SERVICENAME, this.m_strInstanceName);
      }
      else
      {
        this.m_bIsNamedInstance = false;
        this.m_strInstanceName = null;
        this.m_strServiceName = SQL_SERVICENAME;
      }
    }

    public string ServiceName
    {
      get { return this.m_strServiceName; }
    }

    public string InstanceName
    {
      get { return this.m_strInstanceName; }
    }

    public string ServerName
    {
      get { return this.m_strServerName; }
    }

    public bool IsNamedInstance
    {
      get { return this.m_bIsNamedInstance; }
    }

    /// <summary>
    /// A new controller is built on each read; any failure, such as a missing service, is traced as
    /// critical and reported as not running.
    /// </summary>
    public bool IsServerRunning
    {
      get
      {
        try
        {
          var service = new ExtendedServiceController(this.ServiceName);

          return (service.Status == SystemServiceControllerStatus.Running);
        }
        catch (Exception ex)
        {
          SyvotoTrace.Tracer.TraceCritical("SQLServerSystemInformation::IsServerRunning  Exception  {0}", ex.ToString());
          return false;
        }
      }
    }
  }
}
