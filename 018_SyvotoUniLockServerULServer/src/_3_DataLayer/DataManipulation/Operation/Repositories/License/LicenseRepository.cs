/*
 * Loads and saves license rows through LicenseMapper and watches one rule: when any license
 * exists, exactly one must be active. Every read checks that rule against the table after loading
 * and only traces an error when it fails. SaveAll refuses a list that breaks the rule and returns
 * Error without opening a context. Reads report EmptyResultSet instead of null when nothing is
 * found, and SaveAll replaces the whole table with the given list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License
{
    public class LicenseRepository: ILicenseRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        /// <summary>
        /// Created in the constructor rather than injected, so every instance maps with the same
        /// LicenseMapper.
        /// </summary>
        private readonly ILicenseMapper m_LicenseMapper;

        public LicenseRepository(IDataLayerOperationFactory databaseProvider)
        {
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
            m_LicenseMapper = new LicenseMapper();
        }

        public UniLockDBResult LoadAll(out List<dbLicense> licenses)
        {
            licenses = new List<dbLicense>();

            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Rows stream from the query as they are enumerated; each is mapped and null
                // results are dropped.
                foreach (var efLicense in ctx.License)
                {
                    var license = m_LicenseMapper.MapToDomainObject(efLicense);
                    if (license != null)
                    {
                        licenses.Add(license);
                    }
                }

                // Runs two more count queries on the same table; the outcome only feeds the trace
                // and never changes the returned result.
                TraceIncorrectActiveCount(ctx.License);
            }

            return licenses.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult LoadActive(out dbLicense license)
        {
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // If several rows are active, whichever the database returns first is used, and
                // the trace below logs the counts.
                var efActiveLicense = ctx.License.FirstOrDefault(l => l.Active == true);
                license = m_LicenseMapper.MapToDomainObject(efActiveLicense);

                TraceIncorrectActiveCount(ctx.License);
            }

            if (license != null)
            {
                return UniLockDBResult.OK;
            }

            // On a miss the out value is a new empty dbLicense, so callers must check the result
            // code rather than test for null.
            license = new dbLicense();
            return UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult LoadSpecific(out dbLicense license, uint licenseNumber, uint licenseKey)
        {
            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // The parameters are cast from uint to int the same way LicenseMapper stores them,
                // so a key above int.MaxValue matches its stored negative value.
                var efLicense = ctx.License.FirstOrDefault(l => l.LicenseNumber == (int)licenseNumber && l.LicenseKey == (int)licenseKey);

                license = m_LicenseMapper.MapToDomainObject(efLicense);

                TraceIncorrectActiveCount(ctx.License);
            }

            if (license != null)
            {
                return UniLockDBResult.OK;
            }

            license = new dbLicense();
            return UniLockDBResult.EmptyResultSet;
        }

        public UniLockDBResult SaveAll(List<dbLicense> licenses)
        {
            // Validation runs on the incoming list before the database is touched. For example,
            // two licenses with none active gives totalCount 2 and activeCount 0, and the list is
            // rejected. An empty list passes and clears the table.
            var totalCount = licenses.Count();
            var activeCount = licenses.Count(l => l.Active);
            if (IsIncorrectActiveCount(totalCount, activeCount))
            {
                TraceIncorrectActiveCount(totalCount, activeCount);
                return UniLockDBResult.Error;
            }

            using (UniLockDataContext ctx = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Existing rows are removed and committed with one SaveChanges, then the new rows
                // are added and committed with a second.
                ctx.License.RemoveRange(ctx.License);
                ctx.SaveChanges();

                // Select is lazy, so each license is mapped as the loop reaches it.
                var efLicenses = licenses.Select(l => m_LicenseMapper.MapToEntityObject(l));
                foreach (var efLicense in efLicenses)
                {
                    if (efLicense != null)
                    {
                        ctx.License.Add(efLicense);
                    }
                }

                ctx.SaveChanges();
            }

            return UniLockDBResult.OK;
        }

        private static void TraceIncorrectActiveCount(IQueryable<efLicense> efLicenses)
        {
            var totalCount = efLicenses.Count();
            var activeCount = efLicenses.Count(l => l.Active == true);
            if (IsIncorrectActiveCount(totalCount, activeCount))
            {
                TraceIncorrectActiveCount(totalCount, activeCount);
            }
        }

        /// <summary>
        /// True when at least one license exists and the active count is not exactly one. With 0
        /// rows it is false; with 3 rows and 1 active it is false; with 3 rows and 0 or 2 active it
        /// is true.
        /// </summary>
        private static bool IsIncorrectActiveCount(int totalCount, int activeCount)
        {
            return totalCount >= 1 && activeCount != 1;
        }

        /// <summary>
        /// The message carries both counts and the call stack from CallStack.Get, so the trace
        /// shows which caller found the table in a bad state.
        /// </summary>
        private static void TraceIncorrectActiveCount(int totalCount, int activeCount)
        {
            var msg = $"There should never be more than 1 active license. " +
                      $"Numer of licenses: {totalCount}. Number of active licenses: {activeCount}";
            SyvotoTrace.Tracer.TraceError("LicenseRepository::TraceActiveCountIncorrect  {0} - CallStack: {1}",
                msg, CallStack.Get());
        }
    }
}
