/*
 * Generic base for shared exception period importers that also keep an import driver setup of type
 * TImportDriver. The three period options go unchanged to the base class, and each subclass turns
 * a TData payload into valid periods grouped under long keys.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common
{
    public abstract class ImportEditSharedExceptionPeriodSpecial<TImportDriver, TData> : ImportEditSharedExceptionPeriod, IImportEditSharedExceptionPeriodSpecial<TData>
    {
        protected readonly TImportDriver m_ImportDriverSetup;

        protected ImportEditSharedExceptionPeriodSpecial(TImportDriver importDriverSetup, int maxNumberOfPeriods, bool onlyValidPeriods, bool preserveExistingPeriods) : base(maxNumberOfPeriods, onlyValidPeriods, preserveExistingPeriods)
        {
            this.m_ImportDriverSetup = importDriverSetup;
        }

        public abstract Dictionary<long, List<ImportEditException>> GetValidPeriods(TData jsonEvents);
    }
}
