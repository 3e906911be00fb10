/*
 * Link test export task that only carries an OID; its constructor sets the mode to Create.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Sia
{
    /// <summary>
    /// Class representing linktest as ExportTask
    /// </summary>
    public class ExportTaskSiaLinkTest : ExportTask
    {
        public ExportTaskSiaLinkTest(long oid) :
            base(ExportTaskModeEnum.Create)
        {
            Oid = oid;
        }

        public long Oid { get; private set; }
    }
}
