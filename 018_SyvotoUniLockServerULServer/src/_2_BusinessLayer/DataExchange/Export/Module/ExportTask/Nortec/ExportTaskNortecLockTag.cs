/*
 * Lock variant of the Nortec tag task: it passes every constructor argument unchanged to
 * ExportTaskNortecTag and only swaps the ToString prefix from "Tag" to "LockTag". Equality is
 * inherited, so a lock tag and a plain tag with the same values compare equal.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Nortec
{
    [DataContract(Namespace = GlobalConstants.SYVOTO_DATACONTRACT_NAMESPACE_2010_02_03)]
    public class ExportTaskNortecLockTag : ExportTaskNortecTag
    {
        public ExportTaskNortecLockTag(string name, string userNumber, ExportTaskModeEnum mode, bool keyActive, long keyCode, long oid) : base(name, userNumber, mode, keyActive, keyCode, oid)
        {
        }

        public override string ToString()
        {
            return $"LockTag = KeyActive = {KeyActive} ({KeyCode} - {base.ToString()})";
        }
    }
}
