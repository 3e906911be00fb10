/*
 * Contract for running a SQL Server installation. Callers set the mode, instance name, collation,
 * service account, startup and component options. ArgumentString returns those options as text,
 * and Install starts the run on an installer file and returns a bool. InstallCompleted carries a
 * SqlServerInstallProcessResultInfo, and InstallerDisposed reports teardown.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
  /// <summary>
  /// All and None are separate bits rather than the union and zero, so All is 0x20 instead of 0x1F,
  /// and a value such as SqlEngine | None, which is 0x41, is possible.
  /// </summary>
  [Flags]
  public enum SqlInstallComponent
  {
    SqlEngine          = 0x01,
    SqlDataFiles       = 0x02,
    SqlReplication     = 0x04,
    ClientComponents   = 0x08,
    Connectivity       = 0x10,
    All                = 0x20,
    None               = 0x40
  }

  public enum InstallMode
  {
    Silent = 0,
    Minimum = 1
  }

  public interface ISqlServerInstaller
  {
    event Action<SqlServerInstallProcessResultInfo> InstallCompleted;
    event Action InstallerDisposed;

    InstallMode    InstallMode        { get; set; }
    bool           AutoStartSQLService      { get; set; }
    bool           AutoStartSQLBrowser      { get; set; }
    bool           ErrorReporting      { get; set; }
    string         InstanceName           { get; set; }
    string         Collation              { get; set; }
    string         SAPassword             { get; set; }
    SqlInstallComponent  InstallComponents      { get; set; }
    SqlInstallComponent  RemoveComponents       { get; set; }
    bool           EnableNetworkProtocols       {get; set;}
    string         SQLServiceAccount       { get; set; }

    string ArgumentString();
    bool Install(string installFile);
  }
}
