/*
 * Holds a snapshot of one database's maintenance state: its current revision, the scripts already
 * executed (keyed by revision date), and the container of pending updates. The display name and
 * database type both come from the pending container, so the three stay consistent.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
  internal class DatabaseMaintenance
  {
    private readonly DatabaseUpdateContainer m_PendingUpdates;

    public DatabaseMaintenance(
      DateTime currentRevision,
      Dictionary<DateTime, DatabaseMaintenanceScriptInfo> executedUpdates,
      DatabaseUpdateContainer pendingUpdates)
    {
      this.CurrentRevision = currentRevision;
      this.ExecutedUpdates = executedUpdates;
      this.m_PendingUpdates = pendingUpdates;
      // The logical name is resolved once, here, from the pending container's database type, so a
      // null container fails at construction.
      this.Name = UTDatabase.Instance.DbNameInfo.GetLogicalName(pendingUpdates.DatabaseType);
    }

    public DatabaseType DatabaseType
    {
      get
      {
        return this.m_PendingUpdates.DatabaseType;
      }
    }

    public string Name { get; }

    public DateTime CurrentRevision { get; }

    public Dictionary<DateTime, DatabaseMaintenanceScriptInfo> ExecutedUpdates { get; }

    /// <summary>
    /// Reads straight through to the container's Updates on each access, so it reflects whatever
    /// that container holds.
    /// </summary>
    public IEnumerable<IDatabaseUpdate> PendingUpdates
    {
      get
      {
        return m_PendingUpdates.Updates;
      }
    }
  }
}
