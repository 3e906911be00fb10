/*
 * Saves and reads operator settings rows keyed by an owning OID, a window number and an optional
 * instance id. Save looks up the matching row with all six typed child collections and creates the
 * row when it is absent. It then lets OperatorSettingsMapper copy the domain object onto the row
 * and saves. Load runs the same lookup without tracking and maps the result back. Each call opens
 * and disposes its own data context from the injected factory.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSettings;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    public class OperatorSettingsRepository : IOperatorSettingsRepository
    {
        protected readonly IDataLayerOperationFactory DatabaseProvider;
        private readonly OperatorSettingsMapper m_Mapper = new OperatorSettingsMapper();

        public OperatorSettingsRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null factory is rejected here, so the methods can use DatabaseProvider without
            // checks.
            this.DatabaseProvider = databaseProvider ?? throw new ArgumentNullException(nameof(databaseProvider));
        }

        /// <summary>
        /// Returns OK after a successful save; any failure reaches the caller as an exception
        /// rather than as a returned result.
        /// </summary>
        public UniLockDBResult Save(long oid, OperatorSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }

            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var dbx = this.DatabaseProvider.GetUniLockDataContext())
                {
                    // Loading the six child collections lets the mapper see the stored elements on
                    // the tracked row before changes are written. SingleOrDefault throws when more
                    // than one row matches the oid, window and instance triple.
                    efOperatorSetting efOperatorSettings = dbx.OperatorSettings
                        .Include(s => s.BoolElements)
                        .Include(s => s.DatetimeElements)
                        .Include(s => s.LongElements)
                        .Include(s => s.DoubleElements)
                        .Include(s => s.OidElements)
                        .Include(s => s.StringElements)
                        .SingleOrDefault(s => s.OperatorSessionConfiguration_OID == oid
                                                && s.WindowNumber == settings.WindowNumber
                                                && s.InstanceId == settings.InstanceId);
                    if (efOperatorSettings == null)
                    {
                        // Only the owning OID is set here. The new row is added to the set before
                        // mapping, so SaveChanges inserts it together with whatever the mapper
                        // fills in.
                        efOperatorSettings = new efOperatorSetting { OperatorSessionConfiguration_OID = oid };

                        dbx.OperatorSettings.Add(efOperatorSettings);
                    }

                    m_Mapper.MapToEntityObject(efOperatorSettings, settings);

                    // A single SaveChanges writes the insert or the updates of the row and its
                    // children in one database transaction.
                    dbx.SaveChanges();
                }
            }

            catch (Exception exception)
            {
                result = UniLockDBResult.Error;
                throw exception;
            }

            return result;
        }

        /// <summary>
        /// A null instanceId matches rows whose InstanceId is NULL, because the query uses EF6's
        /// default C#-style null comparison.
        /// </summary>
        public UniLockDBResult Load(long oid, int windowNumber, long? instanceId, out OperatorSettings operatorSettings)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                using (var dbx = this.DatabaseProvider.GetUniLockDataContext())
                {
                    // Child collections are Included here as they are in Save, because lazy
                    // loading is off.
                    efOperatorSetting efOperatorSettings = dbx.OperatorSettings
                        .Include(s => s.BoolElements)
                        .Include(s => s.DatetimeElements)
                        .Include(s => s.LongElements)
                        .Include(s => s.DoubleElements)
                        .Include(s => s.OidElements)
                        .Include(s => s.StringElements)
                        .AsNoTracking()
                        .SingleOrDefault(s => s.OperatorSessionConfiguration_OID == oid
                                                && s.WindowNumber == windowNumber
                                                && s.InstanceId == instanceId);

                    // When no row matches, null is passed on to the mapper, so the out value
                    // depends on how MapToDomainModel treats null.
                    operatorSettings = m_Mapper.MapToDomainModel(efOperatorSettings);
                }
            }

            catch (Exception exception)
            {
                result = UniLockDBResult.Error;
                throw exception;
            }

            return result;
        }
    }
}
