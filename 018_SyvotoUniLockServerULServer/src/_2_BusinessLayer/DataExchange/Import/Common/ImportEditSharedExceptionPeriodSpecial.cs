/*
 * Abstract shared exception period editor that stores an import driver setup of any type.
 * Subclasses decide how source data of type TData becomes exception lists keyed by a long. The
 * three period limits go unchanged to ImportEditSharedExceptionPeriod.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using System.Collections.Generic;

    public abstract class ImportEditSharedExceptionPeriodSpecial<TImportDriver, TData> : ImportEditSharedExceptionPeriod, IImportEditSharedExceptionPeriodSpecial<TData>
    {
        protected ImportEditSharedExceptionPeriodSpecial(TImportDriver importDriverSetup, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) : base(maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
        {
            ImportDriverSetup = importDriverSetup;
        }

        protected TImportDriver ImportDriverSetup
        {
            get;
            // The private setter means the setup is assigned only in the constructor.
            private set;
        }

        public abstract Dictionary<long, List<ImportEditException>> GetValidPeriods(TData jsonEvents);
    }
}
