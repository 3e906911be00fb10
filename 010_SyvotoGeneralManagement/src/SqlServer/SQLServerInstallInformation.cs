/*
 * Discovers SQL Server database engine installations on the local machine through the SQL Server
 * WMI provider. GetSQLServerRegistrations picks the newest provider namespace found, queries the
 * engine services, and for each new service name reads its Version and SKUNAME advanced properties
 * into an SQLInstallation. A COM failure switches to the SQL Server 2014 namespace and tries once
 * more; other failures are traced and mapped to a result code. SqlServerVariant turns a version
 * into a variant and edition through SqlServerUtils.
 */
using Syvoto.SharedLibrary.Tracing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.General.Management.Services.SCM;

namespace Syvoto.General.Management.SqlServer
{
  public sealed class SQLServerInstallInformation
  {
    private const string WmiFormat = @"{0}\{1}";
    private const string SQLServerRootWmiNamespace = @"root\Microsoft\SqlServer";

    /// <summary>
    /// Returns a list of registered SQL Server Instances on the local machine
    /// </summary>
    /// <param name="sqlServers"></param>
    /// <returns></returns>
    public SqlServerDiscoveryResult GetSQLServerRegistrations( out List<SQLInstallation> sqlServers )
    {
      SqlServerDiscoveryResult result = SqlServerDiscoveryResult.OK;

      // Keyed by service name, so an instance seen twice, also across the retry, is added once.
      var installedSqlServers = new Dictionary<string, SQLInstallation>();

      try
      {
        //connecting to wmi, use the newest available version of sqlserver, down to 2014
        string wmiNamespace = GetCorrectWmiNamespace();
        string wmiQuery = string.Format("SELECT * FROM SqlService WHERE SQLServiceType = {0}", ( int )SQLSERVICETYPE.SQL_ServerEngine);

        // Two passes at most: a successful pass sets attempts to 0, and a COMException decrements
        // it after switching to the fallback namespace, so a second COMException ends the loop.
        var attempts = 2;
        do
        {
          try
          {
            using( var managementObjectSearcher = new ManagementObjectSearcher( wmiNamespace, wmiQuery))
            {
              foreach( var managementObject in managementObjectSearcher.Get())
              {
                var sqlServerInstall = new SQLInstallation( managementObject as ManagementObject);
                if (!installedSqlServers.ContainsKey(sqlServerInstall.ServiceName))
                {
                  // An empty Version value makes System.Version throw, which leaves the loop
                  // through the general Exception handler.
                  sqlServerInstall.Variant = new SqlServerVariant(GetWmiPropertyValueForEngineService(sqlServerInstall.ServiceName, wmiNamespace, "Version"));
                  sqlServerInstall.Edition = GetWmiPropertyValueForEngineService(sqlServerInstall.ServiceName, wmiNamespace, "SKUNAME");
                  installedSqlServers.Add(sqlServerInstall.ServiceName, sqlServerInstall);
                }
              }
            }

            attempts = 0;
          }
          catch( System.Runtime.InteropServices.COMException ex )
          {
            SyvotoTrace.Tracer.TraceError( "SQLServerInstallInformation::GetSQLServerRegistrations  COMException  {0}  -  SQL Server discovery failed", ex.ToString() );
            result = SqlServerDiscoveryResult.ErrorSqlServerDiscovery;
            result.Exception = ex;
            // reconnect with fallback
            wmiNamespace = FallbackWmiNamespace();
            attempts--;
          }
        } while( attempts > 0 );
      }
      catch( UnauthorizedAccessException ex )
      {
        SyvotoTrace.Tracer.TraceError( "SQLServerInstallInformation::GetSQLServerRegistrations  UnauthorizedAccessException  {0}  -  The current user don't have the required rights", ex.ToString() );
        result = SqlServerDiscoveryResult.ErrorUnauthorizedUser;
        result.Exception = ex;
      }
      catch( Exception ex )
      {
        SyvotoTrace.Tracer.TraceError( "SQLServerInstallInformation::GetSQLServerRegistrations  Exception  {0}", ex.ToString() );
        result = SqlServerDiscoveryResult.Error;
        result.Exception = ex;
      }
      finally
      {
        // Runs on every path, so the out list is always assigned and holds whatever was collected
        // before a failure.
        sqlServers = installedSqlServers.Values.ToList();
      }

      return result;
    }

