using System.Collections.Generic;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// Collects imported exception periods per shared exception period and writes them into the
    /// shared period's exception container.
    /// </summary>
    public interface IImportEditSharedExceptionPeriod
    {
        void AddPeriod(Dictionary<long, List<ImportEditException>> periods, List<long> sharedExceptionPeriodOids, ImportEditException period);
        void AddPeriod(Dictionary<long, List<ImportEditException>> periods, long sharedExceptionPeriodOid, ImportEditException period);
        void UpdateExceptionContainer(dbSharedExceptionPeriod sharedExceptionPeriod, KeyValuePair<long, List<ImportEditException>> periods);
    }
}
