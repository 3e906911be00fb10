using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Holds timing and summary data per data exchange. Every value Save takes besides the Oid is
    /// optional and defaults to null.
    /// </summary>
    public interface IDataExchangeSummaryManipulator
    {
        /// <summary>
        /// Save the Next Execution Time and Last Execution Time for a DataExchange
        /// </summary>
        UniLockDBResult Save(long dataExchangeOid, System.DateTime? nextExecutionTime = null, System.DateTime? lastExecutionTime = null, string lastSummary = null, System.DateTime? lastRessourceChangedTime = null);

        UniLockDBResult Load(out dbDataExchangeSummary summary, long dataExchangeOid);
    }
}
