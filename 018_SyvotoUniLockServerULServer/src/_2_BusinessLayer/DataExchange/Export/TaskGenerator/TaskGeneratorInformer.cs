/*
 * Adds an ActionPerformed event so derived generators can report each export action with its
 * receiver, description, return code, and object and setup identifiers. Raising it does nothing
 * when no handler is attached.
 */
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator
{
    public abstract class TaskGeneratorInformer : TaskGeneratorBase
    {
        public event ActionPerformedDelegate ActionPerformed;

        protected void NotifyActionPerformed(string receiver, string actionDescription, Syvoto.UniLock.Common.Types.DataExchange.Export.WriteReturnCodesEnum returnCode, uint oid, uint setupOid, string setupName)
        {
            ActionPerformed?.Invoke(receiver, actionDescription, returnCode, oid, setupOid, setupName);
        }
    }
}
