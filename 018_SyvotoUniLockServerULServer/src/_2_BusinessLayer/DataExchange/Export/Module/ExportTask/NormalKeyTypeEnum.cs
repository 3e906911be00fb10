/*
 * Key formats HEX, ASCII and Crosspoint, with HEX as zero.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask
{
    public enum NormalKeyTypeEnum
    {
        HEX = 0,
        ASCII = 1,
        Crosspoint = 2
    }
}
