/*
 * Starts or stops the SQL Server Browser service, located by uppercasing each service name; a
 * missing service is skipped and any exception is swallowed without notice.
 */
using System;
using System.Linq;
using System.ServiceProcess;

namespace Syvoto.General.Management.SqlServer
{
  public class SQLBrowser
  {
    private const string SQL_BROWSER = "SQLBROWSER";
        public void Start()
    {
      try 
      { 
        ServiceController SQLBrowserService = GetSQLBrowserService();

        if (SQLBrowserService != null) 
          SQLBrowserService.Start(); 
      } catch {}
    }

    public void Stop()
    {
      try
      {
        ServiceController SQLBrowserService = GetSQLBrowserService();

        if (SQLBrowserService != null) 
          SQLBrowserService.Stop(); 
      } catch {}
    }

    private ServiceController GetSQLBrowserService()
    {
      // SingleOrDefault throws if two services match, and the callers' empty catch blocks absorb
      // that exception.
      return (ServiceController.GetServices().SingleOrDefault(n => n.ServiceName.ToUpper() == SQL_BROWSER));
    }
  }
}
