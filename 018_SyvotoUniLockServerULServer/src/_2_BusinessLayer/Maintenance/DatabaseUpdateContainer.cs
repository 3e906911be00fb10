/*
 * Collects the updates for one database type, keyed and ordered by revision. Add accepts an update
 * only if its type matches the container, and Updates returns a copy sorted by ascending revision.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    internal class DatabaseUpdateContainer
    {
        public DatabaseUpdateContainer(DatabaseType databaseType)
        {
            DatabaseType = databaseType;
            m_Updates = new SortedList<DateTime, IDatabaseUpdate>();
        }

        public DatabaseType DatabaseType { get; }

        private readonly SortedList<DateTime, IDatabaseUpdate> m_Updates;
        public IEnumerable<IDatabaseUpdate> Updates => m_Updates.Values.ToList();

        public bool Add(IDatabaseUpdate update)
        {
            if (update.DatabaseType == DatabaseType)
            {
                // SortedList.Add throws ArgumentException if another update already has the same
                // revision.
                m_Updates.Add(update.Revision, update);
                return true;
            }

            // An update for a different database type is ignored and reported as not added.
            return false;
        }
    }
}
