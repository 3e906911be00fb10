/*
 * Translates an SMO DatabaseStatus value into the matching SQLDatabaseStatus member, one case per
 * status.
 */
using Microsoft.SqlServer.Management.Smo;
using Syvoto.General.Management.SqlServer;

namespace Syvoto.General.Management.SqlServer
{
  internal static class EnumResolver
  {
    /// <summary>
    /// Each switch case needs an exact match; the status is not tested bit by bit.
    /// </summary>
    internal static SQLDatabaseStatus ResolveStatus(DatabaseStatus DbSmoStatus)
    {
      // Normal is the starting result, so the Normal case needs no assignment. Any value matching
      // none of the cases, such as a combination of two statuses, also comes back as Normal.
      SQLDatabaseStatus result = SQLDatabaseStatus.Normal;

      switch (DbSmoStatus)
      {
        case DatabaseStatus.Offline:
          result = SQLDatabaseStatus.Offline;
          break;
        case DatabaseStatus.Normal:
          break;
        case DatabaseStatus.Suspect:
          result = SQLDatabaseStatus.Suspect;
          break;
        case DatabaseStatus.Restoring:
          result = SQLDatabaseStatus.Restoring;
          break;
        case DatabaseStatus.Recovering:
          result = SQLDatabaseStatus.Recovering;
          break;
        case DatabaseStatus.RecoveryPending:
          result = SQLDatabaseStatus.RecoveryPending;
          break;
        case DatabaseStatus.Inaccessible:
          result = SQLDatabaseStatus.Inaccessible;
          break;
        case DatabaseStatus.Shutdown:
          result = SQLDatabaseStatus.Shutdown;
          break;
        case DatabaseStatus.EmergencyMode:
          result = SQLDatabaseStatus.EmergencyMode;
          break;
        case DatabaseStatus.AutoClosed:
          result = SQLDatabaseStatus.AutoClosed;
          break;
        case DatabaseStatus.Standby:
          result = SQLDatabaseStatus.Standby;
          break;
      }
      return result;
    }
  }
}