    /// <summary>
    /// Lists the child namespaces under root\Microsoft\SqlServer and returns the first match in the
    /// order 2019, 2017, 2016, 2014 as root\Microsoft\SqlServer\&lt;name&gt;; with no match or any
    /// error it returns the 2014 fallback.
    /// </summary>
    private static string GetCorrectWmiNamespace()
    {
      // Try matching the version in the wmi.
      try
      {
        List<string> availableNs;
        using( var nsClass = new ManagementClass(new ManagementScope(SQLServerRootWmiNamespace), new ManagementPath("__namespace"), null))
        {
          availableNs = nsClass.GetInstances().Cast<ManagementObject>().Select(ns => ns["Name"].ToString()).ToList();
        }

        foreach (var variant in new[] { SqlServerVariantEnum.SqlServer2019, SqlServerVariantEnum.SqlServer2017, SqlServerVariantEnum.SqlServer2016 , SqlServerVariantEnum.SqlServer2014 })
        {
          var ns = SqlServerUtils.GetWmiNamespace(SqlServerUtils.GetVersion(variant));
          if (availableNs.Contains(ns))
          {
            return string.Format(WmiFormat, SQLServerRootWmiNamespace, ns);
          }
        }
      }
      catch (Exception ex)
      {
        SyvotoTrace.Tracer.TraceError( "SQLServerInstallInformation::GetCorrectWmiNameSpace  Exception  {0}", ex.ToString());
      }

      // Default to 2014,makes for the widest support currently
      return FallbackWmiNamespace();
    }

    private static string FallbackWmiNamespace()
    {
      string wmiNamespace = SqlServerUtils.GetWmiNamespace(SqlServerUtils.GetVersion(SqlServerVariantEnum.SqlServer2014));
      return string.Format(WmiFormat, SQLServerRootWmiNamespace, wmiNamespace);
    }

    /// <summary>
    /// Returns empty for null or empty input, MSSQLSERVER unchanged, otherwise the text after the
    /// first '$', e.g. MSSQL$SALES gives SALES; without '$' IndexOf is -1, so start 0 and length
    /// Length - (-1) - 1 return the whole name.
    /// </summary>
    private static string GetInstanceNameFromServiceName( string serviceName )
    {
      if( string.IsNullOrEmpty( serviceName ) )
      {
        return String.Empty;
      }
      else if( string.Equals( serviceName, "MSSQLSERVER", StringComparison.OrdinalIgnoreCase ))
      {
        return serviceName;
      }
      else
      {
        return serviceName.Substring( ( serviceName.IndexOf( '$' ) + 1 ), ( serviceName.Length - serviceName.IndexOf( '$' ) - 1 ) );
      }
    }

    private static string GetWmiPropertyValueForEngineService(string serviceName, string wmiNamespace, string propertyName)
    {
      var val = string.Empty;
      // Backslashes and single quotes are escaped so the values can sit inside the quoted WQL
      // string literals; null names become empty.
      var escapedPropertyName = (propertyName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
      var escapedServiceName = (serviceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
      var wmiQueryForCollation = string.Format("SELECT * FROM SqlServiceAdvancedProperty WHERE SQLServiceType = {0} AND PropertyName = '{1}' AND ServiceName = '{2}'", (int)SQLSERVICETYPE.SQL_ServerEngine, escapedPropertyName, escapedServiceName);
      using (var managementObjectSearcher = new ManagementObjectSearcher(wmiNamespace, wmiQueryForCollation))
      {
        // If several rows match, the last one's value wins; with no match the empty string is
        // returned.
        foreach (var managementObject in managementObjectSearcher.Get())
        {
          val = managementObject["PropertyStrValue"].ToString();
        }
      }
      return val;
    }
  }

  public class SqlServerVariant
  {
    /// <summary>
    /// Chains through new Version(), which is version 0.0, into SqlServerUtils for the variant and
    /// edition.
    /// </summary>
    public SqlServerVariant()
      : this(new Version())
    {
    }

    public SqlServerVariant(string version)
      : this(new Version(version))
    {
    }

    public SqlServerVariant(Version version)
      : this(SqlServerUtils.GetVariant(version), SqlServerUtils.GetEdition(version))
    {
    }

    public SqlServerVariant(SqlServerVariantEnum variant, SqlServerEditionEnum edition)
    {
      this.Variant = variant;
      this.Edition = edition;
    }

    public SqlServerVariantEnum Variant { get; private set; }

    public SqlServerEditionEnum Edition { get; private set; }
  }
}
