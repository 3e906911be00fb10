/*
 * Extends the shared exception-period contract with GetValidPeriods, which maps long keys to lists
 * of exception entries built from the given data.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public interface IImportEditSharedExceptionPeriodSpecial<in TData> : IImportEditSharedExceptionPeriod
    {
        Dictionary<long, List<ImportEditException>> GetValidPeriods(TData data);
    }
}
