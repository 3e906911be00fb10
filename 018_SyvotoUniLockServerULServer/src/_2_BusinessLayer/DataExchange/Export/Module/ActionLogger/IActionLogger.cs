/*
 * Carries export action reports. An informer raises ActionPerformed with the receiver, a
 * description, a return code and oids. Both logger interfaces take the same argument types in the
 * same order, so their OnActionPerformed can be hooked straight to the event.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger
{
    public delegate void ActionPerformedDelegate(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long setupOid, string setupName);

    public interface IActionInformer
    {
        event ActionPerformedDelegate ActionPerformed;
    }

    public interface IActionLogger
    {
        bool Enabled { get; set; }
        void OnActionPerformed(string sender, string description, WriteReturnCodesEnum returnCode, long oid, long setupOid, string setupName);
    }

    public interface IExportActivityLogger
    {
        void OnActionPerformed(string receiver, string actionDescription, WriteReturnCodesEnum returnCode, long oid, long channelOid, string channelName);
    }
}
