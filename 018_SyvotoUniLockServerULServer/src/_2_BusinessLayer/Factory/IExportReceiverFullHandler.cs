/*
 * Callback for one export action, reporting the receiver, a description, the return code, the
 * object oid, and the oid and name of the driver.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IExportReceiverFullHandler
    {
        void OnActionPerformed(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long driverOid, string driverName);
    }
}
