/*
 * Base for maintenance jobs. It sets the program culture when constructed and gives subclasses a
 * business-layer factory, a duration measurement and two ways into the raw data repository. The
 * wrapped repository is created on first use and cached. The plain repository is fetched through
 * the factory chain on every access.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers;
    using Syvoto.SharedLibrary.PerformanceMeasurement;
    using Syvoto.UniLock.Common.CommonClassLib;

    public abstract class DatabaseMaintenanceBase
    {
        private IRawDataRepositoryWrapper m_RawDataLayerWrapped;

        protected DatabaseMaintenanceBase(IBusinessLayerFactory bizLayerFactory)
        {
            // Runs before any subclass constructor body, so derived maintenance code executes
            // under this culture setting.
            ULCulture.Set();
            BizLayerFactory = bizLayerFactory;
            DurationMeasurement = new DurationMeasurement();
        }

        protected IBusinessLayerFactory BizLayerFactory { get; }

        protected IDurationMeasurement DurationMeasurement { get; }

        protected IRawDataRepositoryWrapper RawDataLayerWrapped
        {
            get
            {
                // Created on first access from the factory's database factory and system status,
                // then reused for the lifetime of the object.
                return m_RawDataLayerWrapped ?? (m_RawDataLayerWrapped = new RawDataRepositoryWrapper(BizLayerFactory.GetDatabaseFactory(), BizLayerFactory.GetSystemStatus()));
            }
        }

        /// <summary>
        /// Not cached: every access walks the factory chain again and returns whatever the
        /// maintenance factory hands out.
        /// </summary>
        protected IRawDataRepository RawDataLayer => BizLayerFactory.GetDatabaseFactory().GetDataLayerFactory().GetMaintenanceFactory().GetRawDataManipulator();
    }
}
